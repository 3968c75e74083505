/*
 * Handles the Manillo shop and Magic pages. A click in manilloShopsRTB or magicRTB selects the
 * whole line under the caret and turns its leading ASCII digits into a table index. It then finds
 * the first match of a byte pattern in the opened ROM with PatternAt and reads the indexed record
 * into number fields, showing the record's address in hex. The trade and stamp radio buttons
 * choose which fields a Manillo click fills, and they clear the fields both share. Both searches
 * need a ROM opened first: textBox1 must hold text, and ofd.FileName is the file that is read.
 */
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
        // Breath of Fire 4 Manillo Menus
        #region Manillo Menus
        private void manilloShopsRTB_Click(object sender, EventArgs e)
        {
            // An empty textBox1 means no ROM is open, so the handler stops before ofd.FileName is
            // read.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int selStart1;
            int selLength1;

            // Selects the whole line holding the caret, from its first character index for the
            // length that Lines gives for that line. The selected text becomes the shop name
            // below.
            selStart1 = manilloShopsRTB.GetFirstCharIndexOfCurrentLine();
            selLength1 = manilloShopsRTB.Lines[manilloShopsRTB.GetLineFromCharIndex(selStart1)].Length;
            manilloShopsRTB.Select(selStart1, selLength1);
            nameManilloShopTxtBox.Text = manilloShopsRTB.SelectedText;
            // Clears the address and the search number first, so a failed parse or search never
            // leaves the previous shop's values showing.
            isoAddrManilloTxtBox.Text = "";
            manilloSearch1NUD.Value = 0;

            // The first ASCII byte of the line is the shop's one-digit number.
            try
            {
                // Subtracting 48, the code of '0', turns the leading digit into its value: a line
                // starting with '3' gives 51 - 48 = 3. An empty line throws when [0] is read, and
                // a value outside the field's Minimum and Maximum throws from the Value setter.
                // Both land in the catch.
                manilloSearch1NUD.Value = Encoding.ASCII.GetBytes(nameManilloShopTxtBox.Text.ToCharArray())[0] - 48;
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nameManilloShopTxtBox.Text = "";
                return;
            }

            // The reader and its stream are disposed on every return inside this block. The
            // pattern search reads the whole file into memory on its own, so the reader is used
            // only for the record's bytes.
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                // The search starts at offset 0, so only the first match is used.
                int ctr = PatternAt(File.ReadAllBytes(ofd.FileName), manilloTradePattern, 0);
                Cursor.Current = Cursors.Default; // show default arrow when done
                if (ctr < 0) //means no match found
                {
                    MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    nameManilloShopTxtBox.Text = "";
                    // The address box was already cleared before the parse, so resetting the name
                    // and the number leaves the page blank.
                    manilloSearch1NUD.Value = 0;
                    return;
                }

                // The table is taken to start at the match, as the dragon ability table does, and
                // each shop's record is 64 bytes long: the eight 8-byte trades that Patch1_Click
                // writes. Shop 3 starts at match + 192. The stamps are read at the same address.
                ctr = ctr + (int)manilloSearch1NUD.Value * 64;
                br.BaseStream.Position = ctr;

                // Each trade is 8 bytes. The first two are read unsigned (0 to 255) and the other
                // six signed (-128 to 127), the ranges the info box gives. Trades 1 to 5 take the
                // record's first 40 bytes.
                if (manilloTradeRadioBtn.Checked)
                {
                    trade1_1NUD.Value = br.ReadByte();
                    trade1_2NUD.Value = br.ReadByte();
                    trade1_3NUD.Value = br.ReadSByte();
                    trade1_4NUD.Value = br.ReadSByte();
                    trade1_5NUD.Value = br.ReadSByte();
                    trade1_6NUD.Value = br.ReadSByte();
                    trade1_7NUD.Value = br.ReadSByte();
                    trade1_8NUD.Value = br.ReadSByte();
                    trade2_1NUD.Value = br.ReadByte();
                    trade2_2NUD.Value = br.ReadByte();
                    trade2_3NUD.Value = br.ReadSByte();
                    trade2_4NUD.Value = br.ReadSByte();
                    trade2_5NUD.Value = br.ReadSByte();
                    trade2_6NUD.Value = br.ReadSByte();
                    trade2_7NUD.Value = br.ReadSByte();
                    trade2_8NUD.Value = br.ReadSByte();
                    trade3_1NUD.Value = br.ReadByte();
                    trade3_2NUD.Value = br.ReadByte();
                    trade3_3NUD.Value = br.ReadSByte();
                    trade3_4NUD.Value = br.ReadSByte();
                    trade3_5NUD.Value = br.ReadSByte();
                    trade3_6NUD.Value = br.ReadSByte();
                    trade3_7NUD.Value = br.ReadSByte();
                    trade3_8NUD.Value = br.ReadSByte();
                    trade4_1NUD.Value = br.ReadByte();
                    trade4_2NUD.Value = br.ReadByte();
                    trade4_3NUD.Value = br.ReadSByte();
                    trade4_4NUD.Value = br.ReadSByte();
                    trade4_5NUD.Value = br.ReadSByte();
                    trade4_6NUD.Value = br.ReadSByte();
                    trade4_7NUD.Value = br.ReadSByte();
                    trade4_8NUD.Value = br.ReadSByte();
                    trade5_1NUD.Value = br.ReadByte();
                    trade5_2NUD.Value = br.ReadByte();
                    trade5_3NUD.Value = br.ReadSByte();
                    trade5_4NUD.Value = br.ReadSByte();
                    trade5_5NUD.Value = br.ReadSByte();
                    trade5_6NUD.Value = br.ReadSByte();
                    trade5_7NUD.Value = br.ReadSByte();
                    trade5_8NUD.Value = br.ReadSByte();

                    // Entry 5 is version 2, whose trades 6 to 8 sit 304 bytes further on.
                    if (manilloSearch1NUD.Value == 5)
                    {
                        // After trade 5 the position is the record start + 40, so trade 6 is read
                        // at the record start + 344. For shop 5 that is match + 320 + 40 + 304 =
                        // match + 664.
                        br.BaseStream.Position = br.BaseStream.Position + 304;
                    }

                    // For every other shop, trades 6 to 8 follow trade 5 directly, at the record
                    // start + 40, + 48 and + 56.
                    trade6_1NUD.Value = br.ReadByte();
                    trade6_2NUD.Value = br.ReadByte();
                    trade6_3NUD.Value = br.ReadSByte();
                    trade6_4NUD.Value = br.ReadSByte();
                    trade6_5NUD.Value = br.ReadSByte();
                    trade6_6NUD.Value = br.ReadSByte();
                    trade6_7NUD.Value = br.ReadSByte();
                    trade6_8NUD.Value = br.ReadSByte();
                    trade7_1NUD.Value = br.ReadByte();
                    trade7_2NUD.Value = br.ReadByte();
                    trade7_3NUD.Value = br.ReadSByte();
                    trade7_4NUD.Value = br.ReadSByte();
                    trade7_5NUD.Value = br.ReadSByte();
                    trade7_6NUD.Value = br.ReadSByte();
                    trade7_7NUD.Value = br.ReadSByte();
                    trade7_8NUD.Value = br.ReadSByte();
                    trade8_1NUD.Value = br.ReadByte();
                    trade8_2NUD.Value = br.ReadByte();
                    trade8_3NUD.Value = br.ReadSByte();
                    trade8_4NUD.Value = br.ReadSByte();
                    trade8_5NUD.Value = br.ReadSByte();
                    trade8_6NUD.Value = br.ReadSByte();
                    trade8_7NUD.Value = br.ReadSByte();
                    trade8_8NUD.Value = br.ReadSByte();
                }

                // Each stamp's first two bytes are stored _2 before _1, as Patch1_Click writes them.
                if (manilloStampRadioBtn.Checked)
                {
                    // Stamps are 3 unsigned bytes each, so the eight stamps read 24 bytes from the
                    // record start. If neither radio button is checked, nothing is read, but the
                    // address and the success message still appear.
                    stamp1_2NUD.Value = br.ReadByte();
                    stamp1_1NUD.Value = br.ReadByte();
                    stamp1_3NUD.Value = br.ReadByte();
                    stamp2_2NUD.Value = br.ReadByte();
                    stamp2_1NUD.Value = br.ReadByte();
                    stamp2_3NUD.Value = br.ReadByte();
                    stamp3_2NUD.Value = br.ReadByte();
                    stamp3_1NUD.Value = br.ReadByte();
                    stamp3_3NUD.Value = br.ReadByte();
                    stamp4_2NUD.Value = br.ReadByte();
                    stamp4_1NUD.Value = br.ReadByte();
                    stamp4_3NUD.Value = br.ReadByte();
                    stamp5_2NUD.Value = br.ReadByte();
                    stamp5_1NUD.Value = br.ReadByte();
                    stamp5_3NUD.Value = br.ReadByte();
                    stamp6_2NUD.Value = br.ReadByte();
                    stamp6_1NUD.Value = br.ReadByte();
                    stamp6_3NUD.Value = br.ReadByte();
                    stamp7_2NUD.Value = br.ReadByte();
                    stamp7_1NUD.Value = br.ReadByte();
                    stamp7_3NUD.Value = br.ReadByte();
                    stamp8_2NUD.Value = br.ReadByte();
                    stamp8_1NUD.Value = br.ReadByte();
                    stamp8_3NUD.Value = br.ReadByte();
                }

                // The address shown is the record start, not the moved position that shop 5's
                // trades 6 to 8 use. X8 pads it to eight hex digits: shop 3 with a match at 0x1000
                // shows 000010C0.
                isoAddrManilloTxtBox.Text = ctr.ToString("X8");
                MessageBox.Show("Found a match so you can now edit your Manillo shop.\n\nDon't forget to click the Patch button for each Manillo shop you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void manilloTradeRadioBtn_Click(object sender, EventArgs e)
        {
            // Trades and stamps share the name, the address and the search field, so switching
            // clears them.
            tradeGrpBox.Enabled = true;
            stampsGrpBox.Enabled = false;
            nameManilloShopTxtBox.Text = "";
            isoAddrManilloTxtBox.Text = "";
            manilloSearch1NUD.Value = 0;
        }

        /// <summary>
        /// Mirrors the trade handler: only the stamp fields can be edited, and the shared fields
        /// are cleared for the same reason.
        /// </summary>
        private void manilloStampRadioBtn_Click(object sender, EventArgs e)
        {
            tradeGrpBox.Enabled = false;
            stampsGrpBox.Enabled = true;
            nameManilloShopTxtBox.Text = "";
            isoAddrManilloTxtBox.Text = "";
            manilloSearch1NUD.Value = 0;
        }

        private void manilloInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("You can edit what the Manillo shops trade for your fish, and their stamps.  Pick 'Trades' or 'Stamps', then click on the name of a shop, and the editor will search your ROM for it." +
                "\n\nThe first two values of each trade can be from 0 to 255, and the other six from -128 to 127." +
                "\n\nShop 5 is version 2 of its shop.  Its trades 6 to 8 are stored 304 bytes further on in the ROM, and the editor takes care of that for you." +
                "\n\nClick the 'Fish values' button for the fish values, or one of the 4 list buttons for the hex ID numbers of items, weapons, armor and accessories." +
                "\n\nDon't forget to click the 'Patch' button for each shop that you edit.", "Manillo info...");
        }

        /// <summary>
        /// Builds 30 lines, from Fish 1 = 00 to Fish 30 = 1D. Each fish number is one more than its
        /// hex value, since i runs from 0 to 29.
        /// </summary>
        private void listFishHexBtn_Click(object sender, EventArgs e)
        {
            // The fish are the ones the Fishing page's fields name, in the same order.
            string fish = string.Join("\n", Enumerable.Range(0, 30).Select(i => "Fish " + (i + 1) + " = " + i.ToString("X2")));
            MessageBox.Show("Use these values when a trade asks for a fish.\n\nList of fish values:\n\n" + fish, "Fish values...");
        }
        #endregion

        // Breath of Fire 4 Magic Menu
        #region Magic Menu
        private void magicRTB_Click(object sender, EventArgs e)
        {
            // Same guard as the Manillo search: nothing is read until textBox1 shows an opened
            // ROM.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int selStart1;
            int selLength1;

            // Selects the caret's whole line, as the Manillo search does.
            selStart1 = magicRTB.GetFirstCharIndexOfCurrentLine();
            selLength1 = magicRTB.Lines[magicRTB.GetLineFromCharIndex(selStart1)].Length;
            magicRTB.Select(selStart1, selLength1);
            // Clears every search field before the name is set, so only this click's values
            // remain.
            ClearMagicSearch();
            nameMagicTxtBox.Text = magicRTB.SelectedText;

            // The first three ASCII bytes of the line are the digits of the spell's index:
            // hundreds, tens and ones.
            try
            {
                // Reads the first three characters as digits, hundreds first: a line starting
                // "012" gives bytes 48, 49 and 50, and so fields 0, 10 and 2. A line shorter than
                // three characters throws on the index, and a value outside a field's range throws
                // from its setter. Both land in the catch.
                List<uint> search = Encoding.ASCII.GetBytes(nameMagicTxtBox.Text.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                magicSearch1NUD.Value = (search[0] - 48m) * 100;
                magicSearch2NUD.Value = (search[1] - 48m) * 10;
                magicSearch3NUD.Value = search[2] - 48m;
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearMagicSearch();
                return;
            }
            // The three place values add up to the spell index: 0 + 10 + 2 = 12.
            magicSearch4MultiplierNUD.Value = magicSearch1NUD.Value + magicSearch2NUD.Value + magicSearch3NUD.Value;

            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor; // show hour glass when search starts
                // Only the first match of magicPattern is used, as with the Manillo table.
                int ctr = PatternAt(File.ReadAllBytes(ofd.FileName), magicPattern, 0);
                Cursor.Current = Cursors.Default; // show default arrow when done
                if (ctr < 0) //means no match found
                {
                    MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // ClearMagicSearch also empties the name, so a missed search leaves nothing of
                    // this click behind.
                    ClearMagicSearch();
                    return;
                }

                // The table is taken to start at the match, and each spell's record is the two
                // bytes that Patch1_Click writes, power and then AP. Spell 2 is at match + 4.
                ctr = ctr + (int)magicSearch4MultiplierNUD.Value * 2;
                // Index 12 puts the record at match + 24.
                br.BaseStream.Position = ctr;
                // Both bytes are read unsigned, matching the 0 to 255 that the info box gives for
                // power and AP.
                magic1PowerNUD.Value = br.ReadByte();
                magic2APNUD.Value = br.ReadByte();

                // For index 12 and a match at 0x1000, this shows 00001018.
                isoAddrMagicTxtBox.Text = ctr.ToString("X8");
                MessageBox.Show("Found a match so you can now edit your spell.\n\nDon't forget to click the Patch button for each spell you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Clears the spell's name, address and search fields.
        /// </summary>
        private void ClearMagicSearch()
        {
            // Called at the start of each magic click and on each failure path, so the fields
            // never keep a previous spell's values.
            nameMagicTxtBox.Text = "";
            isoAddrMagicTxtBox.Text = "";
            magicSearch1NUD.Value = 0;
            magicSearch2NUD.Value = 0;
            magicSearch3NUD.Value = 0;
            magicSearch4MultiplierNUD.Value = 0;
        }

        private void magicInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Click on the name of a spell, and the editor will search your ROM for its power and how much AP it costs.  Both can be from 0 to 255." +
                "\n\nThe ROM address will be shown when it finds a match.  You can use this address to do more extensive hacking with a hex editor if you'd like." +
                "\n\nDon't forget to click the 'Patch' button for each spell that you edit.", "Magic info...");
        }
        #endregion
    }
}
