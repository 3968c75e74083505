/*
 * Shows the armor hex list: a HexListForm with four read-only ID-name lines.
 */
namespace Breath_of_Fire_4_Editor
{
    public class Form3ArmorHexList : HexListForm
    {
        public Form3ArmorHexList()
            : base("Armor hex list", "00 Armor\n01 Armor\n02 Armor\n03 Armor")
        {
        }
    }
}
