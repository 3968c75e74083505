using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Breath_of_Fire_4_Editor
{
    public partial class Form1 : Form
    {
        // Breath of Fire 4 Dragon Menus
        #region Dragon Menus
        // find the dragon, show name and stat table start address
        /// <summary>
        /// textBox1 is where the ISO filename is.
        /// dragonRTB is the RichTextBox with the list of dragons with their names and stat table position.
        /// nameDragonTxtBox.Text is the name of the dragon.
        /// dragonSearch3MultiplierNUD.Value is the dragon's stat order number.
        /// isoAddrDragonStatTxtBox.Text is the starting offset position of the dragon's stat table.
        /// </summary>
        private void dragonRTB_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int selStart1;
            int selLength1;

            // Clicking anywhere on a line selects the whole line, and that line becomes the name
            // that the order number is parsed from.
            selStart1 = dragonRTB.GetFirstCharIndexOfCurrentLine();
            selLength1 = dragonRTB.Lines[dragonRTB.GetLineFromCharIndex(selStart1)].Length;
            dragonRTB.Select(selStart1, selLength1);
            nameDragonTxtBox.Text = dragonRTB.SelectedText;
            isoAddrDragonStatTxtBox.Text = "";
            isoAddrDragonAbilityTxtBox.Text = "";
            isoAddrDragonGPTxtBox.Text = "";
            isoAddrDragonMutantTxtBox.Text = "";
            dragonSearch1NUD.Value = 0;
            dragonSearch2NUD.Value = 0;
            dragonSearch3MultiplierNUD.Value = 0;
            // This re-enables the stat group, which an earlier click on the European entry 14 may
            // have disabled.
            dragonStatGrpBox.Enabled = true;

            // get the start address
            try
            {
                string word = nameDragonTxtBox.Text;
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                // The first two ASCII bytes of the selected line are the digits of the entry's
                // order number. A line shorter than two characters makes search[1] throw, and the
                // catch below turns that into the "try a different name" message.
                List<uint> search = Encoding.ASCII.GetBytes(word.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                dragonSearch1NUD.Value = search[0];
                dragonSearch2NUD.Value = search[1];
                Cursor.Current = Cursors.Default; // show default arrow when done
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nameDragonTxtBox.Text = "";
                isoAddrDragonStatTxtBox.Text = "";
                isoAddrDragonAbilityTxtBox.Text = "";
                isoAddrDragonGPTxtBox.Text = "";
                isoAddrDragonMutantTxtBox.Text = "";
                dragonSearch1NUD.Value = 0;
                dragonSearch2NUD.Value = 0;
                dragonSearch3MultiplierNUD.Value = 0;
                return;
            }

            //Start calculating the values	
            dragonSearch1NUD.Value -= 48; //subtract 48 to the first character value
            dragonSearch1NUD.Value *= 10; //multiply first character value by 10
            dragonSearch2NUD.Value -= 48; //subtract 48 to the second character value
            // Worked example: a name starting "14" gives ('1' - 48) * 10 + ('4' - 48) = 10 + 4 =
            // 14. This only yields a table index when the list line begins with two decimal
            // digits; a letter there gives a value with no meaning or a negative one.
            dragonSearch3MultiplierNUD.Value = (dragonSearch1NUD.Value + dragonSearch2NUD.Value); //add two calculations to get the multiplier value

            //start searching for the pattern
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                int ctr = 0;
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                // The whole image is read into memory for the pattern search, and the BinaryReader
                // is then used for positioned reads. Both open the same file separately, so they
                // stay in step only if the file does not change between the two.
                byte[] bytes = File.ReadAllBytes(ofd.FileName);
                Cursor.Current = Cursors.Default; // show default arrow when done
                // This loop always runs once. It exists only so that "break" can leave the
                // remaining steps after a failed search while the reader is still disposed.
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                    // PatternAt returns a negative value when there is no match, and every caller
                    // checks for it before using the offset.
                    ctr = PatternAt(bytes, dragonPattern, ctr);
                    Cursor.Current = Cursors.Default; // show default arrow when done
                    if (ctr < 0) //means no match found
                    {
                        MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameDragonTxtBox.Text = "";
                        isoAddrDragonStatTxtBox.Text = "";
                        isoAddrDragonAbilityTxtBox.Text = "";
                        isoAddrDragonGPTxtBox.Text = "";
                        isoAddrDragonMutantTxtBox.Text = "";
                        dragonSearch1NUD.Value = 0;
                        dragonSearch2NUD.Value = 0;
                        dragonSearch3MultiplierNUD.Value = 0;
                        break;
                    }
                    // go to adds the calculated multiplier to get the current stat's position
                    int gotoAdds;
                    // Each dragon's ability record is 8 bytes, so entry 14 starts 14 * 8 = 112
                    // bytes past the start of the matched pattern.
                    gotoAdds = (int)(dragonSearch3MultiplierNUD.Value * 8); //get current stat's position
                    ctr = ctr + gotoAdds; // add together the value of ctr and gotoAdds

                    //go to current position of current found stat
                    br.BaseStream.Position = ctr;
                    //dragon abilities (8 values)
                    dragonAbility1NUD.Value = br.ReadByte();
                    dragonAbility2NUD.Value = br.ReadByte();
                    dragonAbility3NUD.Value = br.ReadByte();
                    dragonAbility4NUD.Value = br.ReadByte();
                    dragonAbility5NUD.Value = br.ReadByte();
                    dragonAbility6NUD.Value = br.ReadByte();
                    dragonAbility7NUD.Value = br.ReadByte();
                    dragonAbility8NUD.Value = br.ReadByte();

                    //display dragon's ability isoAddr position
                    isoAddrDragonAbilityTxtBox.Text = ctr.ToString("X8");

                    //Game Points needed to evolve
                    //start searching for the pattern
                    ctr = 0;
                    Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                    // Each table is found by its own fresh search from offset 0, so ctr is reset
                    // first. The dragon's order number is used only for the ability and stat-boost
                    // tables; the evolve and mutant tables are shared and read the same for every
                    // dragon.
                    ctr = PatternAt(bytes, dragonEvolvePattern, ctr);
                    Cursor.Current = Cursors.Default; // show default arrow when done
                    if (ctr < 0) //means no match found
                    {
                        MessageBox.Show("Something went wrong and didn't find a match for the game points needed to evolve.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameDragonTxtBox.Text = "";
                        isoAddrDragonStatTxtBox.Text = "";
                        isoAddrDragonAbilityTxtBox.Text = "";
                        isoAddrDragonGPTxtBox.Text = "";
                        isoAddrDragonMutantTxtBox.Text = "";
                        dragonSearch1NUD.Value = 0;
                        dragonSearch2NUD.Value = 0;
                        dragonSearch3MultiplierNUD.Value = 0;
                        break;
                    }

                    //go to current position of current found stat
                    br.BaseStream.Position = (ctr + 5);
                    // Evolve thresholds are stored as one byte each in thousands, so a stored 3
                    // shows as 3000. That limits each threshold to 0 through 255000 in steps of
                    // 1000.
                    dragonEvolve1NUD.Value = br.ReadByte() * 1000;
                    dragonEvolve2NUD.Value = br.ReadByte() * 1000;
                    dragonEvolve3NUD.Value = br.ReadByte() * 1000;
                    dragonEvolve4NUD.Value = br.ReadByte() * 1000;

                    //display dragon's game point isoAddr position
                    isoAddrDragonGPTxtBox.Text = (ctr + 5).ToString("X8");

                    //Dragon Mutant stuff
                    ctr = 0;
                    Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                    ctr = PatternAt(bytes, dragonMutantPattern, ctr);
                    Cursor.Current = Cursors.Default; // show default arrow when done
                    if (ctr < 0) //means no match found
                    {
                        MessageBox.Show("Something went wrong and didn't find a match for the game points needed for Mutant Breath upgrades.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameDragonTxtBox.Text = "";
                        isoAddrDragonStatTxtBox.Text = "";
                        isoAddrDragonAbilityTxtBox.Text = "";
                        isoAddrDragonGPTxtBox.Text = "";
                        isoAddrDragonMutantTxtBox.Text = "";
                        dragonSearch1NUD.Value = 0;
                        dragonSearch2NUD.Value = 0;
                        dragonSearch3MultiplierNUD.Value = 0;
                        break;
                    }
                    //go to current position of current found stat
                    br.BaseStream.Position = (ctr + 8);
                    // The first mutant threshold is read as stored. The other four are read with
                    // one added, so whatever writes them back has to subtract that 1 again. The
                    // gaps between offsets (8, 24, 36, 52, 68) follow the record spacing of the
                    // matched table, and they are not evenly spaced.
                    dragonMutant1NUD.Value = br.ReadUInt16();
                    br.BaseStream.Position = (ctr + 24);
                    // ReadUInt16 reads little-endian, so the bytes 0x10 0x27 become 10000 before
                    // the 1 is added.
                    dragonMutant2NUD.Value = br.ReadUInt16() + 1;
                    br.BaseStream.Position = (ctr + 36);
                    dragonMutant3NUD.Value = br.ReadUInt16() + 1;
                    br.BaseStream.Position = (ctr + 52);
                    dragonMutant4NUD.Value = br.ReadUInt16() + 1;
                    br.BaseStream.Position = (ctr + 68);
                    dragonMutant5NUD.Value = br.ReadUInt16() + 1;
                    //display dragon's mutant game point isoAddr position
                    isoAddrDragonMutantTxtBox.Text = (ctr + 8).ToString("X8");

                    //Dragon stats stuff
                    ctr = 0;
                    Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                    ctr = PatternAt(bytes, dragonStatPattern, ctr);
                    Cursor.Current = Cursors.Default; // show default arrow when done
                    if (ctr < 0) //means no match found
                    {
                        MessageBox.Show("Something went wrong and didn't find a match for your Dragon stat boosts.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameDragonTxtBox.Text = "";
                        isoAddrDragonStatTxtBox.Text = "";
                        isoAddrDragonAbilityTxtBox.Text = "";
                        isoAddrDragonGPTxtBox.Text = "";
                        isoAddrDragonMutantTxtBox.Text = "";
                        dragonSearch1NUD.Value = 0;
                        dragonSearch2NUD.Value = 0;
                        dragonSearch3MultiplierNUD.Value = 0;
                        break;
                    }

                    // Stat-boost records are 24 bytes each, so entry 14 sits 14 * 24 = 336 bytes
                    // past the match. The first 8 bytes of a record come before the 16 boost
                    // values, and that is why the read below begins at ctr + 8.
                    gotoAdds = (int)(dragonSearch3MultiplierNUD.Value * 24); //get current stat's position
                    ctr = ctr + gotoAdds; // add together the value of ctr and gotoAdds

                    // Entry 14 is refused on the European image, and only after the ability,
                    // evolve and mutant reads have already run. That way those values stay
                    // editable while the stat group is disabled.
                    if (regionEuChkBox.Checked && dragonSearch3MultiplierNUD.Value == 14)
                    {
                        MessageBox.Show("Punk stat and resistance values are not available for editing with the European ROM.  You can still edit his abilities and game points needed to evolve dragons if you'd like.\n\nAll of the other dragons are available for editing.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        isoAddrDragonStatTxtBox.Text = "";
                        dragonStatGrpBox.Enabled = false;
                        break;
                    }

                    //go to current position of current found stat
                    br.BaseStream.Position = (ctr + 8);
                    // The first four boosts are stored in units of ten and shown multiplied, so a
                    // stored byte of 5 shows as 50. Any code that writes these back has to divide
                    // by 10 again.
                    dragonBoost1NUD.Value = br.ReadByte() * 10;
                    dragonBoost2NUD.Value = br.ReadByte() * 10;
                    dragonBoost3NUD.Value = br.ReadByte() * 10;
                    dragonBoost4NUD.Value = br.ReadByte() * 10;
                    dragonBoost5NUD.Value = br.ReadByte() * 1;
                    dragonBoost6NUD.Value = br.ReadByte() * 1;
                    dragonBoost7NUD.Value = br.ReadByte() * 1;
                    dragonBoost8NUD.Value = br.ReadByte() * 1;
                    dragonBoost9NUD.Value = br.ReadByte() * 1;
                    dragonBoost10NUD.Value = br.ReadByte() * 1;
                    dragonBoost11NUD.Value = br.ReadByte() * 1;
                    dragonBoost12NUD.Value = br.ReadByte() * 1;
                    dragonBoost13NUD.Value = br.ReadByte() * 1;
                    dragonBoost14NUD.Value = br.ReadByte() * 1;
                    dragonBoost15NUD.Value = br.ReadByte() * 1;
                    dragonBoost16NUD.Value = br.ReadByte() * 1;

                    //display dragon's stat isoAddr position
                    isoAddrDragonStatTxtBox.Text = (ctr + 8).ToString("X8");
                    MessageBox.Show("Found a match so you can now edit your dragon stuff.\n\nDon't forget to click the Patch button for each dragon you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void dragonMagicListBtn_Click(object sender, EventArgs e)
        {
            // Only one copy of each reference list is kept open. A second click brings the window
            // that is already open to the front instead of opening another.
            Form5MagicHexList form5 = Application.OpenForms.OfType<Form5MagicHexList>().FirstOrDefault();
            if (form5 != null)
            {
                form5.BringToFront();
                return;
            }

            form5 = new Form5MagicHexList();
            form5.Show();
        }
        // show dragon info
        private void dragonInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"Most of this Dragon page is pretty straight forward.  Just click on the name of the dragon you want to edit.

If your dragon normally only has 6 abilities, it should be safe to add 2 more abilities if you want (for a total of 8).  Click the 'See List of ability/Magic' button to find the ability you want, and enter it's corresponding hex ID number into the editor.  You can change any of the abilities to any ones you want and shouldn't cause any problems.

Important:
Every dragon should have a 'Revert Form' ability (hex ID number 4D) so you can change it back.

Both of the 'Game Points needed' sections only need to be changed/patched once.  In other words, all of the elemental dragons use the same values for how many game points are needed for upgrades, so once you make changes to them, you're all set.  It won't hurt anything to patch the same values more than once.

The game points needed for Mutant Breath upgrades will show up for any dragon you click on, but editing them will only affect the Mutant.

Many thanks to hexhelper for technical info for the Dragons.

Note that I haven't done a playthrough yet to test the stuff on this page, but it should work.", "Dragon info...");
        }
        // keep Dragon Evolve1 value below Evolve2 value
        private void dragonEvolve1NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonEvolve1NUD.Value >= dragonEvolve2NUD.Value)
            {
                // These handlers keep the thresholds strictly rising by pushing the neighbouring
                // value 1000 away. Setting that neighbour raises its own ValueChanged event, so a
                // single edit can ripple down the whole chain. A pushed value stops at the
                // control's Minimum or Maximum.
                dragonEvolve2NUD.Value = Math.Min(dragonEvolve2NUD.Maximum, dragonEvolve1NUD.Value + 1000);
            }
        }

        // keep Dragon Evolve2 value below Evolve3 and above Evolve1 values
        private void dragonEvolve2NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonEvolve2NUD.Value >= dragonEvolve3NUD.Value)
            {
                dragonEvolve3NUD.Value = Math.Min(dragonEvolve3NUD.Maximum, dragonEvolve2NUD.Value + 1000);
            }
            if (dragonEvolve2NUD.Value <= dragonEvolve1NUD.Value)
            {
                // Lowering by 1000 stops at the control's Minimum, so 0 - 1000 gives 0.
                dragonEvolve1NUD.Value = Math.Max(dragonEvolve1NUD.Minimum, dragonEvolve2NUD.Value - 1000);
            }
        }

        // keep Dragon Evolve3 value below Evolve4 and above Evolve2 values
        private void dragonEvolve3NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonEvolve3NUD.Value >= dragonEvolve4NUD.Value)
            {
                dragonEvolve4NUD.Value = Math.Min(dragonEvolve4NUD.Maximum, dragonEvolve3NUD.Value + 1000);
            }
            if (dragonEvolve3NUD.Value <= dragonEvolve2NUD.Value)
            {
                dragonEvolve2NUD.Value = Math.Max(dragonEvolve2NUD.Minimum, dragonEvolve3NUD.Value - 1000);
            }
        }

        // keep Dragon Evolve4 value above Evolve3 value
        private void dragonEvolve4NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonEvolve4NUD.Value <= dragonEvolve3NUD.Value)
            {
                dragonEvolve3NUD.Value = Math.Max(dragonEvolve3NUD.Minimum, dragonEvolve4NUD.Value - 1000);
            }
        }

        // keep Mutant1 value below Mutant2 value
        private void dragonMutant1NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonMutant1NUD.Value >= dragonMutant2NUD.Value)
            {
                // The mutant chain follows the same ordering rule as the evolve chain. The step is
                // also 1000 here, even though these values are not stored in thousands.
                dragonMutant2NUD.Value = Math.Min(dragonMutant2NUD.Maximum, dragonMutant1NUD.Value + 1000);
            }
        }

        // keep Mutant2 value below Mutant3 and above Mutant1 values
        private void dragonMutant2NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonMutant2NUD.Value >= dragonMutant3NUD.Value)
            {
                dragonMutant3NUD.Value = Math.Min(dragonMutant3NUD.Maximum, dragonMutant2NUD.Value + 1000);
            }
            if (dragonMutant2NUD.Value <= dragonMutant1NUD.Value)
            {
                dragonMutant1NUD.Value = Math.Max(dragonMutant1NUD.Minimum, dragonMutant2NUD.Value - 1000);
            }
        }

        // keep Mutant3 value below Mutant4 and above Mutant2 values
        private void dragonMutant3NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonMutant3NUD.Value >= dragonMutant4NUD.Value)
            {
                dragonMutant4NUD.Value = Math.Min(dragonMutant4NUD.Maximum, dragonMutant3NUD.Value + 1000);
            }
            if (dragonMutant3NUD.Value <= dragonMutant2NUD.Value)
            {
                dragonMutant2NUD.Value = Math.Max(dragonMutant2NUD.Minimum, dragonMutant3NUD.Value - 1000);
            }
        }

        // keep Mutant4 value below Mutant5 and above Mutant3 values
        private void dragonMutant4NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonMutant4NUD.Value >= dragonMutant5NUD.Value)
            {
                dragonMutant5NUD.Value = Math.Min(dragonMutant5NUD.Maximum, dragonMutant4NUD.Value + 1000);
            }
            if (dragonMutant4NUD.Value <= dragonMutant3NUD.Value)
            {
                dragonMutant3NUD.Value = Math.Max(dragonMutant3NUD.Minimum, dragonMutant4NUD.Value - 1000);
            }
        }

        // keep Mutant5 value above Mutant4 value
        private void dragonMutant5NUD_ValueChanged(object sender, EventArgs e)
        {
            if (dragonMutant5NUD.Value <= dragonMutant4NUD.Value)
            {
                dragonMutant4NUD.Value = Math.Max(dragonMutant4NUD.Minimum, dragonMutant5NUD.Value - 1000);
            }
        }
        #endregion

        // Breath of Fire 4 Shop Menus
        #region Shop Menus
        /// <summary>
        /// textBox1 is where the ISO filename is.
        /// shopRTB is the RichTextBox with the list of shops with their names and stat table position.
        /// nameShopTxtBox.Text is the name of the hsop.
        /// shopSearch3MultiplierNUD.Value is the shop's stat order number.
        /// isoAddrShopTxtBox.Text is the starting offset position of the shop's stat table.
        /// </summary>
        private void shopRTB_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int selStart1;
            int selLength1;

            selStart1 = shopRTB.GetFirstCharIndexOfCurrentLine();
            selLength1 = shopRTB.Lines[shopRTB.GetLineFromCharIndex(selStart1)].Length;
            shopRTB.Select(selStart1, selLength1);
            nameShopTxtBox.Text = shopRTB.SelectedText;
            isoAddrShopTxtBox.Text = "";
            shopSearch1NUD.Value = 0;
            shopSearch2NUD.Value = 0;
            shopSearch3MultiplierNUD.Value = 0;

            // get the start address
            try
            {
                string word = nameShopTxtBox.Text;
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                List<uint> search = Encoding.ASCII.GetBytes(word.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                shopSearch1NUD.Value = search[0];
                shopSearch2NUD.Value = search[1];
                Cursor.Current = Cursors.Default; // show default arrow when done
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nameShopTxtBox.Text = "";
                isoAddrShopTxtBox.Text = "";
                shopSearch1NUD.Value = 0;
                shopSearch2NUD.Value = 0;
                shopSearch3MultiplierNUD.Value = 0;
                return;
            }

            //Start calculating the values	
            shopSearch1NUD.Value -= 48; //subtract 48 to the first character value
            shopSearch1NUD.Value *= 10; //multiply first character value by 10
            shopSearch2NUD.Value -= 48; //subtract 48 to the second character value
            shopSearch3MultiplierNUD.Value = (shopSearch1NUD.Value + shopSearch2NUD.Value); //add two calculations to get the multiplier value

            //start searching for the pattern
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                int ctr = 0;
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                byte[] bytes = File.ReadAllBytes(ofd.FileName);
                Cursor.Current = Cursors.Default; // show default arrow when done
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                    ctr = PatternAt(bytes, shopPattern, ctr);
                    Cursor.Current = Cursors.Default; // show default arrow when done
                    if (ctr < 0) //means no match found
                    {
                        MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameShopTxtBox.Text = "";
                        isoAddrShopTxtBox.Text = "";
                        shopSearch1NUD.Value = 0;
                        shopSearch2NUD.Value = 0;
                        shopSearch3MultiplierNUD.Value = 0;
                        break;
                    }
                    // go to adds the calculated multiplier to get the current position
                    int gotoAdds;
                    // Shop records are 32 bytes each, and the pattern match is 16 bytes past the
                    // start of record 0. Worked example: entry 3 gives match - 16 + 96.
                    gotoAdds = (int)(shopSearch3MultiplierNUD.Value * 32); //get current position
                    ctr = ctr - 16; // subtract 16
                    ctr = ctr + gotoAdds; // add together the value of ctr and gotoAdds

                    //go to current position of current found shop
                    br.BaseStream.Position = ctr;
                    // The first byte of a shop record is how many items it has for sale. Item and
                    // type pairs start at offset 2, and all 15 pairs are read whatever that count
                    // says.
                    shopHowManyNUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + 2);
                    shopItem1NUD.Value = br.ReadByte();
                    // Each item byte is followed by its type byte: 0 item, 1 weapon, 2 armor, 3
                    // accessory. That is 15 pairs, 30 bytes in all.
                    shopType1NUD.Value = br.ReadByte();
                    shopItem2NUD.Value = br.ReadByte();
                    shopType2NUD.Value = br.ReadByte();
                    shopItem3NUD.Value = br.ReadByte();
                    shopType3NUD.Value = br.ReadByte();
                    shopItem4NUD.Value = br.ReadByte();
                    shopType4NUD.Value = br.ReadByte();
                    shopItem5NUD.Value = br.ReadByte();
                    shopType5NUD.Value = br.ReadByte();
                    shopItem6NUD.Value = br.ReadByte();
                    shopType6NUD.Value = br.ReadByte();
                    shopItem7NUD.Value = br.ReadByte();
                    shopType7NUD.Value = br.ReadByte();
                    shopItem8NUD.Value = br.ReadByte();
                    shopType8NUD.Value = br.ReadByte();
                    shopItem9NUD.Value = br.ReadByte();
                    shopType9NUD.Value = br.ReadByte();
                    shopItem10NUD.Value = br.ReadByte();
                    shopType10NUD.Value = br.ReadByte();
                    shopItem11NUD.Value = br.ReadByte();
                    shopType11NUD.Value = br.ReadByte();
                    shopItem12NUD.Value = br.ReadByte();
                    shopType12NUD.Value = br.ReadByte();
                    shopItem13NUD.Value = br.ReadByte();
                    shopType13NUD.Value = br.ReadByte();
                    shopItem14NUD.Value = br.ReadByte();
                    shopType14NUD.Value = br.ReadByte();
                    shopItem15NUD.Value = br.ReadByte();
                    shopType15NUD.Value = br.ReadByte();

                    //display shop's stuffOffered isoAddr position
                    isoAddrShopTxtBox.Text = ctr.ToString("X8");
                    MessageBox.Show("Found a match so you can now edit what's for sale in your shop.\n\nDon't forget to click the Patch button for each shop you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        // show shop info
        private void shopInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"You can edit what's for sale in any regular or Faerie Village shop (41 shops in total).

Make sure you use the corresponding 'Type' value when you add items (0 = Item, 1 = Weapon, 2 = Armor, 3 = Accessory).  You can click on one of the 4 'hex list' buttons to get the hex ID number for whatever you want to add.

Don't forget to change the 'How many items for sale' value if you add or subtract how many items are for sale.  The first time I tested the editor, I forgot to change that value, so the new items I added didn't show up. lol.

The maximum number of items for sale in a shop is normally 8, but the editor allows you to have up to 15 items in any shop.  You can add any Item, Weapon, Armor, or Accessory in any shop.  You can also add any of the 4 unused items if you'd like (Stout Mail, Pole, Draught+, and Lottery Stub).  See TCRF for details about these unused items.

You can edit the cost of Weapons and Armor in the 'Weapons/Armor' page in the editor if you'd like.  I may add editing for Item and Accessory costs in a future update.

Any name in the shop list with a question mark (?) means I'm not sure what that shop is for, but the name shown is my best guess.

Manillo shops are not included, but may add them later.", "Shop information...");
        }

        private void shopItemListBtn_Click(object sender, EventArgs e)
        {
            Form6ItemHexList form6 = Application.OpenForms.OfType<Form6ItemHexList>().FirstOrDefault();
            if (form6 != null)
            {
                form6.BringToFront();
                return;
            }

            form6 = new Form6ItemHexList();
            form6.Show();
        }

        private void shopWeaponListBtn_Click(object sender, EventArgs e)
        {
            Form2WeaponHexList form2 = Application.OpenForms.OfType<Form2WeaponHexList>().FirstOrDefault();
            if (form2 != null)
            {
                form2.BringToFront();
                return;
            }

            form2 = new Form2WeaponHexList();
            form2.Show();
        }

        private void shopArmorListBtn_Click(object sender, EventArgs e)
        {
            Form3ArmorHexList form3 = Application.OpenForms.OfType<Form3ArmorHexList>().FirstOrDefault();
            if (form3 != null)
            {
                form3.BringToFront();
                return;
            }

            form3 = new Form3ArmorHexList();
            form3.Show();
        }

        private void shopAccListBtn_Click(object sender, EventArgs e)
        {
            Form4AccessoryHexList form4 = Application.OpenForms.OfType<Form4AccessoryHexList>().FirstOrDefault();
            if (form4 != null)
            {
                form4.BringToFront();
                return;
            }

            form4 = new Form4AccessoryHexList();
            form4.Show();
        }
        #endregion

        // Breath of Fire 4 Spells Menu
        #region Spells Menu
        private void searchCharSpellsBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            isoAddrSpellsTxtBox.Text = "";
            //start searching for the pattern
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                int ctr = 0;
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                byte[] bytes = File.ReadAllBytes(ofd.FileName);
                Cursor.Current = Cursors.Default; // show default arrow when done
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                    // This single search finds one table, and no name or order number is used
                    // here.
                    ctr = PatternAt(bytes, spellsLearnedPattern, ctr);
                    Cursor.Current = Cursors.Default; // show default arrow when done
                    if (ctr < 0) //means no match found
                    {
                        MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        isoAddrSpellsTxtBox.Text = "";
                        break;
                    }

                    //go to current position of current found spell
                    br.BaseStream.Position = (ctr + spellsLearned1);
                    spellLearned1NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned2);
                    spellLearned2NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned3);
                    spellLearned3NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned4);
                    spellLearned4NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned5);
                    spellLearned5NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned6);
                    spellLearned6NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned7);
                    spellLearned7NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned8);
                    spellLearned8NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned9);
                    spellLearned9NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned10);
                    spellLearned10NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned11);
                    spellLearned11NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned12);
                    spellLearned12NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned13);
                    spellLearned13NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned14);
                    spellLearned14NUD.Value = br.ReadByte();
                    br.BaseStream.Position = (ctr + spellsLearned15);
                    spellLearned15NUD.Value = br.ReadByte();

                    //display spells learned isoAddr position
                    isoAddrSpellsTxtBox.Text = (ctr + spellsLearned1).ToString("X8");
                    MessageBox.Show("Found a match so you can now edit your character's spells.\n\nDon't forget to click the Patch button for each character you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion
    }
}
