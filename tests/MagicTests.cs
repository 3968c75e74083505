/*
 * Checks that a spell line shows the byte at 0x1002 as spell 1's power and the byte at 0x1003 as
 * spell 2's AP, and that an in-place patch changes only those two bytes.
 */
using System.IO;
using Xunit;

namespace EditorTests
{
    public class MagicTests
    {
        [Fact]
        public void SpellLineReadsPowerAndApAndPatchWritesOnlyThem()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Image.Put(image, 0x1000, 0x19, 0x42, 0x35, 0x42);
                string path = editor.Open(image);
                editor.ClickLine("magicRTB", 1);
                Assert.Equal("00001002", editor.Text("isoAddrMagicTxtBox"));
                Assert.Equal(0x35, editor.Number("magic1PowerNUD").Value);
                Assert.Equal(0x42, editor.Number("magic2APNUD").Value);

                editor.Number("magic1PowerNUD").Value = 60;
                editor.Number("magic2APNUD").Value = 10;
                editor.PatchInPlace();
                image[0x1002] = 60;
                image[0x1003] = 10;
                // Comparing the whole file against the image with just those two bytes changed
                // proves no other byte was written.
                Assert.Equal(image, File.ReadAllBytes(path));
            }
        }
    }
}
