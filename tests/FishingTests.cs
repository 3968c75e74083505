/*
 * Checks the fishing editor on a built image. Clicking the first spot line loads thirty fish
 * counts and their running total. The rank radio switches the same address box to ten 16-bit rank
 * values. Each in-place patch writes only the edited value back to the opened file and keeps the
 * earlier patch.
 */
using System.IO;
using Xunit;

namespace EditorTests
{
    public class FishingTests
    {
        [Fact]
        public void SpotLineReadsItsCountsAndRankRadioReadsTheRanks()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Image.Put(image, 0x1000 + 22, 0x03, 0x03, 0x05, 0x28, 0x37);
                int spot = 0x1000 + 30;
                // Spot 1 holds counts 1 to 30, one byte each, so fishAvailable30NUD reads 30.
                for (int fish = 0; fish < 30; fish++)
                    image[spot + fish] = (byte)(fish + 1);
                Image.Put(image, 0x3000, 0x90, 0x40, 0xA0, 0xE0);
                for (int rank = 0; rank < 10; rank++)
                    Image.Put16(image, 0x3000 - 24 + 2 * rank, 100 * (rank + 1));
                string path = editor.Open(image);

                editor.ClickLine("fishingSpotRTB", 1);
                Assert.Equal(spot.ToString("X8"), editor.Text("isoAddrFishingTxtBox"));
                Assert.Equal(30, editor.Number("fishAvailable30NUD").Value);
                // 465 is 1 + 2 + ... + 30; raising fish 1 from 1 to 9 adds 8, giving the 473
                // checked next, so the total follows each count edit.
                Assert.Equal(465, editor.Number("totalFishNUD").Value);
                editor.Number("fishAvailable1NUD").Value = 9;
                Assert.Equal(473, editor.Number("totalFishNUD").Value);
                editor.PatchInPlace();
                Assert.Equal(9, File.ReadAllBytes(path)[spot]);

                editor.Click("fishRankRadioBtn");
                // The rank table starts 24 bytes before 0x3000, so 0x3000 - 24 = 0x2FE8; rank n
                // sits at 0x2FE8 + 2 * (n - 1), which puts rank 2 at 0x3000 - 22 and rank 10 at
                // 1000.
                Assert.Equal("00002FE8", editor.Text("isoAddrFishingTxtBox"));
                Assert.Equal(1000, editor.Number("fishRank10NUD").Value);
                editor.Number("fishRank2NUD").Value = 250;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(250, Image.Get16(patched, 0x3000 - 22));
                // The spot edit from the first patch must survive the rank patch.
                Assert.Equal(9, patched[spot]);
            }
        }
    }
}
