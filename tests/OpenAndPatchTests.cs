/*
 * Checks how opening and patching behave. The region string in the image picks the region checkbox
 * and decides whether the Fou-Lu radio is offered. A file that cannot be identified is refused.
 * Patch1 either writes a new copy or, with copyChkBox cleared, writes the opened file after a
 * confirmation that can be canceled. OpenWithShop prepares an edit at 0x1020 that the patch tests
 * look for.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EditorTests
{
    public class OpenAndPatchTests
    {
        [Fact]
        public void OpenTellsTheRegionAndOnlyUsaOffersFouLu()
        {
            using (var editor = new EditorWindow())
            {
                string path = editor.Open(Image.New("3.24"));
                Assert.True(editor.Get<CheckBox>("regionUSAchkBox").Checked);
                Assert.True(editor.Get<GroupBox>("groupBox6").Enabled);
                Assert.True(editor.Get<RadioButton>("char7FouLuRadioBtn").Enabled);
                Assert.Equal(path, editor.Text("textBox1"));

                // Opening a second image replaces the first state: the USA box is cleared and
                // Fou-Lu is disabled.
                editor.Open(Image.New("5.52"), "europe.bin");
                Assert.True(editor.Get<CheckBox>("regionEuChkBox").Checked);
                Assert.False(editor.Get<CheckBox>("regionUSAchkBox").Checked);
                Assert.False(editor.Get<RadioButton>("char7FouLuRadioBtn").Enabled);
            }
        }

        [Fact]
        public void AnUnknownOrShortFileIsRefused()
        {
            using (var editor = new EditorWindow())
            {
                editor.Open(Image.New());
                // A refused open after a good one is expected to clear textBox1 and disable
                // groupBox6 rather than keep the earlier file.
                editor.Open(Image.New("9.99"), "other.bin");
                Assert.True(editor.Said("Could not tell which ROM you have"));
                Assert.Equal("", editor.Text("textBox1"));
                Assert.False(editor.Get<GroupBox>("groupBox6").Enabled);

                // Clearing Messages keeps the first refusal from satisfying the next Said check.
                editor.Messages.Clear();
                // A 100-byte .cue file is refused with the same message.
                editor.Open(new byte[100], "image.cue");
                Assert.True(editor.Said("Could not tell which ROM you have"));
                Assert.Equal("", editor.Text("textBox1"));
            }
        }

        /// <summary>Opens an image with shop 1's count at 0x1010 and finds that shop.</summary>
        static string OpenWithShop(EditorWindow editor)
        {
            byte[] image = Image.New();
            Image.Put(image, 0x1000 + 16, 0x10, 0x00, 0xA4, 0x00, 0x80);
            // Shop 1's count byte at 0x1020 starts at 3; the patch tests tell a write from no
            // write by whether it became 9.
            Image.Put(image, 0x1020, 3);
            string path = editor.Open(image);
            editor.ClickLine("shopRTB", 1);
            editor.Number("shopHowManyNUD").Value = 9;
            return path;
        }

        [Fact]
        public void PatchWritesIntoANewCopyAndSwitchesToIt()
        {
            using (var editor = new EditorWindow())
            {
                string path = OpenWithShop(editor);
                editor.Click("Patch1");

                // The copy is named after the opened file with " Patched" appended and is placed
                // in editor.Folder.
                string copy = Path.Combine(editor.Folder, "image Patched.bin");
                Assert.Equal(9, File.ReadAllBytes(copy)[0x1020]);
                Assert.Equal(3, File.ReadAllBytes(path)[0x1020]);
                Assert.Equal(copy, editor.Text("textBox1"));
                Assert.False(editor.Get<CheckBox>("copyChkBox").Checked);
            }
        }

        [Fact]
        public void PatchInPlaceWritesAfterOkAndNothingAfterCancel()
        {
            using (var editor = new EditorWindow())
            {
                string path = OpenWithShop(editor);
                editor.Get<CheckBox>("copyChkBox").Checked = false;
                // CancelNext answers only the next confirmation with cancel; the second click is
                // confirmed and writes 9.
                editor.CancelNext = true;
                editor.Click("Patch1");
                Assert.True(editor.Said("You have canceled the patching process."));
                Assert.Equal(3, File.ReadAllBytes(path)[0x1020]);

                editor.Click("Patch1");
                Assert.Equal(9, File.ReadAllBytes(path)[0x1020]);
            }
        }

        [Fact]
        public void PatchRefusesWithoutAnOpenImage()
        {
            using (var editor = new EditorWindow())
            {
                editor.Click("Patch1");
                // Messages must hold exactly this one entry, so nothing else is reported.
                Assert.Equal(new[] { "Open your Breath of Fire 4 ROM file first" }, editor.Messages);
            }
        }
    }
}
