/*
 * Checks the weapon and armor editor on one item table at 0x1000. Weapon lines read 14-byte
 * records, and armor lines read 12-byte records from two bases. A hits byte is split into two
 * digit boxes and packed back on patch. Switching to the weapon radio clears the shared address
 * and name boxes.
 */
using System.IO;
using Xunit;

namespace EditorTests
{
    public class WeaponArmorTests
    {
        const int Items = 0x1000;

        static byte[] ImageWithItems()
        {
            byte[] image = Image.New();
            Image.Put(image, Items, 0xD8, 0x0E, 0x19, 0x80);
            return image;
        }

        [Fact]
        public void WeaponLineReadsItsRecordAndPatchPacksTheHits()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = ImageWithItems();
                int weapon = Items + 1260 + 2 * 14;
                // Bytes from +4 are who (3), a zero, weight (12) and hits 0x23; power and cost are
                // 16-bit values at +8 and +12.
                Image.Put(image, weapon + 4, 3, 0, 12, 0x23);
                Image.Put(image, weapon + 2 * 14 + 7, 0x23);
                Image.Put16(image, weapon + 8, 120);
                Image.Put16(image, weapon + 12, 500);
                string path = editor.Open(image);
                editor.ClickLine("weaponRTB", 2);

                Assert.Equal(weapon.ToString("X8"), editor.Text("isoAddressTxtBox"));
                Assert.Equal(120, editor.Number("weapon1powerNUD").Value);
                Assert.Equal(12, editor.Number("weapon2weightNUD").Value);
                // The hits byte splits by nibble: the high 2 goes to hitsDigit1 and the low 3 to
                // hitsDigit2; setting digit 1 to 4 packs back to 0x43.
                Assert.Equal(2, editor.Number("hitsDigit1NUD").Value);
                Assert.Equal(3, editor.Number("hitsDigit2NUD").Value);
                Assert.Equal(500, editor.Number("weapon4costNUD").Value);
                Assert.Equal(3, editor.Number("weapon5whoNUD").Value);

                editor.Number("hitsDigit1NUD").Value = 4;
                editor.Number("weapon1powerNUD").Value = 130;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(0x43, patched[weapon + 7]);
                Assert.Equal(130, Image.Get16(patched, weapon + 8));

                // Weapon 04 has the same hits byte: its digits are shown again, not the edited ones.
                editor.ClickLine("weaponRTB", 4);
                Assert.Equal(2, editor.Number("hitsDigit1NUD").Value);
                editor.PatchInPlace();
                Assert.Equal(0x23, File.ReadAllBytes(path)[weapon + 2 * 14 + 7]);
            }
        }

        [Fact]
        public void ArmorUsesTwoBasesAndSwitchingClearsTheSharedFields()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = ImageWithItems();
                Image.Put(image, Items + 2492 + 2 * 12 + 6, 20);
                Image.Put(image, Items + 2796 + 40 * 12 + 6, 30);
                editor.Open(image);
                editor.Click("armorRadioBtn");

                editor.ClickLine("armorRTB", 2);
                Assert.Equal(20, editor.Number("armor1defNUD").Value);
                editor.ClickLine("armorRTB", 5);
                Assert.Equal("40 Armor", editor.Text("nameWeaponTxtBox"));
                Assert.Equal(30, editor.Number("armor1defNUD").Value);
                Assert.Equal((Items + 2796 + 40 * 12).ToString("X8"), editor.Text("isoAddressTxtBox"));

                // Switching radios blanks the boxes both kinds share, so an armor address is not
                // left showing for a weapon.
                editor.Click("weaponRadioBtn");
                Assert.Equal("", editor.Text("isoAddressTxtBox"));
                Assert.Equal("", editor.Text("nameWeaponTxtBox"));
            }
        }
    }
}
