/*
 * Tests the character search and patch, driven through EditorWindow. The first test plants two
 * records in a blank image and checks that the checked character's record is found and its fields
 * are filled. It then patches in place and checks that HP lands in both copies, while other bytes
 * and the other record stay as planted. The second test checks the messages shown when no
 * character is picked and when none is found.
 */
using System.IO;
using System.Text;
using Xunit;

namespace EditorTests
{
    public class CharacterTests
    {
        /// <summary>Plants a character record: name, Exp, HP (both copies), Pwr, a rate, Master and Magic 1.</summary>
        static void Plant(byte[] image, int at, string name, int hp)
        {
            Image.Put(image, at, Encoding.ASCII.GetBytes(name));
            // These bytes are little-endian 0x000F4240, the 1000000 that the Exp field must show.
            Image.Put(image, at + 12, 0x40, 0x42, 0x0F, 0x00);
            Image.Put16(image, at + 56, hp);
            Image.Put16(image, at + 92, hp);
            // Pwr is planted as a tenth of HP, so Nina's 250 gives the 25 checked below.
            Image.Put16(image, at + 66, hp / 10);
            Image.Put(image, at + 91, 7);
            Image.Put(image, at + 132, 5);
            Image.Put(image, at + 30, 0x21);
        }

        [Fact]
        public void SearchFillsTheCheckedCharacterAndPatchWritesBothCopies()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Plant(image, 0x1000, "Ryu", 300);
                Plant(image, 0x2000, "Nina", 250);
                // A byte in Nina's record that no checked field covers; it must still be 0x5A
                // after patching.
                Image.Put(image, 0x2000 + 16, 0x5A);
                string path = editor.Open(image);

                editor.Click("char2NinaRadioBtn");
                editor.Click("searchCharBtn");
                Assert.Equal("00002000", editor.Text("isoAddress3TxtBox"));
                Assert.Equal(1000000, editor.Number("charStat1ExpNUD").Value);
                Assert.Equal(250, editor.Number("charStat3HPNUD").Value);
                Assert.Equal(25, editor.Number("charStat5PwrNUD").Value);
                Assert.Equal(7, editor.Number("charStat26AccuracyNUD").Value);
                Assert.Equal(5, editor.Number("charStat30MasterNUD").Value);
                Assert.Equal(0x21, editor.Number("charStat31Magic1NUD").Value);

                editor.Number("charStat3HPNUD").Value = 999;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(999, Image.Get16(patched, 0x2000 + 56));
                Assert.Equal(999, Image.Get16(patched, 0x2000 + 92));
                Assert.Equal(0x5A, patched[0x2000 + 16]);
                // Ryu's record keeps its 300, so the patch wrote only the searched record.
                Assert.Equal(300, Image.Get16(patched, 0x1000 + 56));
            }
        }

        [Fact]
        public void SearchAsksForACharacterAndReportsAMissingOne()
        {
            using (var editor = new EditorWindow())
            {
                editor.Open(Image.New());
                editor.Click("searchCharBtn");
                Assert.True(editor.Said("Pick a character first"));

                editor.Click("char1RyuRadioBtn");
                editor.Click("searchCharBtn");
                Assert.True(editor.Said("Didn't find a match."));
                Assert.Equal("", editor.Text("isoAddress3TxtBox"));
            }
        }
    }
}
