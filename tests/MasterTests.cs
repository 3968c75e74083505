using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EditorTests
{
    public class MasterTests
    {
        [Fact]
        public void MasterLineReadsSignedBoostsAndRewardsAndPatchWritesThem()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Image.Put(image, 0x1000, 0x38, 0x30, 0x28, 0x30, 0x00);
                Image.Put(image, 0x1000 + 5 + 6, 0xFB, 3, 0, 0, 0, 10);
                Image.Put(image, 0x3000, 0x70, 0x00, 0x80, 0xA0, 0x50);
                // Skills sit in two-byte pairs starting at 0x3041; the 0 after the third pair goes
                // with the fourth skill box being disabled.
                Image.Put(image, 0x3000 + 41 + 24, 0x11, 4, 0x12, 4, 0x13, 4, 0);
                string path = editor.Open(image);
                editor.ClickLine("masterRTB", 1);

                Assert.Equal("0000100B", editor.Text("isoAddressMasterTxtBox"));
                Assert.Equal("00003041", editor.Text("isoAddressMasterSkillTxtBox"));
                // 0xFB reads as the signed value -5; the sixth boost byte, 10, is read as
                // master6Wis.
                Assert.Equal(-5, editor.Number("master1HPNUD").Value);
                Assert.Equal(10, editor.Number("master6WisNUD").Value);
                Assert.Equal(0x13, editor.Number("masterSkill3NUD").Value);
                Assert.False(editor.Number("masterSkill4NUD").Enabled);

                editor.Number("master1HPNUD").Value = -20;
                editor.Number("masterSkill1NUD").Value = 0x22;
                editor.PatchInPlace();
                byte[] patched = File.ReadAllBytes(path);
                // -20 is stored as the byte 0xEC, and the skill edit lands on the first byte of
                // the first pair.
                Assert.Equal(0xEC, patched[0x100B]);
                Assert.Equal(0x22, patched[0x3041]);
            }
        }

        [Fact]
        public void GyosilTurnsTheSkillListOffAndTheAccessoryListOn()
        {
            using (var editor = new EditorWindow())
            {
                byte[] image = Image.New();
                Image.Put(image, 0x1000, 0x38, 0x30, 0x28, 0x30, 0x00);
                Image.Put(image, 0x3000, 0x70, 0x00, 0x80, 0xA0, 0x50);
                editor.Open(image);
                editor.ClickLine("masterRTB", 6);
                Assert.True(editor.Said("IMPORTANT!:\nGyosil"));
                // For this master only the accessory list stays usable.
                Assert.False(editor.Get<Button>("masterSkillListBtn").Enabled);
                Assert.True(editor.Get<Button>("masterAccListBtn").Enabled);
            }
        }
    }
}
