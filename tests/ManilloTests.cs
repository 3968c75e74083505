/*
 * Checks the Manillo shop editor, where line n reads a 64-byte entry at Table + n * 64 and trade
 * boxes show signed bytes. Entry 5 takes its later trades from a relocated spot. The stamp radio
 * reads the same entry with a different byte order.
 */
using System.IO;
using Xunit;

namespace EditorTests
{
    public class ManilloTests
    {
        const int Table = 0x1000;

        /// <summary>
        /// Builds the shared image: entry 1 has trades 1 and 8, entry 2 has three stamp bytes, and
        /// entry 5 has trade 5 and its relocated trade 6.
        /// </summary>
        static byte[] ImageWithShops()
        {
            byte[] image = Image.New();
            Image.Put(image, Table, 0x9C, 0xE3, 0x1A, 0x80);
            Image.Put(image, Table + 64, 3, 4, 0xFE, 1);
            // Trades are 8 bytes apart, so trade 8 of entry 1 lies at +56.
            Image.Put(image, Table + 64 + 56, 8);
            Image.Put(image, Table + 128, 0x21, 0x12, 0x33);
            Image.Put(image, Table + 5 * 64 + 32, 5);
            Image.Put(image, Table + 5 * 64 + 40 + 304, 6);
            return image;
        }

        [Fact]
        public void ShopLineReadsItsTradesAndPatchWritesThemBack()
        {
            using (var editor = new EditorWindow())
            {
                string path = editor.Open(ImageWithShops());
                editor.ClickLine("manilloShopsRTB", 1);
                Assert.Equal((Table + 64).ToString("X8"), editor.Text("isoAddrManilloTxtBox"));
                Assert.Equal(3, editor.Number("trade1_1NUD").Value);
                // 0xFE is read as the signed value -2, and -7 is written back as 0xF9.
                Assert.Equal(-2, editor.Number("trade1_3NUD").Value);
                Assert.Equal(8, editor.Number("trade8_1NUD").Value);
                editor.Number("trade1_3NUD").Value = -7;
                editor.PatchInPlace();
                Assert.Equal(0xF9, File.ReadAllBytes(path)[Table + 64 + 2]);

                // Entry 5 keeps trades 6 to 8 304 bytes further on.
                editor.ClickLine("manilloShopsRTB", 5);
                Assert.Equal(5, editor.Number("trade5_1NUD").Value);
                Assert.Equal(6, editor.Number("trade6_1NUD").Value);
                editor.Number("trade6_1NUD").Value = 16;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                Assert.Equal(16, patched[Table + 5 * 64 + 40 + 304]);
                // The ordinary trade 6 spot, +40, stays 0, so the write went only to the relocated
                // byte.
                Assert.Equal(0, patched[Table + 5 * 64 + 40]);
            }
        }

        [Fact]
        public void StampRadioReadsAndWritesTheStampLayout()
        {
            using (var editor = new EditorWindow())
            {
                string path = editor.Open(ImageWithShops());
                editor.Click("manilloStampRadioBtn");
                editor.ClickLine("manilloShopsRTB", 2);
                // In stamp layout the first two bytes swap: stamp1_1 reads the second byte (0x12)
                // and stamp1_2 the first (0x21), so editing stamp1_1 writes at +1.
                Assert.Equal(0x12, editor.Number("stamp1_1NUD").Value);
                Assert.Equal(0x21, editor.Number("stamp1_2NUD").Value);
                Assert.Equal(0x33, editor.Number("stamp1_3NUD").Value);
                editor.Number("stamp1_1NUD").Value = 0x44;
                editor.PatchInPlace();
                Assert.Equal(0x44, File.ReadAllBytes(path)[Table + 128 + 1]);
            }
        }
    }
}
