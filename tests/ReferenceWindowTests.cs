/*
 * Walks twenty list buttons, each paired with the reference form type it should show. It checks
 * that two clicks on a button leave exactly one open form of that type. Several buttons share a
 * form type, so each found form is closed before the next button is tried.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Breath_of_Fire_4_Editor;
using Xunit;

namespace EditorTests
{
    public class ReferenceWindowTests
    {
        [Fact]
        public void EachListButtonOpensOneWindowAndASecondClickReusesIt()
        {
            var buttons = new[]
            {
                Tuple.Create("itemHexListBtn", typeof(Form6ItemHexList)), Tuple.Create("weaponHexListBtn", typeof(Form2WeaponHexList)),
                Tuple.Create("armorHexListBtn", typeof(Form3ArmorHexList)), Tuple.Create("accHexListBtn", typeof(Form4AccessoryHexList)),
                Tuple.Create("masterSkillListBtn", typeof(Form5MagicHexList)), Tuple.Create("dragonMagicListBtn", typeof(Form5MagicHexList)),
                Tuple.Create("shopItemListBtn", typeof(Form6ItemHexList)), Tuple.Create("shopWeaponListBtn", typeof(Form2WeaponHexList)),
                Tuple.Create("shopArmorListBtn", typeof(Form3ArmorHexList)), Tuple.Create("shopAccListBtn", typeof(Form4AccessoryHexList)),
                Tuple.Create("spellsLearnedListBtn", typeof(Form5MagicHexList)), Tuple.Create("fishStatHackingBtn", typeof(Form7FishStatHacking)),
                Tuple.Create("listHexWeaponsBtn", typeof(Form2WeaponHexList)), Tuple.Create("listHexArmorBtn", typeof(Form3ArmorHexList)),
                Tuple.Create("listHexAccessoriesBtn", typeof(Form4AccessoryHexList)), Tuple.Create("listHexMagicBtn", typeof(Form5MagicHexList)),
                Tuple.Create("manilloItemListBtn", typeof(Form6ItemHexList)), Tuple.Create("manilloWeaponListBtn", typeof(Form2WeaponHexList)),
                Tuple.Create("manilloArmorListBtn", typeof(Form3ArmorHexList)), Tuple.Create("manilloAccListBtn", typeof(Form4AccessoryHexList)),
            };
            using (var editor = new EditorWindow())
            {
                foreach (var button in buttons)
                {
                    editor.Click(button.Item1);
                    editor.Click(button.Item1);
                    // Application.OpenForms lists every open form in the process, so filtering by
                    // exact type ignores the editor window and the other kinds of list.
                    Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.GetType() == button.Item2).ToArray();
                    // The button name is the failure message, showing which button opened no form
                    // or two.
                    Assert.True(open.Length == 1, button.Item1);
                    // Without closing, a later button sharing this type would see the leftover
                    // form and pass even if it opened nothing.
                    open[0].Close();
                }
            }
        }
    }
}
