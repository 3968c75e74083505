/*
 * Shows the accessory hex list: a HexListForm with four read-only ID-name lines.
 */
namespace Breath_of_Fire_4_Editor
{
    public class Form4AccessoryHexList : HexListForm
    {
        public Form4AccessoryHexList()
            : base("Accessory hex list", "00 Accessory\n01 Accessory\n02 Accessory\n03 Accessory")
        {
        }
    }
}
