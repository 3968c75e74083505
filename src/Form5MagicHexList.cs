/*
 * Shows the magic and skill hex list: a HexListForm listing five read-only ID-name lines.
 */
namespace Breath_of_Fire_4_Editor
{
    public class Form5MagicHexList : HexListForm
    {
        public Form5MagicHexList()
            : base("Magic/Skill hex list", "00 Spell\n01 Spell\n02 Spell\n03 Spell\n4D Revert Form")
        {
        }
    }
}
