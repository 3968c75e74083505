/*
 * Shows the item hex list: a HexListForm with four lines.
 */
namespace Breath_of_Fire_4_Editor
{
    public class Form6ItemHexList : HexListForm
    {
        public Form6ItemHexList()
            : base("Item hex list", "00 Item\n01 Item\n02 Item\n03 Item")
        {
        }
    }
}
