/*
 * Checks character spell lists. The search button refuses before an image is open. The Nina radio
 * reads learned spells from region-dependent offsets under Table, and an in-place patch writes a
 * learned-spell edit back.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EditorTests
{
    public class SpellTests
    {
        const int Table = 0x4000;

        static byte[] ImageWithSpells(string region)
        {
            byte[] image = Image.New(region);
            Image.Put(image, Table, 0x14, 0x12, 0x23, 0x05);
            Image.Put(image, Table + 0x330, 0x31);
            Image.Put(image, Table + 0x410, 0x3B);
            Image.Put(image, Table + 0x540, 0x5B);
            return image;
        }

        [Fact]
        public void CharacterRadioSearchesItsOffsetsAndPatchWritesThem()
        {
            using (var editor = new EditorWindow())
            {
                // The button is pressed through its accessibility default action rather than
                // through Click.
                editor.Get<Button>("searchCharSpellsBtn").AccessibilityObject.DoDefaultAction();
                Assert.True(editor.Said("Open your Breath of Fire 4 ROM first"));

                string path = editor.Open(ImageWithSpells("3.24"));
                editor.Click("spellNinaRadioBtn");

                Assert.Equal((Table + 0x330).ToString("X8"), editor.Text("isoAddrSpellsTxtBox"));
                Assert.Equal(0x31, editor.Number("spellLearned1NUD").Value);
                // For the 3.24 image Nina's list starts at +0x330 and spell 11 is read at +0x410.
                Assert.Equal(0x3B, editor.Number("spellLearned11NUD").Value);
                Assert.Equal(29, editor.Number("spellLevel11NUD").Value);
                editor.Number("spellLevel11NUD").UpButton();
                // 29 is the box's upper bound, so UpButton leaves it unchanged.
                Assert.Equal(29, editor.Number("spellLevel11NUD").Value);

                editor.Number("spellLearned11NUD").Value = 0x44;
                editor.PatchInPlace();
                Assert.Equal(0x44, File.ReadAllBytes(path)[Table + 0x410]);

                editor.Open(ImageWithSpells("5.52"), "europe.bin");
                editor.Click("spellNinaRadioBtn");
                // The Europe image also has 0x3B at +0x410, so reading 0x5B proves spell 11 comes
                // from +0x540 for that region.
                Assert.Equal(0x5B, editor.Number("spellLearned11NUD").Value);
            }
        }
    }
}
