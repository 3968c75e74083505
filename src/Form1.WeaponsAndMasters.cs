/*
 * Turns a click on a line of the weapon, armor or master name list into a lookup in the opened ROM
 * file, and fills the stat controls from what it finds. Each list handler selects the clicked line
 * and reads its first two characters as a two-digit decimal index. It finds a table in the file
 * bytes with PatternAt, then adds a fixed offset plus the index times the entry size to reach the
 * entry. Fields are read at fixed positions with a BinaryReader on the same file, and the entry's
 * file offset is shown in hex. The weapon and armor handlers share the name, address and index
 * controls, while the master handler has its own; the other buttons show help text or open one
 * instance of a value list form.
 */
namespace Breath_of_Fire_4_Editor
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Linq;
    using System.Text;

    public partial class Form1 : Form
    {
        #region Weapon/Armor Richtextbox/Button Clicks

        /// <summary>
        /// Handles a click in the weapon name list. The clicked line must start with a two-digit
        /// index, which selects one 14-byte entry in the weapon table. The result is the weapon's
        /// stats in the editor controls and the entry's file offset in isoAddressTxtBox.
        /// </summary>
        private void weaponRTB_Click(object sender, EventArgs e)
        {
            // The ROM must have been opened first, since the code below reads ofd.FileName.
            if (string.IsNullOrEmpty(this.textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Selects the whole line under the caret so the name box gets the full list entry, not
            // just the clicked word.
            int startIndex = this.weaponRTB.GetFirstCharIndexOfCurrentLine();
            int length = this.weaponRTB.Lines[this.weaponRTB.GetLineFromCharIndex(startIndex)].Length;
            this.weaponRTB.Select(startIndex, length);
            this.nameWeaponTxtBox.Text = this.weaponRTB.SelectedText;
            // Clears the address and index controls before the lookup, so a failed lookup leaves
            // no stale address from the previous click.
            this.isoAddressTxtBox.Text = "";
            this.weaponSearch1NUD.Value = 0;
            this.weaponSearch2NUD.Value = 0;
            this.weaponSearch3MultiplierNUD.Value = 0;
            try
            {
                var weaponSearchString = this.nameWeaponTxtBox.Text;
                Cursor.Current = Cursors.WaitCursor;
                // Converts the line to ASCII byte values, one per character. A line shorter than
                // two characters makes key[1] throw, which the catch below turns into an error
                // message.
                var key = Encoding.ASCII.GetBytes(weaponSearchString.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                this.weaponSearch1NUD.Value = key[0];
                this.weaponSearch2NUD.Value = key[1];
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.nameWeaponTxtBox.Text = "";
                this.isoAddressTxtBox.Text = "";
                this.weaponSearch1NUD.Value = 0;
                this.weaponSearch2NUD.Value = 0;
                this.weaponSearch3MultiplierNUD.Value = 0;
                return;
            }
            // Subtracting 48 (the code of '0') turns each digit character into its value. The
            // first digit is then weighted by 10, so a line starting "07" gives 0*10 + 7 = 7, and
            // "23" gives 2*10 + 3 = 23.
            this.weaponSearch1NUD.Value = this.weaponSearch1NUD.Value - 48;
            this.weaponSearch1NUD.Value = this.weaponSearch1NUD.Value * 10;
            this.weaponSearch2NUD.Value = this.weaponSearch2NUD.Value - 48;
            this.weaponSearch3MultiplierNUD.Value = this.weaponSearch1NUD.Value + this.weaponSearch2NUD.Value;
            // The reader reads the fields at chosen positions, while src holds the whole file for
            // the pattern search. Both use the same file name.
            using (BinaryReader br = new BinaryReader(File.OpenRead(this.ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                var src = File.ReadAllBytes(this.ofd.FileName);
                Cursor.Current = Cursors.Default;
                var idx = 0;
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Searches the file bytes for itemsPattern, starting at idx. A negative result
                    // is treated as no match.
                    idx = PatternAt(src, this.itemsPattern, idx);
                    Cursor.Current = Cursors.Default;
                    if (idx < 0)
                    {
                        MessageBox.Show("Didn't find a match.  You can try a different name if you want.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.nameWeaponTxtBox.Text = "";
                        this.isoAddressTxtBox.Text = "";
                        this.weaponSearch1NUD.Value = 0;
                        this.weaponSearch2NUD.Value = 0;
                        this.weaponSearch3MultiplierNUD.Value = 0;
                        return;
                    }
                    // Weapon entries are 14 bytes apart, so for index 7 this is 98.
                    var listNum = (int)this.weaponSearch3MultiplierNUD.Value * 14;

                    // The weapon table starts 1260 bytes after the match. For index 7, the entry
                    // is at match + 1260 + 98.
                    idx = idx + 1260;
                    idx = idx + listNum;
                    br.BaseStream.Position = idx + 8;
                    // The entry layout read here is: byte at +4 for who can equip, byte at +6 for
                    // weight, byte at +7 for hits, 16-bit value at +8 for power, and 16-bit value
                    // at +12 for cost. BinaryReader reads the 16-bit values little-endian.
                    this.weapon1powerNUD.Value = br.ReadUInt16();
                    br.BaseStream.Position = idx + 6;
                    this.weapon2weightNUD.Value = br.ReadByte();
                    br.BaseStream.Position = idx + 7;
                    this.weapon3hitsNUD.Value = br.ReadByte();
                    // Setting Value raises ValueChanged only when the number actually changes, so
                    // the handler is called directly to make sure it runs for every loaded weapon.
                    weapon3hitsNUD_ValueChanged(weapon3hitsNUD, EventArgs.Empty);
                    br.BaseStream.Position = idx + 12;
                    this.weapon4costNUD.Value = br.ReadUInt16();
                    br.BaseStream.Position = idx + 4;
                    this.weapon5whoNUD.Value = br.ReadByte();
                    // The entry's start offset, in eight hex digits, becomes the address shown to
                    // the user.
                    this.isoAddressTxtBox.Text = idx.ToString("X8");
                    MessageBox.Show("Found a match so you can now edit your weapon stats.\n\nDon't forget to click the Patch button for each weapon you edit.", "Important!",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Handles a click in the armor name list, the same way as the weapon handler but with
        /// 12-byte entries and a different field layout. It reuses the weapon name, address and
        /// index controls.
        /// </summary>
        private void armorRTB_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int startIndex = this.armorRTB.GetFirstCharIndexOfCurrentLine();
            int length = this.armorRTB.Lines[this.armorRTB.GetLineFromCharIndex(startIndex)].Length;
            this.armorRTB.Select(startIndex, length);
            // The armor name goes into the same name box that the weapon handler uses.
            this.nameWeaponTxtBox.Text = this.armorRTB.SelectedText;
            this.isoAddressTxtBox.Text = "";
            this.weaponSearch1NUD.Value = 0;
            this.weaponSearch2NUD.Value = 0;
            this.weaponSearch3MultiplierNUD.Value = 0;
            try
            {
                var weaponSearchString = this.nameWeaponTxtBox.Text;
                Cursor.Current = Cursors.WaitCursor;
                var key = Encoding.ASCII.GetBytes(weaponSearchString.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                this.weaponSearch1NUD.Value = key[0];
                this.weaponSearch2NUD.Value = key[1];
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.nameWeaponTxtBox.Text = "";
                this.isoAddressTxtBox.Text = "";
                this.weaponSearch1NUD.Value = 0;
                this.weaponSearch2NUD.Value = 0;
                this.weaponSearch3MultiplierNUD.Value = 0;
                return;
            }
            // Same two-digit decode as for weapons: a line starting "41" gives 4*10 + 1 = 41.
            this.weaponSearch1NUD.Value = this.weaponSearch1NUD.Value - 48;
            this.weaponSearch1NUD.Value = this.weaponSearch1NUD.Value * 10;
            this.weaponSearch2NUD.Value = this.weaponSearch2NUD.Value - 48;
            this.weaponSearch3MultiplierNUD.Value = this.weaponSearch1NUD.Value + this.weaponSearch2NUD.Value;
            using (BinaryReader br = new BinaryReader(File.OpenRead(this.ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                var src = File.ReadAllBytes(this.ofd.FileName);
                Cursor.Current = Cursors.Default;
                var idx = 0;
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    idx = PatternAt(src, this.itemsPattern, idx);
                    Cursor.Current = Cursors.Default;
                    if (idx < 0)
                    {
                        MessageBox.Show("Didn't find a match.  You can try a different name if you want.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.nameWeaponTxtBox.Text = "";
                        this.isoAddressTxtBox.Text = "";
                        this.weaponSearch1NUD.Value = 0;
                        this.weaponSearch2NUD.Value = 0;
                        this.weaponSearch3MultiplierNUD.Value = 0;
                        return;
                    }
                    // Armor entries are 12 bytes apart.
                    var listNum = (int)this.weaponSearch3MultiplierNUD.Value * 12;
                    // Indexes below 38 use an offset of 2492 from the match, and indexes above 39
                    // use 2796. An index of 38 or 39 adds neither offset, so only the stride
                    // applies. For index 41: match + 2796 + 492.
                    if (this.weaponSearch3MultiplierNUD.Value < 38)
                    {
                        idx = idx + 2492;
                    }

                    if (this.weaponSearch3MultiplierNUD.Value > 39)
                    {
                        idx = idx + 2796;
                    }

                    idx = idx + listNum;
                    br.BaseStream.Position = idx + 6;
                    // The armor layout read here is: byte at +4 for who can equip, byte at +5 for
                    // weight, byte at +6 for defense, and 16-bit value at +10 for cost.
                    this.armor1defNUD.Value = br.ReadByte();
                    br.BaseStream.Position = idx + 5;
                    this.armor2weightNUD.Value = br.ReadByte();
                    br.BaseStream.Position = idx + 10;
                    this.armor3costNUD.Value = br.ReadUInt16();
                    br.BaseStream.Position = idx + 4;
                    this.armor4whoNUD.Value = br.ReadByte();
                    // Shows the armor entry's start offset, formatted the same way as for weapons.
                    this.isoAddressTxtBox.Text = idx.ToString("X8");
                    MessageBox.Show("Found a match so you can now edit your armor stats.\n\nDon't forget to click the Patch button for each armor you edit.", "Important!",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Shows fixed help text about the weapon stat fields.
        /// </summary>
        private void weaponStatInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Most of the weapon stats are self explanatory.\n\nThe 'Hits' stat determines how many times the weapon will hit an " +
                "enemy in battle.\n\nThe 'Shield damage' stat determines how much damage the weapon will do to enemy shields (not all enemies have shields)." +
                "\n\nThe 'Sell' stat is the amount of money you get when selling it.  Just double the sell amount to get the purchase price.\n\nTo find out which values you can use" +
                " to change who can equip a piece of armor, just click on the button that shows you the list of values for who can equip.\n\nThanks to hexhelper for the technical info" +
                " on the hit/shield damage byte.", "Weapon stat info...");
        }

        /// <summary>
        /// Shows fixed help text about the armor stat fields.
        /// </summary>
        private void armorStatInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("The armor stats are pretty self explanatory.\n\nThe 'Sell' stat is the amount of money you get when selling it.  Just double the sell amount to get the purchase price." +
                "\n\nTo find out which values you can use to change who can equip a piece of armor, just click on the button that shows you the list of values for who can equip." +
                "\n\nFor technical reasons, the Holy Robe and Sage's Frock have been removed from the list of Armor names.  You can use the ROM address from names before or after those to figure" +
                " out where they are in the ROM and edit them yourself with a hex editor if you'd like.  Just be careful since those stats get split up by other data.", "Armor stat info...");
        }

        /// <summary>
        /// Shows the per-character equip values. These are powers of two, so summing them combines
        /// characters into one value.
        /// </summary>
        private void whoHexListBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("You can easily change who can or can not equip weapons or armor.\n\nBelow is a list of each character, along with their corresponding value.  If you only want one character to be able to equip" +
                " something, just enter their value in the editor.  If you want more than one character to be able to equip something, just add their values together and enter that total in the editor." +
                "\n\nExample, if you want Ryu and Cray to be able to equip something, just add their values together:\n" +
                "Ryu = 1, Cray = 4, so 1 + 4 = 5.  Enter 5 as the value in the editor and you're all set." +
                "\n\nList of character values:\n\nRyu = 1\nNina = 2\nCray = 4\nScias = 8\nUrsula = 16\nErshin = 32\n" +
                "Fou-Lu = 64\n\nThanks to hexhelper for the list.", "Who can equip values...");
        }
        #endregion Weapon/Armor Richtextbox/Button Clicks

        #region Masters Richtextbox/Button/Clicks

        /// <summary>
        /// Handles a click in the master name list. It does two table lookups with the same index:
        /// six signed stat modifiers from the masterPattern table, and up to four reward bytes from
        /// the masterSkillPattern table. Each lookup fills its own address box.
        /// </summary>
        private void masterRTB_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int startIndex = this.masterRTB.GetFirstCharIndexOfCurrentLine();
            int length = this.masterRTB.Lines[this.masterRTB.GetLineFromCharIndex(startIndex)].Length;
            this.masterRTB.Select(startIndex, length);
            this.nameMasterTxtBox.Text = this.masterRTB.SelectedText;
            this.isoAddressMasterTxtBox.Text = "";
            this.isoAddressMasterSkillTxtBox.Text = "";
            this.masterSearch1NUD.Value = 0;
            this.masterSearch2NUD.Value = 0;
            this.masterSearch3MultiplierNUD.Value = 0;
            // Re-enables the third and fourth skill controls, which the previous lookup may have
            // disabled when those skills were zero.
            this.masterSkill3NUD.Enabled = true;
            this.masterSkill4NUD.Enabled = true;
            try
            {
                var masterSearchString = this.nameMasterTxtBox.Text;
                Cursor.Current = Cursors.WaitCursor;
                var key = Encoding.ASCII.GetBytes(masterSearchString.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                this.masterSearch1NUD.Value = key[0];
                this.masterSearch2NUD.Value = key[1];
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.nameMasterTxtBox.Text = "";
                this.isoAddressMasterTxtBox.Text = "";
                this.isoAddressMasterSkillTxtBox.Text = "";
                this.masterSearch1NUD.Value = 0;
                this.masterSearch2NUD.Value = 0;
                this.masterSearch3MultiplierNUD.Value = 0;
                return;
            }
            // Same two-digit decode as the weapon and armor lists, so a line starting "06" gives
            // index 6.
            this.masterSearch1NUD.Value = this.masterSearch1NUD.Value - 48;
            this.masterSearch1NUD.Value = this.masterSearch1NUD.Value * 10;
            this.masterSearch2NUD.Value = this.masterSearch2NUD.Value - 48;
            this.masterSearch3MultiplierNUD.Value = this.masterSearch1NUD.Value + this.masterSearch2NUD.Value;
            // According to the message text, index 6 is the master whose rewards are accessories.
            // For it, only the accessory list button is enabled; every other index enables only
            // the skill list button.
            if (this.masterSearch3MultiplierNUD.Value == 6)
            {
                MessageBox.Show("IMPORTANT!:\nGyosil is the only master that gives you Accessories instead of Skills.\n\n" +
                    "Make sure to only use values from the Accessory hex value list when editing what you get from Gyosil." +
                    "\n\nIf you want to know how to get other rewards from Masters besides Skills and Accessories, you can click on" +
                    " the 'How to get rewards besides Skills' button for details.",
                    "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.masterSkillListBtn.Enabled = false;
                this.masterAccListBtn.Enabled = true;
            }
            else
            {
                this.masterSkillListBtn.Enabled = true;
                this.masterAccListBtn.Enabled = false;
            }
            using (BinaryReader br = new BinaryReader(File.OpenRead(this.ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                var src = File.ReadAllBytes(this.ofd.FileName);
                Cursor.Current = Cursors.Default;
                var idx = 0;
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    idx = PatternAt(src, this.masterPattern, idx);
                    Cursor.Current = Cursors.Default;
                    if (idx < 0)
                    {
                        MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.nameMasterTxtBox.Text = "";
                        this.isoAddressMasterTxtBox.Text = "";
                        this.isoAddressMasterSkillTxtBox.Text = "";
                        this.masterSearch1NUD.Value = 0;
                        this.masterSearch2NUD.Value = 0;
                        this.masterSearch3MultiplierNUD.Value = 0;
                        return;
                    }
                    // Stat entries are 6 bytes apart, one byte per stat.
                    var listNum = (int)this.masterSearch3MultiplierNUD.Value * 6;

                    // The stat table starts 5 bytes after the masterPattern match. For index 6,
                    // the entry is at match + 5 + 36.
                    idx = idx + 5;
                    idx = idx + listNum;
                    br.BaseStream.Position = idx;
                    // The six stats are read one after another, because each ReadSByte advances
                    // the position by one. They are read as signed bytes, so a modifier can be
                    // negative.
                    this.master1HPNUD.Value = br.ReadSByte();
                    this.master2APNUD.Value = br.ReadSByte();
                    this.master3PwrNUD.Value = br.ReadSByte();
                    this.master4DefNUD.Value = br.ReadSByte();
                    this.master5AglNUD.Value = br.ReadSByte();
                    this.master6WisNUD.Value = br.ReadSByte();
                    this.isoAddressMasterTxtBox.Text = idx.ToString("X8");
                    // Resets idx so the second pattern search scans from the start of the file,
                    // not from the stat entry.
                    idx = 0;

                    Cursor.Current = Cursors.WaitCursor;
                    idx = PatternAt(src, this.masterSkillPattern, idx);
                    Cursor.Current = Cursors.Default;
                    if (idx < 0)
                    {
                        MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.nameMasterTxtBox.Text = "";
                        this.isoAddressMasterTxtBox.Text = "";
                        this.isoAddressMasterSkillTxtBox.Text = "";
                        this.masterSearch1NUD.Value = 0;
                        this.masterSearch2NUD.Value = 0;
                        this.masterSearch3MultiplierNUD.Value = 0;
                        return;
                    }
                    // Reward entries are 24 bytes apart.
                    var listNum2 = (int)this.masterSearch3MultiplierNUD.Value * 24;

                    // The reward table starts 41 bytes after the masterSkillPattern match. For
                    // index 6, the entry is at match + 41 + 144.
                    idx = idx + 41;
                    idx = idx + listNum2;
                    br.BaseStream.Position = idx;
                    // Rewards are every other byte, at +0, +2, +4 and +6. The bytes in between are
                    // not read here; the help text describes the byte before each reward as its
                    // reward type.
                    this.masterSkill1NUD.Value = br.ReadByte();
                    br.BaseStream.Position = idx + 2;
                    this.masterSkill2NUD.Value = br.ReadByte();
                    br.BaseStream.Position = idx + 4;
                    this.masterSkill3NUD.Value = br.ReadByte();
                    br.BaseStream.Position = idx + 6;
                    this.masterSkill4NUD.Value = br.ReadByte();
                    // A zero in the third or fourth slot disables that control, so masters with
                    // fewer rewards show only their filled slots.
                    if (this.masterSkill3NUD.Value == 0)
                    {
                        this.masterSkill3NUD.Enabled = false;
                    }
                    if (this.masterSkill4NUD.Value == 0)
                    {
                        this.masterSkill4NUD.Enabled = false;
                    }
                    // Shows the reward entry's start offset. The help text tells users to look
                    // this address up in a hex editor.
                    this.isoAddressMasterSkillTxtBox.Text = idx.ToString("X8");
                    MessageBox.Show("Found a match so you can now edit your master stats.\n\nDon't forget to click the Patch button for each master you edit.", "Important!",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Shows fixed help text about master stat modifiers.
        /// </summary>
        private void masterStatInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("These stats will modify your stats when you are learning from that Master." +
                "\n\nYou can use positive or negative values.\n\nAlthough I have not tested this yet with BoF4, this is how it worked with BoF3..." +
                "\n\nIf you are currently learning from a Master and you want to change his stat boosts with the editor, make the changes with the editor and patch the changes into your ROM." +
                "  Next, you'll need to leave that Master in the game and then re-join him.  This should make it so your newly edited stat boosts take effect." +
                "\n\nIf you use the editor to make it so one of your party members starts a new game with a master, keep in mind that the stat boost values " +
                "might be different since most characters join your party at levels higher than level 1.", "Master stat modifier info...");
        }

        /// <summary>
        /// Opens the skill value list, or brings an already open one to the front, so only one such
        /// window exists at a time.
        /// </summary>
        private void masterSkillListBtn_Click(object sender, EventArgs e)
        {
            Form5MagicHexList form5MagicHexList = Application.OpenForms.OfType<Form5MagicHexList>().FirstOrDefault();

            if (form5MagicHexList != null)
            {
                form5MagicHexList.BringToFront();
                return;
            }

            form5MagicHexList = new Form5MagicHexList();
            form5MagicHexList.Show();
        }

        /// <summary>
        /// Opens the accessory value list, or brings an already open one to the front, so only one
        /// such window exists at a time.
        /// </summary>
        private void masterAccListBtn_Click(object sender, EventArgs e)
        {
            Form4AccessoryHexList form4AccessoryHexList = Application.OpenForms.OfType<Form4AccessoryHexList>().FirstOrDefault();

            if (form4AccessoryHexList != null)
            {
                form4AccessoryHexList.BringToFront();
                return;
            }

            form4AccessoryHexList = new Form4AccessoryHexList();
            form4AccessoryHexList.Show();
        }

        /// <summary>
        /// Shows fixed help text on changing the reward type byte in front of each master reward,
        /// with the list of type codes.
        /// </summary>
        private void masterHowToInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Although I haven't tested it, there's a good chance you can get any reward you " +
                "want from any of the Masters (Any Item, Weapon, Armor, Accessory, or Skill/Magic)." +
                "\n\nWhen you click on a Master, it will give you the ROM address for the Skills that you learn " +
                "from him (or Accessories if it's Gyosil).  If you open your ROM with a hex editor and go to that address, " +
                "you will see the exact same hex value that's listed in the editor as '1st skill'.  This is the hex value for" +
                " that Master's first skill that you can learn from him.  If you look at the byte right before it, you will see" +
                " either a 03 or 04.  This value determines what type of reward you're going to get. " +
                " See below for what each value is for (Items, Weapons, Armor, Accessories, or Skills/Magic)." +
                "\n\nIf your value is 04, that means you will get a Skill.  If you want a Weapon instead, just change that" +
                " 04 to a 01, and then look at the list of weapon hex values on the 'Enemies/Bosses' page in the editor" +
                " and find the hex value for whatever weapon you want.  Enter your new weapon hex value (replace the Skill" +
                " hex value), save the changes and you're all set." +
                "\n\nEach Master can have anywhere from 2 to 4 different rewards, and you can change any of them." +
                "  They are all grouped together right after the Skills ROM address." +
                "\n\nFull list of numbers you can try using for other rewards:" +
                "\n00 = Items" +
                "\n01 = Weapons" +
                "\n02 = Armor" +
                "\n03 = Accessories" +
                "\n04 = Skills/Magic", "How to edit rewards from Masters...");
        }
        #endregion Masters Richtextbox/Button/Clicks
    }
}
