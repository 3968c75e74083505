/*
 * Drives the spells-learned and fishing pages of the editor form. Each character radio button
 * enables the spell slots that character uses, puts fixed values into the shared spellsLearned
 * fields and fixed levels into the level controls, then clicks the search button so that search
 * runs with those values in place. Clicking a line in the fishing-spot list turns the line's first
 * two digits into a spot index, finds fishAvailablePattern in the opened file, and reads that
 * spot's 30 availability bytes at an offset from the match. The rank radio button finds
 * fishingRankPattern instead and reads ten 16-bit rank values. Both fishing reads require an
 * opened file (textBox1 non-empty, ofd.FileName set) and show the file offset they read from as
 * eight hex digits.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

#endregion



namespace Breath_of_Fire_4_Editor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets up the spell page for Nina. Slot 1 is disabled because, as the message box says,
        /// her level 1 spell is edited on the Characters page instead.
        /// </summary>
        private void spellNinaRadioBtn_Click(object sender, EventArgs e)
        {
            spellLearned1NUD.Enabled = false;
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

            // The message is modal, so the field values and the search below only run after the
            // user dismisses it.
            MessageBox.Show("If you want to edit Nina's level 1 Sever spell, you'll need to go to the 'Characters' page in the editor and make changes to it there.  You will not be able to edit it on this page.\n\n" +
                "Will now search your ROM for a match.", "Important!",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // These values go into form-wide fields rather than locals, so whatever runs next (the
            // search clicked at the end) sees the set for the character chosen last.
            spellsLearned1 = 0x330;
            spellsLearned2 = 0x340;
            spellsLearned3 = 0x350;
            spellsLearned4 = 0x368;
            spellsLearned5 = 0x380;
            spellsLearned6 = 0x398;
            spellsLearned7 = 0x3B0;
            spellsLearned8 = 0x3C8;
            spellsLearned9 = 0x3E0;
            spellsLearned10 = 0x3F8;

            // Slot 11 is the only value here that depends on the region checkboxes. If both boxes
            // are checked, the EU assignment runs second and wins; if neither is checked,
            // spellsLearned11 keeps whatever an earlier handler left in it.
            if (regionUSAchkBox.Checked) { spellsLearned11 = 0x410; }

            if (regionEuChkBox.Checked) { spellsLearned11 = 0x540; }

            spellsLearned12 = 0x550;
            spellsLearned13 = 0x568;
            spellsLearned14 = 0x578;
            spellsLearned15 = 0x590;

            // The levels are fixed per character in this handler and are not read from the file;
            // the info text says they cannot be edited on this page.
            spellLevel1NUD.Value = 1;
            spellLevel2NUD.Value = 3;
            spellLevel3NUD.Value = 5;
            spellLevel4NUD.Value = 8;
            spellLevel5NUD.Value = 11;
            spellLevel6NUD.Value = 14;
            spellLevel7NUD.Value = 17;
            spellLevel8NUD.Value = 20;
            spellLevel9NUD.Value = 23;
            spellLevel10NUD.Value = 26;
            spellLevel11NUD.Value = 29;
            spellLevel12NUD.Value = 31;
            spellLevel13NUD.Value = 34;
            spellLevel14NUD.Value = 36;
            spellLevel15NUD.Value = 39;

            // Calling DoDefaultAction on a button's accessibility object performs a click, so the
            // search button's Click handler runs with the fields and levels set above.
            searchCharSpellsBtn.AccessibilityObject.DoDefaultAction();
        }

        /// <summary>
        /// Cray uses slots 1–9 only, and his slot 1 stays enabled because no separate
        /// Characters-page spell is announced for him, so he gets no message box.
        /// </summary>
        private void spellCrayRadioBtn_Click(object sender, EventArgs e)
        {
            spellLearned1NUD.Enabled = true;
            spellLearned2NUD.Enabled = true;
            spellLearned3NUD.Enabled = true;
            spellLearned4NUD.Enabled = true;
            spellLearned5NUD.Enabled = true;
            spellLearned6NUD.Enabled = true;
            spellLearned7NUD.Enabled = true;
            spellLearned8NUD.Enabled = true;
            spellLearned9NUD.Enabled = true;
            // Slots 10–15 are disabled here and get the placeholder values and level 0 below, so
            // they cannot be edited for this character.
            spellLearned10NUD.Enabled = false;
            spellLearned11NUD.Enabled = false;
            spellLearned12NUD.Enabled = false;
            spellLearned13NUD.Enabled = false;
            spellLearned14NUD.Enabled = false;
            spellLearned15NUD.Enabled = false;

            spellsLearned1 = 0x788;
            spellsLearned2 = 0x7A0;
            spellsLearned3 = 0x7B8;
            spellsLearned4 = 0x7D0;
            spellsLearned5 = 0x7E8;
            spellsLearned6 = 0x800;
            spellsLearned7 = 0x820;
            spellsLearned8 = 0x840;
            spellsLearned9 = 0x868;
            // Each unused slot gets the same value, one past slot 9's, so the field still holds a
            // number for every slot even when the control is disabled.
            spellsLearned10 = 0x869;
            spellsLearned11 = 0x869;
            spellsLearned12 = 0x869;
            spellsLearned13 = 0x869;
            spellsLearned14 = 0x869;
            spellsLearned15 = 0x869;

            spellLevel1NUD.Value = 2;
            spellLevel2NUD.Value = 5;
            spellLevel3NUD.Value = 8;
            spellLevel4NUD.Value = 11;
            spellLevel5NUD.Value = 14;
            spellLevel6NUD.Value = 17;
            spellLevel7NUD.Value = 21;
            spellLevel8NUD.Value = 25;
            spellLevel9NUD.Value = 30;
            // A level of 0 marks a slot this character does not use; the other characters'
            // handlers below follow the same rule for their disabled slots.
            spellLevel10NUD.Value = 0;
            spellLevel11NUD.Value = 0;
            spellLevel12NUD.Value = 0;
            spellLevel13NUD.Value = 0;
            spellLevel14NUD.Value = 0;
            spellLevel15NUD.Value = 0;

            searchCharSpellsBtn.AccessibilityObject.DoDefaultAction();
        }

        /// <summary>
        /// Scias uses slots 2–14. Slot 1 is disabled because of the Characters-page spell, and slot
        /// 15 is disabled.
        /// </summary>
        private void spellSciasRadioBtn_Click(object sender, EventArgs e)
        {
            spellLearned1NUD.Enabled = false;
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
            spellLearned15NUD.Enabled = false;

            MessageBox.Show("If you want to edit Scias' level 1 Frost spell, you'll need to go to the 'Characters' page in the editor and make changes to it there.  You will not be able to edit it on this page.\n\n" +
                "Will now search your ROM for a match.", "Important!",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            spellsLearned1 = 0xAA0;
            spellsLearned2 = 0xAA8;
            spellsLearned3 = 0xAC0;
            spellsLearned4 = 0xAD8;
            spellsLearned5 = 0xAE8;
            spellsLearned6 = 0xB00;
            spellsLearned7 = 0xB18;
            spellsLearned8 = 0xB30;
            spellsLearned9 = 0xB48;
            spellsLearned10 = 0xB60;
            spellsLearned11 = 0xB78;
            spellsLearned12 = 0xB90;
            spellsLearned13 = 0xBA8;
            spellsLearned14 = 0xBC0;
            // The unused slot 15 gets slot 14's value plus one, the same pattern Cray's and
            // Ursula's unused slots follow.
            spellsLearned15 = 0xBC1;

            spellLevel1NUD.Value = 1;
            spellLevel2NUD.Value = 2;
            spellLevel3NUD.Value = 5;
            spellLevel4NUD.Value = 8;
            spellLevel5NUD.Value = 10;
            spellLevel6NUD.Value = 13;
            spellLevel7NUD.Value = 16;
            spellLevel8NUD.Value = 19;
            spellLevel9NUD.Value = 22;
            spellLevel10NUD.Value = 25;
            spellLevel11NUD.Value = 28;
            spellLevel12NUD.Value = 31;
            spellLevel13NUD.Value = 34;
            spellLevel14NUD.Value = 37;
            // Level 0 again marks the single unused slot.
            spellLevel15NUD.Value = 0;

            searchCharSpellsBtn.AccessibilityObject.DoDefaultAction();
        }

        /// <summary>
        /// Ursula uses slots 2–12; slot 1 and slots 13–15 are disabled.
        /// </summary>
        private void spellUrsulaRadioBtn_Click(object sender, EventArgs e)
        {
            spellLearned1NUD.Enabled = false;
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
            spellLearned13NUD.Enabled = false;
            spellLearned14NUD.Enabled = false;
            spellLearned15NUD.Enabled = false;

            MessageBox.Show("If you want to edit Ursula's level 1 Flare spell, you'll need to go to the 'Characters' page in the editor and make changes to it there.  You will not be able to edit it on this page.\n\n" +
                "Will now search your ROM for a match.", "Important!",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            spellsLearned1 = 0xEF0;
            spellsLearned2 = 0xEF8;
            spellsLearned3 = 0xF10;
            spellsLearned4 = 0xF28;
            spellsLearned5 = 0xF40;
            spellsLearned6 = 0xF60;
            spellsLearned7 = 0xF90;
            spellsLearned8 = 0xFA8;
            spellsLearned9 = 0xFC0;
            spellsLearned10 = 0xFC8;
            spellsLearned11 = 0xFE0;
            spellsLearned12 = 0x1000;
            // Slots 13–15 all share 0x1001, one past slot 12, in the same way as the other
            // characters' unused slots.
            spellsLearned13 = 0x1001;
            spellsLearned14 = 0x1001;
            spellsLearned15 = 0x1001;

            spellLevel1NUD.Value = 1;
            spellLevel2NUD.Value = 2;
            spellLevel3NUD.Value = 5;
            spellLevel4NUD.Value = 8;
            spellLevel5NUD.Value = 11;
            spellLevel6NUD.Value = 15;
            spellLevel7NUD.Value = 21;
            spellLevel8NUD.Value = 24;
            spellLevel9NUD.Value = 27;
            spellLevel10NUD.Value = 28;
            spellLevel11NUD.Value = 31;
            spellLevel12NUD.Value = 35;
            // Levels for the three disabled slots are zeroed so no earlier character's levels stay
            // on screen.
            spellLevel13NUD.Value = 0;
            spellLevel14NUD.Value = 0;
            spellLevel15NUD.Value = 0;

            searchCharSpellsBtn.AccessibilityObject.DoDefaultAction();
        }

        /// <summary>
        /// Ershin uses slots 2–9. Her message box is longer because, by its own text, most of her
        /// spells also depend on story progress and not only on level.
        /// </summary>
        private void spellErshinRadioBtn_Click(object sender, EventArgs e)
        {
            spellLearned1NUD.Enabled = false;
            spellLearned2NUD.Enabled = true;
            spellLearned3NUD.Enabled = true;
            spellLearned4NUD.Enabled = true;
            spellLearned5NUD.Enabled = true;
            spellLearned6NUD.Enabled = true;
            spellLearned7NUD.Enabled = true;
            spellLearned8NUD.Enabled = true;
            spellLearned9NUD.Enabled = true;
            spellLearned10NUD.Enabled = false;
            spellLearned11NUD.Enabled = false;
            spellLearned12NUD.Enabled = false;
            spellLearned13NUD.Enabled = false;
            spellLearned14NUD.Enabled = false;
            spellLearned15NUD.Enabled = false;

            MessageBox.Show("If you want to edit Ershin's level 1 Risky Shot spell, you'll need to go to the 'Characters' page in the editor and make changes to it there.  You will not be able to edit it on this page.\n\n" +
                "Important:\n" +
                "Ershin is different than all the other characters when it comes to spells learned.  Her level 1 Risky Shot spell and her level 7 Wild Shot spell are the only two spells that are based on her level alone.  The rest of her spells are based on what level she's at, as well as if she has 'rejoined' the party (reached chapter 3) or not.\n\n" +
                "If you want to add more spells, you can do that on the 'Characters' page in the editor.  You should be able to add an additional 7 starting spells and still let her keep all of her normal spells.\n\n" +
                "Will now search your ROM for a match.", "Important!",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Unlike the other characters, most of these values are odd numbers. They are still
            // assigned in ascending order, and the unused slots 10–15 share the last one.
            spellsLearned1 = 0x1210;
            spellsLearned2 = 0x1240;
            spellsLearned3 = 0x1271;
            spellsLearned4 = 0x1281;
            spellsLearned5 = 0x12A1;
            spellsLearned6 = 0x12C1;
            spellsLearned7 = 0x12E9;
            spellsLearned8 = 0x1321;
            spellsLearned9 = 0x1371;
            spellsLearned10 = 0x1378;
            spellsLearned11 = 0x1378;
            spellsLearned12 = 0x1378;
            spellsLearned13 = 0x1378;
            spellsLearned14 = 0x1378;
            spellsLearned15 = 0x1378;

            // These fixed levels are what the page shows. The message above explains that for
            // Ershin they are not the only condition for learning a spell.
            spellLevel1NUD.Value = 1;
            spellLevel2NUD.Value = 7;
            spellLevel3NUD.Value = 13;
            spellLevel4NUD.Value = 15;
            spellLevel5NUD.Value = 19;
            spellLevel6NUD.Value = 23;
            spellLevel7NUD.Value = 28;
            spellLevel8NUD.Value = 35;
            spellLevel9NUD.Value = 45;
            spellLevel10NUD.Value = 0;
            spellLevel11NUD.Value = 0;
            spellLevel12NUD.Value = 0;
            spellLevel13NUD.Value = 0;
            spellLevel14NUD.Value = 0;
            spellLevel15NUD.Value = 0;

            // As with the others, the search runs only after every field and level for this
            // character has been set.
            searchCharSpellsBtn.AccessibilityObject.DoDefaultAction();
        }

        /// <summary>
        /// Shows help text only; it touches no fields and needs no opened file.
        /// </summary>
        private void spellsLearnedInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Ryu and Fou-Lu don't have any spells that are learned based on their level, so they're not included on this page.\n\n" +
                "You can edit spells learned by clicking on the character's name.  The editor will search your ROM for the correct data to edit.  Once it finds a match, it will display all of the hex ID numbers for the spells, as well as what level they are learned.  You can click on the 'See list of Spell hex values' button to find the correct hex number to use for the spells you want.\n\n" +
                "You can not edit what level the spells are learned on this page, although if you know your way around a hex editor, you can use the ROM address that the editor gives you to edit that yourself.  Each character has 99 levels of data with 8 bytes for each level.  Example: If you want to have a character learn a spell at level 9 instead of level 10, just subtract 8 from the ROM address and put the spell hex number there instead.  Keep in mind that the ROM address that the editor gives you is only for the very first spell.\n\n" +
                "Don't forget to click the 'Patch' button for each character that you edit.\n\n" +
                "Thanks to navarchos for info on the spells learned.", "Spells learned info...");
        }

        /// <summary>
        /// Keeps a single hex-list window. An open Form5MagicHexList found in Application.OpenForms
        /// is reused, and a new one is created only when none is open.
        /// </summary>
        private void spellsLearnedListBtn_Click(object sender, EventArgs e)
        {
            // See if modeless form already exists.
            // If so, activate and return.
            Form5MagicHexList spellListForm = Application.OpenForms.OfType<Form5MagicHexList>().FirstOrDefault();

            // A form that has been closed drops out of Application.OpenForms, so a closed window
            // leads to the else branch and a new form is created.
            if (spellListForm != null)
            {
                spellListForm.BringToFront();
            }
            else    // Otherwise, create it.
            {
                spellListForm = new Form5MagicHexList();
                // Show (not ShowDialog) leaves the window modeless, so the user can keep editing
                // while it stays open.
                spellListForm.Show();
            }
        }

        /// <summary>
        /// Loads the fish-availability record for the clicked line of the fishing-spot list. The
        /// line's first two characters must be decimal digits giving the spot index, because the
        /// record offset is computed from them.
        /// </summary>
        private void fishingSpotRTB_Click(object sender, EventArgs e)
        {
            // textBox1 being empty is taken to mean no file is open, and ofd.FileName is read
            // further down.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Gets the first character of the current line 
            int lineStart = fishingSpotRTB.GetFirstCharIndexOfCurrentLine();

            // Gets the number of characters on the current line
            int lineLength = fishingSpotRTB.Lines[fishingSpotRTB.GetLineFromCharIndex(lineStart)].Length;

            // Selects the whole line
            fishingSpotRTB.Select(lineStart, lineLength);

            // Return selected text
            nameFishTxtBox.Text = fishingSpotRTB.SelectedText;

            // The old address, total and search numbers are cleared before the parse, so a failure
            // below never leaves values from a previous spot on screen.
            isoAddrFishingTxtBox.Text = "";
            totalFishNUD.Value = 0;

            fishSearch1NUD.Value = 0;
            fishSearch2NUD.Value = 0;
            fishSearch3MultiplierNUD.Value = 0;

            // The spot's group box is enabled before the read, so its controls are already enabled
            // when the values arrive.
            FishingSpotGrpBox.Enabled = true;

            try
            {
                string fishingName = nameFishTxtBox.Text;
                Cursor.Current = Cursors.WaitCursor;
                // The name's ASCII codes become a list of numbers; only the first two are used. A
                // line shorter than two characters makes the indexing throw, which the catch
                // handles.
                List<UInt32> numbers = Encoding.ASCII.GetBytes(fishingName.ToCharArray()).Select(v => Convert.ToUInt32(v)).ToList();
                // Assigning a NumericUpDown value outside its Minimum–Maximum range throws, and
                // that case also ends in the catch block.
                fishSearch1NUD.Value = numbers[0];
                fishSearch2NUD.Value = numbers[1];
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                // On any failure the fields are reset and the handler returns before the file is
                // opened.
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nameFishTxtBox.Text = "";
                isoAddrFishingTxtBox.Text = "";
                totalFishNUD.Value = 0;
                fishSearch1NUD.Value = 0;
                fishSearch2NUD.Value = 0;
                fishSearch3MultiplierNUD.Value = 0;
                return;
            }

            // Subtracting 48, the code of the character '0', turns each digit character into its
            // value; the first digit is then scaled by ten. For example, "07" gives 48 and 55,
            // then 0*10 + 7 = 7.
            fishSearch1NUD.Value -= 48;
            fishSearch1NUD.Value *= 10;
            fishSearch2NUD.Value -= 48;
            // The resulting two-digit number is the spot index: a value from 0 to 99 when both
            // characters are digits.
            fishSearch3MultiplierNUD.Value = fishSearch1NUD.Value + fishSearch2NUD.Value;

            // The BinaryReader stream does the positioned reads, while the byte array below is
            // only used for the pattern search; the using block closes the stream on every path,
            // including the early return.
            using (var reader = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                // The whole file is loaded into memory so PatternAt can search it; the cursor is a
                // wait cursor while that happens.
                byte[] fileBytes = File.ReadAllBytes(ofd.FileName);
                Cursor.Current = Cursors.Default;
                int address = 0;
                // With i < 1 the loop body runs exactly once.
                for (int i = 0; i < 1; i++)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The search starts at offset 0. A negative result is treated as "no match",
                    // which the check below relies on.
                    address = PatternAt(fileBytes, fishAvailablePattern, address);
                    Cursor.Current = Cursors.Default;

                    // Without a match there is no offset to read from, so the fields are reset and
                    // the handler returns before any read.
                    if (address < 0)
                    {
                        MessageBox.Show("Something went wrong and didn't find a match.  You can try a different name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameFishTxtBox.Text = "";
                        isoAddrFishingTxtBox.Text = "";
                        totalFishNUD.Value = 0;
                        fishSearch1NUD.Value = 0;
                        fishSearch2NUD.Value = 0;
                        fishSearch3MultiplierNUD.Value = 0;
                        return;
                    }

                    // Number of bytes to offset from the pattern in the ROM
                    int multiplier = (int)fishSearch3MultiplierNUD.Value * 30;

                    // The table starts 22 bytes before the match, and the spot's record lies index
                    // times 30 bytes past that. For example, a match at 0x1000 with spot 7 gives
                    // 0x1000 − 22 = 0xFEA, plus 210 = 0x10BC.
                    reader.BaseStream.Position = address = address - 22;
                    address = address + multiplier;

                    reader.BaseStream.Position = address;
                    // Each ReadByte advances the stream by one, so these 30 reads fill the
                    // controls in order from the record's first byte; every value is 0–255.
                    fishAvailable1NUD.Value = reader.ReadByte();
                    fishAvailable2NUD.Value = reader.ReadByte();
                    fishAvailable3NUD.Value = reader.ReadByte();
                    fishAvailable4NUD.Value = reader.ReadByte();
                    fishAvailable5NUD.Value = reader.ReadByte();
                    fishAvailable6NUD.Value = reader.ReadByte();
                    fishAvailable7NUD.Value = reader.ReadByte();
                    fishAvailable8NUD.Value = reader.ReadByte();
                    fishAvailable9NUD.Value = reader.ReadByte();
                    fishAvailable10NUD.Value = reader.ReadByte();
                    fishAvailable11NUD.Value = reader.ReadByte();
                    fishAvailable12NUD.Value = reader.ReadByte();
                    fishAvailable13NUD.Value = reader.ReadByte();
                    fishAvailable14NUD.Value = reader.ReadByte();
                    fishAvailable15NUD.Value = reader.ReadByte();
                    fishAvailable16NUD.Value = reader.ReadByte();
                    fishAvailable17NUD.Value = reader.ReadByte();
                    fishAvailable18NUD.Value = reader.ReadByte();
                    fishAvailable19NUD.Value = reader.ReadByte();
                    fishAvailable20NUD.Value = reader.ReadByte();
                    fishAvailable21NUD.Value = reader.ReadByte();
                    fishAvailable22NUD.Value = reader.ReadByte();
                    fishAvailable23NUD.Value = reader.ReadByte();
                    fishAvailable24NUD.Value = reader.ReadByte();
                    fishAvailable25NUD.Value = reader.ReadByte();
                    fishAvailable26NUD.Value = reader.ReadByte();
                    fishAvailable27NUD.Value = reader.ReadByte();
                    fishAvailable28NUD.Value = reader.ReadByte();
                    fishAvailable29NUD.Value = reader.ReadByte();
                    fishAvailable30NUD.Value = reader.ReadByte();
                    // The offset shown is the start of the spot's record, not the pattern match.
                    isoAddrFishingTxtBox.Text = address.ToString("X8");

                    MessageBox.Show("Found a match so you can now edit what kind of fish you can catch in your fishing spot.\n\n" +
                        "Don't forget to click the Patch button for each fishing spot you edit.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Returns the fishing page to spot-selection mode: the address and total are cleared, only
        /// the spot-name list is enabled, and the spot and rank groups are disabled.
        /// </summary>
        private void fishAvailableRadioBtn_Click(object sender, EventArgs e)
        {
            // Click can fire without changing the state, so the handler acts only when the button
            // actually ends up checked.
            if (fishAvailableRadioBtn.Checked)
            {
                isoAddrFishingTxtBox.Text = "";
                totalFishNUD.Value = 0;
                FishingSpotNamesGrpBox.Enabled = true;
                FishingSpotGrpBox.Enabled = false;
                fishingRankGrpBox.Enabled = false;
            }
        }

        /// <summary>
        /// Switches to rank editing and loads the ten rank values from the file, which requires a
        /// file to be open.
        /// </summary>
        private void fishRankRadioBtn_Click(object sender, EventArgs e)
        {
            if (fishRankRadioBtn.Checked)
            {
                // On the no-file path the group boxes are left as they were and the availability
                // button is checked again, so the pair of radio buttons doesn't stay in rank mode.
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fishAvailableRadioBtn.Checked = true;
                    return;
                }

                // The spot-name and spot groups are disabled before the file is read, so only the
                // rank controls can be edited.
                isoAddrFishingTxtBox.Text = "";
                FishingSpotNamesGrpBox.Enabled = false;
                FishingSpotGrpBox.Enabled = false;
                fishingRankGrpBox.Enabled = true;

                // As in the spot handler, the stream does the reads and the byte array is used
                // only for the search; the single-pass loop runs once.
                using (var reader = new BinaryReader(File.OpenRead(ofd.FileName)))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    byte[] fileBytes = File.ReadAllBytes(ofd.FileName);
                    Cursor.Current = Cursors.Default;
                    int address = 0;
                    for (int i = 0; i < 1; i++)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The search runs from offset 0 of the whole file, using the rank pattern
                        // instead of the availability pattern.
                        address = PatternAt(fileBytes, fishingRankPattern, address);
                        Cursor.Current = Cursors.Default;

                        // When there is no match, the handler checks the availability button again
                        // and returns before reading anything.
                        if (address < 0)
                        {
                            MessageBox.Show("Something went wrong and didn't find a match.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            isoAddrFishingTxtBox.Text = "";
                            fishAvailableRadioBtn.Checked = true;
                            return;
                        }

                        // The rank table starts 24 bytes before the match. Ten 16-bit values take
                        // 20 bytes, so the reads end 4 bytes before the pattern.
                        reader.BaseStream.Position = address = address - 24;

                        // BinaryReader reads UInt16 little-endian, so each rank is two bytes with
                        // the low byte first; values range from 0 to 65535.
                        fishRank1NUD.Value = reader.ReadUInt16();
                        fishRank2NUD.Value = reader.ReadUInt16();
                        fishRank3NUD.Value = reader.ReadUInt16();
                        fishRank4NUD.Value = reader.ReadUInt16();
                        fishRank5NUD.Value = reader.ReadUInt16();
                        fishRank6NUD.Value = reader.ReadUInt16();
                        fishRank7NUD.Value = reader.ReadUInt16();
                        fishRank8NUD.Value = reader.ReadUInt16();
                        fishRank9NUD.Value = reader.ReadUInt16();
                        fishRank10NUD.Value = reader.ReadUInt16();
                        // The offset shown is the start of the rank table, 24 bytes before the
                        // match.
                        isoAddrFishingTxtBox.Text = address.ToString("X8");

                        MessageBox.Show("Found a match so you can now edit the fishing rank values.\n\n" +
                        "Don't forget to click the Patch button when you're done making rank changes.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the total as the sum of all 30 availability controls rather than adjusting it
        /// by one change, so it stays correct whichever control changed. With each byte at most
        /// 255, the sum is at most 30 × 255 = 7650.
        /// </summary>
        private void fishAvailable1NUD_ValueChanged(object sender, EventArgs e)
        {
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value +
                fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value +
                fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value +
                fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value +
                fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value +
                fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Same full 30-value sum as the handler above, so every handler gives the same total
        /// whichever control raised it.
        /// </summary>
        private void fishAvailable2NUD_ValueChanged(object sender, EventArgs e)
        {
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value +
                fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value +
                fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value +
                fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value +
                fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value +
                fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Identical sum again; because it is recomputed in full, the order in which the 30 reads
        /// fire these events does not matter.
        /// </summary>
        private void fishAvailable3NUD_ValueChanged(object sender, EventArgs e)
        {
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value +
                fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value +
                fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value +
                fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value +
                fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value +
                fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Full recomputation as above; while the 30 controls are being filled, the total passes
        /// through partial sums and is complete after the last value is set.
        /// </summary>
        private void fishAvailable4NUD_ValueChanged(object sender, EventArgs e)
        {
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value +
                fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value +
                fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value +
                fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value +
                fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value +
                fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }

        /// <summary>
        /// Same 30-value sum as the handlers above, so it produces the same total as they do.
        /// </summary>
        private void fishAvailable5NUD_ValueChanged(object sender, EventArgs e)
        {
            totalFishNUD.Value = fishAvailable1NUD.Value + fishAvailable2NUD.Value + fishAvailable3NUD.Value + fishAvailable4NUD.Value +
                fishAvailable5NUD.Value + fishAvailable6NUD.Value + fishAvailable7NUD.Value + fishAvailable8NUD.Value + fishAvailable9NUD.Value + fishAvailable10NUD.Value +
                fishAvailable11NUD.Value + fishAvailable12NUD.Value + fishAvailable13NUD.Value + fishAvailable14NUD.Value + fishAvailable15NUD.Value + fishAvailable16NUD.Value +
                fishAvailable17NUD.Value + fishAvailable18NUD.Value + fishAvailable19NUD.Value + fishAvailable20NUD.Value + fishAvailable21NUD.Value + fishAvailable22NUD.Value +
                fishAvailable23NUD.Value + fishAvailable24NUD.Value + fishAvailable25NUD.Value + fishAvailable26NUD.Value + fishAvailable27NUD.Value + fishAvailable28NUD.Value +
                fishAvailable29NUD.Value + fishAvailable30NUD.Value;
        }
    }
}
