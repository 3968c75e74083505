/*
 * Tests the dragon page, driven through EditorWindow on images that hold the four dragon tables.
 * The first test clicks a line, checks the values read from each table, patches in place and
 * checks the bytes written back. It then checks how changing one evolve field moves its
 * neighbours, within the fields' limits. The second test checks that, on an image with region text
 * 5.52, the entry shows no stat values, and that patching writes its abilities but leaves its stat
 * bytes as planted.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EditorTests
{
    public class DragonTests
    {
        const int Abilities = 0x1000, Evolve = 0x2000, Mutant = 0x3000, Stats = 0x4000;

        /// <summary>Plants the four dragon tables, with entry's abilities and stat boosts.</summary>
        static byte[] ImageWithDragons(string region, int entry)
        {
            byte[] image = Image.New(region);
            Image.Put(image, Abilities, 0xFC, 0xF5, 0x1C, 0x80, 0xF4);
            // Entry n's abilities are 8 bytes at Abilities + n * 8, so entry 1's first ability
            // byte is at Abilities + 8.
            Image.Put(image, Abilities + entry * 8, 1, 2, 3, 4, 5, 6, 7, 8);
            // Evolve bytes 2, 4, 6 and 8 show as 2000 to 8000, a thousand per byte, and 9000 is
            // written back as 9.
            Image.Put(image, Evolve, 0x02, 0xB0, 0x04, 0x00, 0x00, 2, 4, 6, 8);
            Image.Put(image, Mutant, 0x18, 0x0E, 0x63, 0x8E, 0x00);
            // Mutant values 2 to 5 are stored one below what the fields show: 1999 shows as 2000
            // and 4999 as 5000, and 6000 is written back as 5999.
            Image.Put16(image, Mutant + 8, 100);
            Image.Put16(image, Mutant + 24, 1999);
            Image.Put16(image, Mutant + 36, 2999);
            Image.Put16(image, Mutant + 52, 3999);
            Image.Put16(image, Mutant + 68, 4999);
            Image.Put(image, Stats, 0x1F, 0xD5, 0xEA, 0xF5);
            // Stat boosts start 8 bytes into entry n's 24-byte record. The first boost shows as
            // ten times its byte (5 as 50, and 70 is written back as 7), while the fifth shows as
            // it is stored.
            Image.Put(image, Stats + entry * 24 + 8, 5, 6, 7, 8, 9);
            return image;
        }

        [Fact]
        public void DragonLineReadsItsTablesAndPatchWritesThemBack()
        {
            using (var editor = new EditorWindow())
            {
                string path = editor.Open(ImageWithDragons("3.24", 1));
                editor.ClickLine("dragonRTB", 1);

                Assert.Equal(8, editor.Number("dragonAbility8NUD").Value);
                Assert.Equal(2000, editor.Number("dragonEvolve1NUD").Value);
                Assert.Equal(8000, editor.Number("dragonEvolve4NUD").Value);
                Assert.Equal(100, editor.Number("dragonMutant1NUD").Value);
                Assert.Equal(2000, editor.Number("dragonMutant2NUD").Value);
                Assert.Equal(5000, editor.Number("dragonMutant5NUD").Value);
                Assert.Equal(50, editor.Number("dragonBoost1NUD").Value);
                Assert.Equal(9, editor.Number("dragonBoost5NUD").Value);
                // Stats + 32 is where entry 1's boosts start: 1 * 24 + 8.
                Assert.Equal((Stats + 32).ToString("X8"), editor.Text("isoAddrDragonStatTxtBox"));

                // Typed as text, so 4D is taken as hex and written as 0x4D.
                editor.Type("dragonAbility1NUD", "4D");
                editor.Number("dragonEvolve4NUD").Value = 9000;
                editor.Number("dragonMutant5NUD").Value = 6000;
                editor.Number("dragonBoost1NUD").Value = 70;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(0x4D, patched[Abilities + 8]);
                Assert.Equal(9, patched[Evolve + 8]);
                Assert.Equal(5999, Image.Get16(patched, Mutant + 68));
                Assert.Equal(7, patched[Stats + 32]);

                // An evolve value pushed past the next one moves the next ones up.
                editor.Number("dragonEvolve1NUD").Value = 5000;
                // 5000 pushes evolve 2 and 3 up to 6000 and 7000, each 1000 above the one before.
                Assert.Equal(6000, editor.Number("dragonEvolve2NUD").Value);
                Assert.Equal(7000, editor.Number("dragonEvolve3NUD").Value);
                // Pushed values stop at the fields' limits.
                editor.Number("dragonEvolve1NUD").Value = 0;
                editor.Number("dragonEvolve2NUD").Value = 0;
                // Lowering evolve 2 to 0 would push evolve 1 below 0, so it stays at 0.
                Assert.Equal(0, editor.Number("dragonEvolve1NUD").Value);
                editor.Number("dragonEvolve4NUD").Value = 255000;
                editor.Number("dragonEvolve3NUD").Value = 255000;
                // Raising evolve 3 to 255000 would push evolve 4 above 255000, so it stays at that
                // limit.
                Assert.Equal(255000, editor.Number("dragonEvolve4NUD").Value);
            }
        }

        [Fact]
        public void PunkOnAEuropeanImageLeavesItsStatsAlone()
        {
            using (var editor = new EditorWindow())
            {
                // Region text 5.52, with the planted entry 14 being the one the clicked line
                // reads.
                string path = editor.Open(ImageWithDragons("5.52", 14));
                editor.ClickLine("dragonRTB", 4);
                Assert.True(editor.Said("Punk stat and resistance values are not available"));
                Assert.False(editor.Get<GroupBox>("dragonStatGrpBox").Enabled);
                Assert.Equal("", editor.Text("isoAddrDragonStatTxtBox"));

                editor.Number("dragonAbility1NUD").Value = 0x4D;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(0x4D, patched[Abilities + 14 * 8]);
                // The stat bytes keep their planted 5, although the abilities of the same entry
                // were patched.
                Assert.Equal(5, patched[Stats + 14 * 24 + 8]);
            }
        }
    }
}
