/*
 * Implements a Windows Forms editor for a disc image, read as raw bytes. Open_Click decides
 * whether the chosen file is a supported image by reading four bytes at 0xCAF2. If it is, the
 * handler sets the region boxes, keeps the file name in textBox1 and clears every search field.
 * searchCharBtn_Click later re-reads the image named by the shared file dialog ofd. It locates the
 * checked character's name with PatternAt and fills the stat controls from fixed offsets after
 * that match. The two info buttons only show help text, one of them built from masterRTB.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Breath_of_Fire_4_Editor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each character signature is the name's bytes padded with zeros to eight bytes, and the
        /// name is the first field of the record. charPattern4 is nine bytes long, so its match
        /// also needs the byte after the padding.
        /// </summary>
        byte[] charPattern1 = new byte[] { 0x52, 0x79, 0x75, 0x00, 0x00, 0x00, 0x00, 0x00 };//Ryu
        byte[] charPattern2 = new byte[] { 0x4E, 0x69, 0x6E, 0x61, 0x00, 0x00, 0x00, 0x00 };//Nina
        byte[] charPattern3 = new byte[] { 0x43, 0x72, 0x61, 0x79, 0x00, 0x00, 0x00, 0x00 };//Cray
        byte[] charPattern4 = new byte[] { 0x53, 0x63, 0x69, 0x61, 0x73, 0x00, 0x00, 0x00, 0x03 };//Scias
        byte[] charPattern5 = new byte[] { 0x55, 0x72, 0x73, 0x75, 0x6C, 0x61, 0x00, 0x00 };//Ursula
        byte[] charPattern6 = new byte[] { 0x45, 0x72, 0x73, 0x68, 0x69, 0x6E, 0x00, 0x00 };//Ershin
        byte[] charPattern7 = new byte[] { 0x46, 0x6F, 0x75, 0x2D, 0x4C, 0x75, 0x00, 0x00 };//Fou-Lu

        /// <summary>
        /// Fixed byte signatures, one for each editor section named in the trailing comment.
        /// </summary>
        byte[] itemsPattern = new byte[] { 0xD8, 0x0E, 0x19, 0x80 };//Item Properties
        byte[] masterPattern = new byte[] { 0x38, 0x30, 0x28, 0x30, 0x00 };//Nanai
        byte[] masterSkillPattern = new byte[] { 0x70, 0x00, 0x80, 0xA0, 0x50 };//Nanai skills
        byte[] dragonPattern = new byte[] { 0xFC, 0xF5, 0x1C, 0x80, 0xF4 };//Claude
        byte[] dragonEvolvePattern = new byte[] { 0x02, 0xB0, 0x04, 0x00, 0x00 };//Claude Evolve Order
        byte[] dragonMutantPattern = new byte[] { 0x18, 0x0E, 0x63, 0x8E, 0x00 };//Claude mutant
        byte[] shopPattern = new byte[] { 0x10, 0x00, 0xA4, 0x00, 0x80 };//Korr shop items
        byte[] spellsLearnedPattern = new byte[] { 0x14, 0x12, 0x23, 0x05 };//Spells learned for everyone
        byte[] fishAvailablePattern = new byte[] { 0x03, 0x03, 0x05, 0x28, 0x37 };//Fish Available
        byte[] fishingRankPattern = new byte[] { 0x90, 0x40, 0xA0, 0xE0 };//Fishing rank
        byte[] manilloTradePattern = new byte[] { 0x9C, 0xE3, 0x1A, 0x80 };//Manillo shop items
        byte[] magicPattern = new byte[] { 0x19, 0x42, 0x35, 0x42 };//Magic shop
        byte[] dragonStatPattern = new byte[] { 0x1F, 0xD5, 0xEA, 0xF5 };//Dragon Stats

        public Form1()
        {
            InitializeComponent();
        }

       

        private void Open_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the form and any earlier file untouched.
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            regionUSAchkBox.Checked = false;
            regionEuChkBox.Checked = false;
            // Fou-Lu is reset with the region boxes, so only a USA image turns it on again.
            char7FouLuRadioBtn.Enabled = false;
           
                // The image is opened for reading only, and the reader is disposed when the block
                // ends. A file shorter than 0xCAF6 bytes has no region text, so it reads as 0 and
                // takes the branch for an image that is not recognised.
                using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
                {
                    br.BaseStream.Position = 0xCAF2;
                // The length test guards the four-byte read: 0xCAF6 is 0xCAF2 plus 4.
                // ReverseBytes32 turns the little-endian value into the order of the text, so the
                // comparison constants read as that text.
                uint region_USA = br.BaseStream.Length < 0xCAF6 ? 0 : ReverseBytes32(br.ReadUInt32());
                // Both variables read the same four bytes, so one value is compared against both
                // constants.
                br.BaseStream.Position = 0xCAF2;
                uint region_Euro = br.BaseStream.Length < 0xCAF6 ? 0 : ReverseBytes32(br.ReadUInt32());

                // Neither constant matching includes the zero returned for a short file.
                if (region_USA == 0x332E3234 || region_Euro == 0x352E3532)//"3.24" or "5.52"
                {
                        if (region_USA == 0x332E3234)
                        {
                            regionUSAchkBox.Checked = true;
                            char7FouLuRadioBtn.Enabled = true;
                            MessageBox.Show("Looks like you have the USA version of Breath of Fire 4.\n\nWill now open your ROM.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                        if (region_Euro == 0x352E3532)
                        {
                            regionEuChkBox.Checked = true;
                            MessageBox.Show("Looks like you have the European version of Breath of Fire 4.  Will now open your ROM.\n\nImportant:\nThere are a few items in the editor that are not compatible with the European ROM as of now.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }   

                        // Only a recognised image stores its path here. An empty textBox1 is what
                        // the character search tests to refuse to run.
                        textBox1.Text = ofd.FileName;
                }
                else
                {
                    MessageBox.Show("Could not tell which ROM you have.\n\nPlease try a different version/ROM for Breath of Fire 4 (PlayStation 1).\n\nEditor works on USA (SLUS-01324) and European (SLES-03552) versions, and some hacks made from those versions.\n\nIMPORTANT\nIf you have an .ISO type file and the editor won't open it, you'll need to find a '.BIN' type ROM instead.  Every ROM site I visited has .BIN type files for this game, so they should be pretty easy to find.  The exact name of the USA ROM I'm using is: Breath of Fire IV (USA) (Track 1).bin","Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Clearing the path and disabling the character group blocks the character
                    // search. The return skips the resets below, so the other pages keep whatever
                    // values they held before.
                    textBox1.Clear();
                    groupBox6.Enabled = false;
                    return;
                }
                //Char. Params
                isoAddress3TxtBox.Text = "";
                isoAddress4TxtBox.Text = "";
                // All seven character radio buttons are cleared, so the character search demands a
                // fresh choice after each open.
                char1RyuRadioBtn.Checked = false;
                char2NinaRadioBtn.Checked = false;
                char3CrayRadioBtn.Checked = false;
                char4SciasRadioBtn.Checked = false;
                char5UrsulaRadioBtn.Checked = false;
                char6ErshinRadioBtn.Checked = false;
                char7FouLuRadioBtn.Checked = false;
                // Re-enables the character group, which an earlier failed open may have disabled.
                groupBox6.Enabled = true;

                //Search enemies
                nameEnemyTxtBox.Text = "";
                // Assigning a value outside a NumericUpDown's Minimum to Maximum range throws, so
                // these zero resets rely on each control's range including 0.
                enemySearch1NUD.Value = 0;
                enemySearch2NUD.Value = 0;
                enemySearch3NUD.Value = 0;
                enemySearch4NUD.Value = 0;
                enemySearch5NUD.Value = 0;
                enemySearch6NUD.Value = 0;
                enemySearch7NUD.Value = 0;
                enemySearch8NUD.Value = 0;
                enemySearch9NUD.Value = 0;
                enemySearch10NUD.Value = 0;
                enemySearch11NUD.Value = 0;
                enemySearch12NUD.Value = 0;
                enemyMatchesNUD.Value = 0;

                //Weapons
                isoAddressTxtBox.Text = "";
                nameWeaponTxtBox.Text ="";
                weaponSearch1NUD.Value = 0;
                weaponSearch2NUD.Value = 0;
                weaponSearch3MultiplierNUD.Value = 0;

                //Nanai/Masters
                isoAddressMasterTxtBox.Text = "";
                isoAddressMasterSkillTxtBox.Text = "";
                masterSearch1NUD.Value = 0;
                masterSearch2NUD.Value = 0;
                masterSearch3MultiplierNUD.Value = 0;
               nameMasterTxtBox.Text = "";

                //Dragons
                isoAddrDragonAbilityTxtBox.Text = "";
                isoAddrDragonGPTxtBox.Text = "";
                isoAddrDragonMutantTxtBox.Text = "";
                dragonSearch1NUD.Value=0;
                dragonSearch2NUD.Value =0;
                dragonSearch3MultiplierNUD.Value=0;
                nameDragonTxtBox.Text = "";

                //Shop items
                isoAddrShopTxtBox.Text = "";
                shopSearch1NUD.Value=0;
                shopSearch2NUD.Value=0;
                shopSearch3MultiplierNUD.Value=0;
                nameShopTxtBox.Text="";

                //Spells
                spellNinaRadioBtn.Checked = false;
                spellCrayRadioBtn.Checked = false;
                spellSciasRadioBtn.Checked = false;
                spellUrsulaRadioBtn.Checked = false;
                spellErshinRadioBtn.Checked = false;
                // The spell group and its fifteen learned-spell controls are switched back on for
                // every recognised image.
                groupBox19.Enabled = true;
                isoAddrSpellsTxtBox.Text = "";
                spellLearned1NUD.Enabled = true;
                spellLearned2NUD.Enabled = true;
                spellLearned3NUD.Enabled = true;
                spellLearned4NUD.Enabled = true;
                spellLearned5NUD.Enabled = true;
                spellLearned6NUD.Enabled = true;
                spellLearned7NUD.Enabled = true;
                spellLearned8NUD.Enabled = true;
                spellLearned9NUD.Enabled = true;
                spellLearned10NUD.Enabled = true;
                spellLearned11NUD.Enabled = true;
                spellLearned12NUD.Enabled = true;
                spellLearned13NUD.Enabled = true;
                spellLearned14NUD.Enabled = true;
                spellLearned15NUD.Enabled = true;

                //Fishing
                nameFishTxtBox.Text = "";
                isoAddrFishingTxtBox.Text = "";
                fishSearch1NUD.Value =0;
                fishSearch2NUD.Value=0;
                fishSearch3MultiplierNUD.Value=0;
                totalFishNUD.Value=0;

                //Manillo Trade
                nameManilloShopTxtBox.Text="";
                isoAddrManilloTxtBox.Text = "";
                manilloSearch1NUD.Value=0;

                //Magic shop
                nameMagicTxtBox.Text="";
                isoAddrMagicTxtBox.Text = "";
                magicSearch1NUD.Value=0;
                magicSearch2NUD.Value=0;
                magicSearch3NUD.Value=0;
                magicSearch4MultiplierNUD.Value=0;

                //Dragon Stats
                isoAddrDragonStatTxtBox.Text = "";
                // The dragon stat group is enabled on each successful open, as the final reset
                // step.
                dragonStatGrpBox.Enabled = true;
            }

            
        }

       



        /// <summary>
        /// Returns the first index at or after start where pattern occurs in data, or -1 when it
        /// does not occur there.
        /// </summary>
        private int PatternAt(byte[] data, byte[] pattern, int start)
        {
            // The bound stops the window at the last place the whole pattern fits. If the pattern
            // is longer than the data, the loop never runs and the result is -1. With an empty
            // pattern, the first i at or after start matches at once.
            for (int i = start; i <= data.Length - pattern.Length; i++)
            {
                int matched = 0;
                // Counts matching bytes from i and stops at the first mismatch. For data
                // {1,2,3,2,3}, pattern {2,3} and start 0, i=0 stops at 0 matched, and i=1 reaches
                // 2 matched and returns 1. With start 2, the result is 3.
                while (matched < pattern.Length && data[i + matched] == pattern[matched])
                    matched++;
                if (matched == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Swaps the four bytes, so the text "3.24", read little-endian, gives 0x332E3234.
        /// </summary>
        private uint ReverseBytes32(uint value)
        {
            // Each byte is masked and shifted to its mirror position. For the text "3.24", the
            // bytes on disk are 0x33 0x2E 0x32 0x34. ReadUInt32 gives 0x34322E33, and the swap
            // returns 0x332E3234.
            return (value & 0x000000FF) << 24 | (value & 0x0000FF00) << 8 | (value & 0x00FF0000) >> 8 | (value & 0xFF000000) >> 24;
        }

        private void searchCharBtn_Click(object sender, EventArgs e)
        {
            // The path in textBox1 is set only by a successful open, but the reads below use
            // ofd.FileName.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The checked character's name is the start of its record.
            byte[] charPattern = null;
            // The tests run in order, so if more than one were checked, the later character would
            // win.
            if (char1RyuRadioBtn.Checked) { charPattern = charPattern1; }
            if (char2NinaRadioBtn.Checked) { charPattern = charPattern2; }
            if (char3CrayRadioBtn.Checked) { charPattern = charPattern3; }
            if (char4SciasRadioBtn.Checked) { charPattern = charPattern4; }
            if (char5UrsulaRadioBtn.Checked) { charPattern = charPattern5; }
            if (char6ErshinRadioBtn.Checked) { charPattern = charPattern6; }
            if (char7FouLuRadioBtn.Checked) { charPattern = charPattern7; }
            if (charPattern == null)
            {
                MessageBox.Show("Pick a character first, then click the Search button.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            isoAddress3TxtBox.Text = "";
            // The reader handles the positioned field reads. The whole image is also loaded once
            // as a byte array for the pattern scan.
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                byte[] bytes = File.ReadAllBytes(ofd.FileName);
                // Only the first occurrence from offset 0 is used. A name that appears earlier in
                // the image gives the earlier offset.
                int found = PatternAt(bytes, charPattern, 0);
                Cursor.Current = Cursors.Default;
                // When there is no match, the stat controls keep their previous values and the
                // address box stays empty.
                if (found < 0)
                {
                    MessageBox.Show("Didn't find a match.  You can try a different character if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Every field is read from the first of its two copies, at the offsets where
                // Patch1_Click writes it.
                br.BaseStream.Position = found + 12;
                // Offsets are relative to the first byte of the name. Experience is a
                // little-endian 32-bit value at +12, and HP and AP are 16-bit values at +56 and
                // +60.
                charStat1ExpNUD.Value = br.ReadUInt32();
                br.BaseStream.Position = found + 56;
                charStat3HPNUD.Value = br.ReadUInt16();
                br.BaseStream.Position = found + 60;
                charStat4APNUD.Value = br.ReadUInt16();
                br.BaseStream.Position = found + 64;
                charStat2CPNUD.Value = br.ReadByte();

                // Pwr, Def, Agl and Int sit at +66 to +72, and the 18 resistance and rate bytes
                // follow them straight on from +74.
                br.BaseStream.Position = found + 66;
                // Each ReadUInt16 moves the position forward by 2 and each ReadByte by 1. The four
                // stats therefore fill +66 to +73, and the eighteen bytes fill +74 to +91.
                charStat5PwrNUD.Value = br.ReadUInt16();
                charStat6DefNUD.Value = br.ReadUInt16();
                charStat7AglNUD.Value = br.ReadUInt16();
                charStat8IntNUD.Value = br.ReadUInt16();
                charStat9PhysResNUD.Value = br.ReadByte();
                charStat10RangeResNUD.Value = br.ReadByte();
                charStat11MagicResNUD.Value = br.ReadByte();
                charStat12BreathResNUD.Value = br.ReadByte();
                charStat13FireResNUD.Value = br.ReadByte();
                charStat14WindResNUD.Value = br.ReadByte();
                charStat15WaterResNUD.Value = br.ReadByte();
                charStat16EarthResNUD.Value = br.ReadByte();
                charStat17HolyResNUD.Value = br.ReadByte();
                charStat18MindResNUD.Value = br.ReadByte();
                charStat19StatusResNUD.Value = br.ReadByte();
                charStat20DeathResNUD.Value = br.ReadByte();
                charStat21LearnNUD.Value = br.ReadByte();
                charStat22CounterNUD.Value = br.ReadByte();
                charStat23CriticalNUD.Value = br.ReadByte();
                charStat24DodgeNUD.Value = br.ReadByte();
                charStat25AlertNUD.Value = br.ReadByte();
                charStat26AccuracyNUD.Value = br.ReadByte();

                // Weapon, armor and accessory are consecutive bytes at +128 to +130. The master
                // byte is at +132, which leaves +131 unread.
                br.BaseStream.Position = found + 128;
                charStat27WeaponNUD.Value = br.ReadByte();
                charStat28ArmorNUD.Value = br.ReadByte();
                charStat29AccNUD.Value = br.ReadByte();
                br.BaseStream.Position = found + 132;
                charStat30MasterNUD.Value = br.ReadByte();

                br.BaseStream.Position = found + 30;
                // Eight magic bytes occupy +30 to +37, and four skill bytes further on occupy +46
                // to +49.
                charStat31Magic1NUD.Value = br.ReadByte();
                charStat32Magic2NUD.Value = br.ReadByte();
                charStat33Magic3NUD.Value = br.ReadByte();
                charStat34Magic4NUD.Value = br.ReadByte();
                charStat35Magic5NUD.Value = br.ReadByte();
                charStat36Magic6NUD.Value = br.ReadByte();
                charStat37Magic7NUD.Value = br.ReadByte();
                charStat38Magic8NUD.Value = br.ReadByte();

                br.BaseStream.Position = found + 46;
                charStat39Skill1NUD.Value = br.ReadByte();
                charStat40Skill2NUD.Value = br.ReadByte();
                charStat41Skill3NUD.Value = br.ReadByte();
                charStat42Skill4NUD.Value = br.ReadByte();

                // The match offset is shown as eight hex digits, for example 0x1A2B gives
                // "00001A2B". The address box is filled only after every read has succeeded.
                isoAddress3TxtBox.Text = found.ToString("X8");
                MessageBox.Show("Found a match so you can now edit your character's stats.\n\nDon't forget to click the Patch button for each character you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void charStatInfoBtn_Click(object sender, EventArgs e)
        {
            // The text is built from concatenated literals and shown with no icon or button
            // options.
            MessageBox.Show("Pick a character and click the Search button.  The editor will search your ROM for that character's starting stats, and the ROM address will be shown when it finds a match." +
                "\n\nEach stat is stored twice in the ROM.  You only need to edit it once, since the Patch button writes both copies." +
                "\n\nUse the hex list buttons to find the hex ID numbers for weapons, armor, accessories, magic/skills and masters." +
                "\n\nDon't forget to click the 'Patch' button for each character that you edit.", "Character stat info...");
        }

        private void listHexMastersBtn_Click(object sender, EventArgs e)
        {
            // Each master's value is its number in the Masters page list, shown in hex.
            string masters = string.Join("\n", masterRTB.Lines.Where(line => line.Length > 3).Select(line => line.Substring(3) + " = " + int.Parse(line.Substring(0, 2)).ToString("X2")));
            // The list is joined with newlines and shown below a fixed heading.
            MessageBox.Show("Enter one of these values as the character's Master.\n\nList of master values:\n\n" + masters, "Master values...");
        }
    }
}
