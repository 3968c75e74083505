/*
 * Tests the enemy page, driven through EditorWindow on images with planted enemy records. The
 * tests cover a boss line whose search matches two records, a boss missing from the image, a
 * bad-ending record that starts six bytes before its match, and an enemy line searched by three
 * digits. Patching in place must write every matching record and leave unchanged a byte the page
 * does not show. After switching lists, it must leave the earlier records alone.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EditorTests
{
    public class EnemyTests
    {
        /// <summary>Plants an enemy record: its search bytes, HP, a byte the page does not show (+46), drop types and Death res.</summary>
        static void Plant(byte[] image, int at, string name, byte number, int hp)
        {
            Image.Put(image, at, Encoding.ASCII.GetBytes(name));
            // With name Kahn and number 7, the name box shows Kahn.....07, with the number in two
            // digits after the dots.
            Image.Put(image, at + 8, number);
            Image.Put16(image, at + 40, hp);
            Image.Put(image, at + 46, 0x5A);
            // Drop type bytes 2 and 3 show in the combo boxes as Armr and Acc.
            Image.Put(image, at + 57, 2);
            Image.Put(image, at + 61, 3);
            Image.Put(image, at + 203, 9);
        }

        [Fact]
        public void BossLineReadsItsRecordAndPatchWritesEveryMatch()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Plant(image, 0x1000, "Kahn", 7, 5000);
                // Two identical records, so the search matches both and the patch must write both.
                Plant(image, 0x3000, "Kahn", 7, 5000);
                string path = editor.Open(image);
                editor.Click("enemy2RadioBtn");
                editor.ClickLine("enemy2RTB", 1);

                Assert.Equal("Kahn.....07", editor.Text("nameEnemyTxtBox"));
                // The fields are read from the first match, at 0x1000.
                Assert.Equal("00001000", editor.Text("isoAddress4TxtBox"));
                Assert.Equal("(1)", editor.Text("enemyLabel"));
                Assert.Equal(5000, editor.Number("enemyStat1HPNUD").Value);
                Assert.Equal(9, editor.Number("enemyStat24DeathResNUD").Value);
                Assert.Equal("Armr", editor.Text("enemyStat7Drop1typeComboBox"));
                Assert.Equal("Acc", editor.Text("enemyStat9Drop2typeComboBox"));

                // The drop type follows the choice the user commits.
                ComboBox drop1 = editor.Get<ComboBox>("enemyStat7Drop1typeComboBox");
                drop1.SelectedIndex = 1;
                editor.Raise(drop1, "OnSelectionChangeCommitted");
                // Committing index 1 sets the drop type number to 1, which the patch writes to +57
                // of both records.
                Assert.Equal(1, editor.Number("enemyStat7Drop1typeNUD").Value);

                editor.Number("enemyStat1HPNUD").Value = 6000;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                // The patch counts two matches and writes HP and the drop type into each, while
                // the byte at +46 keeps 0x5A.
                Assert.Equal(2, editor.Number("enemyMatchesNUD").Value);
                foreach (int record in new[] { 0x1000, 0x3000 })
                {
                    Assert.Equal(6000, Image.Get16(patched, record + 40));
                    Assert.Equal(1, patched[record + 57]);
                    Assert.Equal(0x5A, patched[record + 46]);
                }
            }
        }

        [Fact]
        public void BossNotInTheImageClearsTheSearch()
        {
            using (var editor = new EditorWindow())
            {
                editor.Open(Image.New());
                editor.Click("enemy2RadioBtn");
                editor.ClickLine("enemy2RTB", 2);
                Assert.True(editor.Said("Didn't find a match."));
                Assert.Equal("", editor.Text("nameEnemyTxtBox"));
                // A missing boss clears both the name and the search number.
                Assert.Equal(0, editor.Number("enemySearch1NUD").Value);
            }
        }

        [Fact]
        public void BadEndingRecordStartsSixBytesBeforeTheMatch()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                // The bytes the search matches are planted at 0x2006, while the record, with HP at
                // +40, starts at 0x2000.
                Image.Put(image, 0x2006, 0, 0, 45, 0, 0, 0, 0, 4);
                Image.Put16(image, 0x2000 + 40, 1234);
                Image.Put(image, 0x2000 + 46, 0x5A);
                string path = editor.Open(image);
                editor.Click("enemy3RadioBtn");
                editor.ClickLine("enemy3RTB", 1);
                Assert.Equal("00002000", editor.Text("isoAddress4TxtBox"));
                Assert.Equal(1234, editor.Number("enemyStat1HPNUD").Value);
                editor.PatchInPlace();
                // The byte at +46 of that record must still be 0x5A after patching.
                Assert.Equal(0x5A, File.ReadAllBytes(path)[0x2000 + 46]);
            }
        }

        [Fact]
        public void EnemyLineSearchesItsThreeDigitsAndSwitchingSearchLeavesEnemiesAlone()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                // Only the records numbered 100 belong to the clicked line, so the record numbered
                // 1 at 0x2000 must keep HP 10.
                Plant(image, 0x1000, "Enemy", 100, 700);
                Plant(image, 0x2000, "Enemy", 1, 10);
                Plant(image, 0x4000, "Enemy", 100, 700);
                string path = editor.Open(image);
                editor.ClickLine("enemyRTB", 3);

                Assert.Equal("00001000", editor.Text("isoAddress4TxtBox"));
                Assert.Equal(700, editor.Number("enemyStat1HPNUD").Value);
                editor.Number("enemyStat1HPNUD").Value = 800;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(800, Image.Get16(patched, 0x1000 + 40));
                // Both records numbered 100 get 800.
                Assert.Equal(800, Image.Get16(patched, 0x4000 + 40));
                Assert.Equal(0x5A, patched[0x1000 + 46]);
                Assert.Equal(10, Image.Get16(patched, 0x2000 + 40));

                editor.Click("enemy2RadioBtn");
                // Switching to the boss list clears the address and swaps which list is visible.
                Assert.Equal("", editor.Text("isoAddress4TxtBox"));
                Assert.True(editor.Get<RichTextBox>("enemy2RTB").Visible);
                Assert.False(editor.Get<RichTextBox>("enemyRTB").Visible);
                editor.Number("enemyStat1HPNUD").Value = 900;
                editor.PatchInPlace();
                // The patch after switching leaves the earlier enemy at 800, not 900.
                Assert.Equal(800, Image.Get16(File.ReadAllBytes(path), 0x1000 + 40));
            }
        }
    }
}
