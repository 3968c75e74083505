/*
 * Checks that the third shop line reads a record at 0x1000 + 3 * 32 and that an in-place patch
 * writes an item edit back into it.
 */
using System.IO;
using Xunit;

namespace EditorTests
{
    public class ShopTests
    {
        [Fact]
        public void ShopLineReadsItsRecordAndPatchWritesIt()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Image.Put(image, 0x1000 + 16, 0x10, 0x00, 0xA4, 0x00, 0x80);
                int shop = 0x1000 + 3 * 32;
                // Record layout as the asserts read it: count at +0, then item and type byte pairs
                // from +2, so pair n sits at +2 * n; pair 15 is at +30 and pair 2 at +4.
                Image.Put(image, shop, 4, 0, 0x10, 1);
                Image.Put(image, shop + 30, 0x20, 3);
                string path = editor.Open(image);
                editor.ClickLine("shopRTB", 3);

                Assert.Equal(shop.ToString("X8"), editor.Text("isoAddrShopTxtBox"));
                Assert.Equal(4, editor.Number("shopHowManyNUD").Value);
                Assert.Equal(0x10, editor.Number("shopItem1NUD").Value);
                Assert.Equal(1, editor.Number("shopType1NUD").Value);
                Assert.Equal(0x20, editor.Number("shopItem15NUD").Value);
                Assert.Equal(3, editor.Number("shopType15NUD").Value);

                editor.Number("shopItem2NUD").Value = 0x55;
                editor.PatchInPlace();
                Assert.Equal(0x55, File.ReadAllBytes(path)[shop + 4]);
            }
        }
    }
}
