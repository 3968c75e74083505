/*
 * Shows the weapon hex list: a HexListForm with four ID-name lines.
 */
namespace Breath_of_Fire_4_Editor
{
    public class Form2WeaponHexList : HexListForm
    {
        public Form2WeaponHexList()
            : base("Weapon hex list", "00 Weapon\n01 Weapon\n02 Weapon\n03 Weapon")
        {
        }
    }
}
