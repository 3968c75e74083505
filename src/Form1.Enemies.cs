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
        private void enemy2RTB_Click(object sender, EventArgs e)
        {
            // If ROM not open, it will exit out.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Re-set everything.
            enemyMatchesNUD.Value = 0;
            // Only the names checked after a match replace this text, so every other boss keeps
            // this default, and no label from an earlier search is left behind.
            enemyLabel.Text = "Boss name";

            // The whole line under the caret is selected, and its text becomes the name to search
            // for. It needs eleven characters: eight searched name bytes, one unused, then two
            // digits, as in "Kahn.....07".
            int start = enemy2RTB.GetFirstCharIndexOfCurrentLine();
            int length = enemy2RTB.Lines[enemy2RTB.GetLineFromCharIndex(start)].Length;
            enemy2RTB.Select(start, length);
            nameEnemyTxtBox.Text = enemy2RTB.SelectedText;
            isoAddress4TxtBox.Text = "";

            // Split the boss name into individual ascii hex bytes for searching patterns.
            try
            {
                string asciiToString = nameEnemyTxtBox.Text;

                Cursor.Current = Cursors.WaitCursor;
                // Encoding.ASCII turns any non-ASCII character into '?' (63). A name shorter than
                // 11 characters makes one of the indexes below throw, which lands in the catch and
                // clears every search field.
                List<UInt64> asciiEntry = Encoding.ASCII.GetBytes(asciiToString.ToCharArray()).Select(v => Convert.ToUInt64(v)).ToList();

                // Slice into each ascii entry.
                enemySearch1NUD.Value = asciiEntry[0];
                enemySearch2NUD.Value = asciiEntry[1];
                enemySearch3NUD.Value = asciiEntry[2];
                enemySearch4NUD.Value = asciiEntry[3];
                enemySearch5NUD.Value = asciiEntry[4];
                enemySearch6NUD.Value = asciiEntry[5];
                enemySearch7NUD.Value = asciiEntry[6];
                enemySearch8NUD.Value = asciiEntry[7];
                enemySearch9NUD.Value = asciiEntry[8];
                enemySearch10NUD.Value = asciiEntry[9];
                enemySearch11NUD.Value = asciiEntry[10];
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nameEnemyTxtBox.Text = "";
                isoAddress4TxtBox.Text = "";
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
                return;
            }

            // Certain letters need to be changed to "zero" (not the ascii hex letter for zero, just zero zero).
            if (enemySearch3NUD.Value == 46) { enemySearch3NUD.Value = 0; } // This letter is a "." for Zenny boss.
            if (enemySearch4NUD.Value == 46) { enemySearch4NUD.Value = 0; } // Dittto.

            if (enemySearch5NUD.Value == 46) { enemySearch5NUD.Value = 0; } // This letter is a "." for F.Kahn
            if (enemySearch6NUD.Value == 46) { enemySearch6NUD.Value = 0; } // Dittto

            if (enemySearch7NUD.Value == 46) { enemySearch7NUD.Value = 0; } // This letter is a "." for M.Chase
            if (enemySearch8NUD.Value == 46) { enemySearch8NUD.Value = 0; } // Dittto

            // For this one name the second character is zeroed too, although the checks above
            // leave a '.' there as 46.
            if (nameEnemyTxtBox.Text == "I........22") { enemySearch2NUD.Value = 0; } // No search value for Darc.


            // Convert the ascii bytes back into hex.
            enemySearch10NUD.Value = enemySearch10NUD.Value - 48;
            enemySearch10NUD.Value = enemySearch10NUD.Value * 10;

            enemySearch11NUD.Value = enemySearch11NUD.Value - 48;

            byte bossSearch1 = (Byte)enemySearch1NUD.Value;
            byte bossSearch2 = (Byte)enemySearch2NUD.Value;
            byte bossSearch3 = (Byte)enemySearch3NUD.Value;
            byte bossSearch4 = (Byte)enemySearch4NUD.Value;
            byte bossSearch5 = (Byte)enemySearch5NUD.Value;
            byte bossSearch6 = (Byte)enemySearch6NUD.Value;
            byte bossSearch7 = (Byte)enemySearch7NUD.Value;
            byte bossSearch8 = (Byte)enemySearch8NUD.Value;
            byte bossSearch9 = (Byte)((Byte)enemySearch10NUD.Value + enemySearch11NUD.Value);

            // The ninth character of the name is loaded but never searched for. The nine bytes are
            // the first eight characters followed by the two-digit number.
            Byte[] bossSearch = { bossSearch1, bossSearch2, bossSearch3, bossSearch4, bossSearch5, bossSearch6, bossSearch7, bossSearch8, bossSearch9 };
            int found = 0;

            // Search the file for a byte pattern.
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                // The image is opened twice. The whole file is read into memory for the pattern
                // search, while br reads the stat fields from its own stream at the matched
                // offset.
                Byte[] data = File.ReadAllBytes(ofd.FileName); // This speeds up the search by not loading from disk (all_bytes)
                Cursor.Current = Cursors.WaitCursor;

                for (int i = 0; i < 1; i++) // This gets the first boss matched only.  It parses through the binary file exactly 1 time.
                {
                    Cursor.Current = Cursors.WaitCursor;
                    found = PatternAt(data, bossSearch, found); // When a pattern is found it will output the position relative to the file.
                    Cursor.Current = Cursors.Default;

                    if (found < 0) // Pattern not found so no bytes that match were found.
                    {
                        MessageBox.Show("Didn't find a match.  You can try a different enemy/boss name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameEnemyTxtBox.Text = "";
                        isoAddress4TxtBox.Text = "";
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

                        return;
                    }
                    else
                    {
                        ReadEnemyStats(br, found);

                        // Label certain bosses.
                        if (nameEnemyTxtBox.Text == "Kahn.....07") { enemyLabel.Text = "(1)"; }
                        if (nameEnemyTxtBox.Text == "Kahn.....09") { enemyLabel.Text = "(2)"; }
                        if (nameEnemyTxtBox.Text == "Kahn.....30") { enemyLabel.Text = "(3)"; }

                        if (nameEnemyTxtBox.Text == "????.....35") { enemyLabel.Text = "(1) Type: Demon"; }
                        if (nameEnemyTxtBox.Text == "????.....38") { enemyLabel.Text = "(2) Type: Machine"; }


                        // The offset is shown as eight hex digits, so 4096 becomes "00001000".
                        // This is the start of the record whose fields were read above.
                        isoAddress4TxtBox.Text = found.ToString("X8");

                        MessageBox.Show("Found a match, so you can now edit your enemy/boss stats.\n\nIMPORTANT:\n" +
                                        "Don't forget to click the 'Patch' button for each enemy/boss that you edit."
                                        , "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
        }

        /// <summary>
        /// Reads the stat fields of the enemy record that starts at found.
        /// </summary>
        private void ReadEnemyStats(BinaryReader br, int found)
        {
            // All offsets count from the first byte of the matched name, and
            // BinaryReader reads them little-endian. Money is at +16 and experience at
            // +18. Hit points are at +40 (32-bit) and AP at +44. Power, defense,
            // agility and intelligence are at +48, +50, +52 and +54. Drop 1 ID, type
            // and rate are at +56, +57 and +58, drop 2 at +60, +61 and +62, and
            // resistances start at +192. With a match at 0x1000, hit points come from
            // 0x1028.
            br.BaseStream.Position = found + 40;
            enemyStat1HPNUD.Value = br.ReadUInt32();

            br.BaseStream.Position = found + 44;
            enemyStat2APNUD.Value = br.ReadUInt16();

            br.BaseStream.Position = found + 48;
            enemyStat3PwrNUD.Value = br.ReadUInt16();

            br.BaseStream.Position = found + 50;
            enemyStat4DefNUD.Value = br.ReadUInt16();

            br.BaseStream.Position = found + 52;
            enemyStat5AglNUD.Value = br.ReadUInt16();

            br.BaseStream.Position = found + 54;
            enemyStat6IntNUD.Value = br.ReadUInt16();

            // The type byte (+57) is read before the ID (+56) so the combo box can be
            // set from it. Each read sets Position first, so this order has no effect
            // on the values. A type above 3 leaves the combo box text as it was for
            // the previous enemy.
            br.BaseStream.Position = found + 57;
            enemyStat7Drop1typeNUD.Value = br.ReadByte();

            if (enemyStat7Drop1typeNUD.Value == 0) { enemyStat7Drop1typeComboBox.Text = "Item"; }
            if (enemyStat7Drop1typeNUD.Value == 1) { enemyStat7Drop1typeComboBox.Text = "Wpn"; }
            if (enemyStat7Drop1typeNUD.Value == 2) { enemyStat7Drop1typeComboBox.Text = "Armr"; }
            if (enemyStat7Drop1typeNUD.Value == 3) { enemyStat7Drop1typeComboBox.Text = "Acc"; }

            br.BaseStream.Position = found + 56;
            enemyStat7Drop1NUD.Value = br.ReadByte();

            br.BaseStream.Position = found + 58;
            enemyStat8DropRate1NUD.Value = br.ReadByte();

            br.BaseStream.Position = found + 61;
            enemyStat9Drop2typeNUD.Value = br.ReadByte();

            if (enemyStat9Drop2typeNUD.Value == 0) { enemyStat9Drop2typeComboBox.Text = "Item"; }
            if (enemyStat9Drop2typeNUD.Value == 1) { enemyStat9Drop2typeComboBox.Text = "Wpn"; }
            if (enemyStat9Drop2typeNUD.Value == 2) { enemyStat9Drop2typeComboBox.Text = "Armr"; }
            if (enemyStat9Drop2typeNUD.Value == 3) { enemyStat9Drop2typeComboBox.Text = "Acc"; }

            br.BaseStream.Position = found + 60;
            enemyStat9Drop2NUD.Value = br.ReadByte();

            br.BaseStream.Position = found + 62;
            enemyStat10DropRate2NUD.Value = br.ReadByte();

            br.BaseStream.Position = found + 16;
            enemyStat11ZennyNUD.Value = br.ReadUInt16();

            br.BaseStream.Position = found + 18;
            enemyStat12ExpNUD.Value = br.ReadUInt16();

            // The twelve resistance bytes, +192 to +203, are read back to back without
            // repositioning, so these reads must stay in this order.
            br.BaseStream.Position = found + 192;
            enemyStat13PhysResNUD.Value = br.ReadByte();
            enemyStat14RangeResNUD.Value = br.ReadByte();
            enemyStat15MagicResNUD.Value = br.ReadByte();
            enemyStat16BreathResNUD.Value = br.ReadByte();
            enemyStat17FireResNUD.Value = br.ReadByte();
            enemyStat18WindResNUD.Value = br.ReadByte();
            enemyStat19WaterResNUD.Value = br.ReadByte();
            enemyStat20EarthResNUD.Value = br.ReadByte();
            enemyStat21HolyResNUD.Value = br.ReadByte();
            enemyStat22MindResNUD.Value = br.ReadByte();
            enemyStat23StatusResNUD.Value = br.ReadByte();
            enemyStat24DeathResNUD.Value = br.ReadByte();
        }

        private void enemyRTB_Click(object sender, EventArgs e)
        {
            // If ROM not open, it will exit out.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Re-set everything.
            enemyMatchesNUD.Value = 0;
            enemyLabel.Text = "Enemy name";

            // The line needs twelve characters: eight searched name bytes, one unused, then three
            // digits from 000 to 255, as in "Enemy....001".
            int start = enemyRTB.GetFirstCharIndexOfCurrentLine();
            int length = enemyRTB.Lines[enemyRTB.GetLineFromCharIndex(start)].Length;
            enemyRTB.Select(start, length);
            nameEnemyTxtBox.Text = enemyRTB.SelectedText;
            isoAddress4TxtBox.Text = "";

            try
            {
                List<UInt64> asciiEntry = Encoding.ASCII.GetBytes(nameEnemyTxtBox.Text.ToCharArray()).Select(v => Convert.ToUInt64(v)).ToList();
                enemySearch1NUD.Value = asciiEntry[0];
                enemySearch2NUD.Value = asciiEntry[1];
                enemySearch3NUD.Value = asciiEntry[2];
                enemySearch4NUD.Value = asciiEntry[3];
                enemySearch5NUD.Value = asciiEntry[4];
                enemySearch6NUD.Value = asciiEntry[5];
                enemySearch7NUD.Value = asciiEntry[6];
                enemySearch8NUD.Value = asciiEntry[7];
                enemySearch9NUD.Value = asciiEntry[8];
                enemySearch10NUD.Value = asciiEntry[9];
                enemySearch11NUD.Value = asciiEntry[10];
                enemySearch12NUD.Value = asciiEntry[11];
            }
            catch
            {
                MessageBox.Show("Something went wrong.  You can try a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearEnemySearch();
                return;
            }

            // A "." in the name's padding searches as zero, as in the boss search.
            if (enemySearch3NUD.Value == 46) { enemySearch3NUD.Value = 0; }
            if (enemySearch4NUD.Value == 46) { enemySearch4NUD.Value = 0; }
            if (enemySearch5NUD.Value == 46) { enemySearch5NUD.Value = 0; }
            if (enemySearch6NUD.Value == 46) { enemySearch6NUD.Value = 0; }
            if (enemySearch7NUD.Value == 46) { enemySearch7NUD.Value = 0; }
            if (enemySearch8NUD.Value == 46) { enemySearch8NUD.Value = 0; }

            // The three digits become hundreds, tens and ones, which add up to the ninth search
            // byte, the same nine bytes that Patch1_Click searches for with search #1.
            enemySearch10NUD.Value = (enemySearch10NUD.Value - 48) * 100;
            enemySearch11NUD.Value = (enemySearch11NUD.Value - 48) * 10;
            enemySearch12NUD.Value = enemySearch12NUD.Value - 48;
            Byte[] enemySearch = { (byte)enemySearch1NUD.Value, (byte)enemySearch2NUD.Value, (byte)enemySearch3NUD.Value, (byte)enemySearch4NUD.Value, (byte)enemySearch5NUD.Value, (byte)enemySearch6NUD.Value, (byte)enemySearch7NUD.Value, (byte)enemySearch8NUD.Value, (byte)((byte)enemySearch10NUD.Value + enemySearch11NUD.Value + enemySearch12NUD.Value) };

            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                int found = PatternAt(File.ReadAllBytes(ofd.FileName), enemySearch, 0);
                Cursor.Current = Cursors.Default;

                if (found < 0)
                {
                    MessageBox.Show("Didn't find a match.  You can try a different enemy/boss name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ClearEnemySearch();
                    return;
                }

                ReadEnemyStats(br, found);
                isoAddress4TxtBox.Text = found.ToString("X8");
                MessageBox.Show("Found a match, so you can now edit your enemy/boss stats.\n\nIMPORTANT:\n" +
                                "Don't forget to click the 'Patch' button for each enemy/boss that you edit."
                                , "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void enemy1RadioBtn_Click(object sender, EventArgs e)
        {
            // Show the list of the checked search and hide the other two.
            enemyRTB.Visible = true;
            enemy2RTB.Visible = false;
            enemy3RTB.Visible = false;
            enemyLabel.Text = "Enemy name";
            // The three searches share the name, the address and the search fields. Switching
            // clears them, so Patch never runs one search with another list's bytes.
            ClearEnemySearch();
        }

        private void enemy2RadioBtn_Click(object sender, EventArgs e)
        {
            // Show the list of the checked search and hide the other two.
            enemyRTB.Visible = false;
            enemy2RTB.Visible = true;
            enemy3RTB.Visible = false;
            enemyLabel.Text = "Boss name";
            // The three searches share the name, the address and the search fields. Switching
            // clears them, so Patch never runs one search with another list's bytes.
            ClearEnemySearch();
        }

        private void enemy3RadioBtn_Click(object sender, EventArgs e)
        {
            // Show the list of the checked search and hide the other two.
            enemyRTB.Visible = false;
            enemy2RTB.Visible = false;
            enemy3RTB.Visible = true;
            enemyLabel.Text = "Bad ending boss";
            // The three searches share the name, the address and the search fields. Switching
            // clears them, so Patch never runs one search with another list's bytes.
            ClearEnemySearch();
        }

        /// <summary>
        /// Clears the name, the address and the search fields that the three enemy searches share.
        /// </summary>
        private void ClearEnemySearch()
        {
            nameEnemyTxtBox.Text = "";
            isoAddress4TxtBox.Text = "";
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
        }

        private void enemy3RTB_Click(object sender, EventArgs e)
        {
            // If ROM not open, it will exit out.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Open your Breath of Fire 4 ROM first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Re-set everything.
            enemyMatchesNUD.Value = 0;
            enemyLabel.Text = "Bad ending boss";

            int start = enemy3RTB.GetFirstCharIndexOfCurrentLine();
            int length = enemy3RTB.Lines[enemy3RTB.GetLineFromCharIndex(start)].Length;
            enemy3RTB.Select(start, length);
            nameEnemyTxtBox.Text = enemy3RTB.SelectedText;

            // Wipe everything out first.
            isoAddress4TxtBox.Text = "";
            // Every search byte is cleared first because each name below sets only some of them,
            // and the rest must search as zero. A name not listed here keeps all eight bytes at
            // zero.
            enemySearch1NUD.Value = 0;
            enemySearch2NUD.Value = 0;
            enemySearch3NUD.Value = 0;
            enemySearch4NUD.Value = 0;
            enemySearch5NUD.Value = 0;
            enemySearch6NUD.Value = 0;
            enemySearch7NUD.Value = 0;
            enemySearch8NUD.Value = 0;

            // Since these are bosses in the final boss room, use different search terms (because nothing exists in the boss list).
            if (nameEnemyTxtBox.Text == "Nina")
            {
                enemySearch1NUD.Value = 116;
                enemySearch2NUD.Value = 121;
                enemySearch3NUD.Value = 44;
                enemySearch4NUD.Value = 0;
                enemySearch5NUD.Value = 3;
                enemySearch6NUD.Value = 0;
                enemySearch7NUD.Value = 0;
                enemySearch8NUD.Value = 4;
            }

            // Cray, Scias and Ursula keep bytes 1 and 2 at zero, unlike Nina. Cray and Ursula
            // differ only in the third byte, and all three set byte 8 to 4.
            if (nameEnemyTxtBox.Text == "Cray")
            {
                enemySearch3NUD.Value = 45;
                enemySearch8NUD.Value = 4;
            }

            if (nameEnemyTxtBox.Text == "Scias")
            {
                enemySearch3NUD.Value = 46;
                enemySearch5NUD.Value = 3;
                enemySearch8NUD.Value = 4;
            }

            if (nameEnemyTxtBox.Text == "Ursula")
            {
                enemySearch3NUD.Value = 47;
                enemySearch8NUD.Value = 4;
            }

            if (nameEnemyTxtBox.Text == "Ershin")
            {
                enemySearch3NUD.Value = 48;
                enemySearch4NUD.Value = 4;
                enemySearch5NUD.Value = 1;
                enemySearch8NUD.Value = 1;
            }

            byte bossSearch1 = (Byte)enemySearch1NUD.Value;
            byte bossSearch2 = (Byte)enemySearch2NUD.Value;
            byte bossSearch3 = (Byte)enemySearch3NUD.Value;
            byte bossSearch4 = (Byte)enemySearch4NUD.Value;
            byte bossSearch5 = (Byte)enemySearch5NUD.Value;
            byte bossSearch6 = (Byte)enemySearch6NUD.Value;
            byte bossSearch7 = (Byte)enemySearch7NUD.Value;
            byte bossSearch8 = (Byte)enemySearch8NUD.Value;

            // This pattern has eight bytes, one fewer than in the name search, and has no digit
            // byte.
            Byte[] bossSearch = { bossSearch1, bossSearch2, bossSearch3, bossSearch4, bossSearch5, bossSearch6, bossSearch7, bossSearch8 };
            int found = 0;

            // Search the file for a byte pattern.
            using (BinaryReader br = new BinaryReader(File.OpenRead(ofd.FileName)))
            {
                Cursor.Current = Cursors.WaitCursor;
                Byte[] data = File.ReadAllBytes(ofd.FileName); // This speeds up the search by not loading from disk (all_bytes)
                Cursor.Current = Cursors.Default;

                for (int i = 0; i < 1; i++) // This gets the first boss matched only.  It parses through the binary file exactly 1 time.
                {
                    Cursor.Current = Cursors.WaitCursor;
                    found = PatternAt(data, bossSearch, found); // When a pattern is found it will output the position relative to the file.
                    Cursor.Current = Cursors.Default;

                    if (found < 0) // Pattern not found so no bytes that match were found.
                    {
                        MessageBox.Show("Didn't find a match.  You can try a different enemy/boss name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nameEnemyTxtBox.Text = "";
                        isoAddress4TxtBox.Text = "";
                        enemySearch1NUD.Value = 0;
                        enemySearch2NUD.Value = 0;
                        enemySearch3NUD.Value = 0;
                        enemySearch4NUD.Value = 0;
                        enemySearch5NUD.Value = 0;
                        enemySearch6NUD.Value = 0;
                        enemySearch7NUD.Value = 0;
                        enemySearch8NUD.Value = 0;

                        return;
                    }
                    else
                    {
                        // The eight-byte pattern matches 6 bytes into the stat record, so the
                        // match is moved back by 6 to the record start. After that, the same
                        // offsets as the name search apply. A match at 0x2006 gives a record at
                        // 0x2000 and hit points read from 0x2028. The address shown below is this
                        // adjusted start, not the match itself.
                        found = found - 6;
                        // From here on, found is the record start, so the name search's reads apply.
                        ReadEnemyStats(br, found);

                        // Label certain bosses.
                        if (nameEnemyTxtBox.Text == "Kahn.....07") { enemyLabel.Text = "(1)"; }
                        if (nameEnemyTxtBox.Text == "Kahn.....09") { enemyLabel.Text = "(2)"; }
                        if (nameEnemyTxtBox.Text == "Kahn.....30") { enemyLabel.Text = "(3)"; }

                        if (nameEnemyTxtBox.Text == "????.....35") { enemyLabel.Text = "(1) Type: Demon"; }
                        if (nameEnemyTxtBox.Text == "????.....38") { enemyLabel.Text = "(2) Type: Machine"; }


                        isoAddress4TxtBox.Text = found.ToString("X8");

                        MessageBox.Show("Found a match, so you can now edit your enemy/boss stats.\n\nIMPORTANT:\n" +
                                        "Don't forget to click the 'Patch' button for each enemy/boss that you edit."
                                        , "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
        }

        /// <summary>
        /// This is the inverse of the mapping used when a record is loaded. Any other text leaves
        /// the stored type unchanged.
        /// </summary>
        private void enemyStat7Drop1typeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (enemyStat7Drop1typeComboBox.Text == "Item") { enemyStat7Drop1typeNUD.Value = 0; }
            if (enemyStat7Drop1typeComboBox.Text == "Wpn") { enemyStat7Drop1typeNUD.Value = 1; }
            if (enemyStat7Drop1typeComboBox.Text == "Armr") { enemyStat7Drop1typeNUD.Value = 2; }
            if (enemyStat7Drop1typeComboBox.Text == "Acc") { enemyStat7Drop1typeNUD.Value = 3; }
        }

        /// <summary>
        /// This uses the same mapping as the first drop. Any other text leaves the stored type
        /// unchanged.
        /// </summary>
        private void enemyStat9Drop2typeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (enemyStat9Drop2typeComboBox.Text == "Item") { enemyStat9Drop2typeNUD.Value = 0; }
            if (enemyStat9Drop2typeComboBox.Text == "Wpn") { enemyStat9Drop2typeNUD.Value = 1; }
            if (enemyStat9Drop2typeComboBox.Text == "Armr") { enemyStat9Drop2typeNUD.Value = 2; }
            if (enemyStat9Drop2typeComboBox.Text == "Acc") { enemyStat9Drop2typeNUD.Value = 3; }
        }
        private void itemHexListBtn_Click(object sender, EventArgs e)
        {
            // An open list window is reused instead of opening a second copy. Only forms currently
            // shown appear in Application.OpenForms, so a closed list is created again.
            Form6ItemHexList itemList = Application.OpenForms.OfType<Form6ItemHexList>().FirstOrDefault();
            if (itemList != null)
                itemList.BringToFront();
            else
            {
                itemList = new Form6ItemHexList();
                itemList.Show();
            }
        }

        private void weaponHexListBtn_Click(object sender, EventArgs e)
        {
            Form2WeaponHexList weaponList = Application.OpenForms.OfType<Form2WeaponHexList>().FirstOrDefault();
            if (weaponList != null)
                weaponList.BringToFront();
            else
            {
                weaponList = new Form2WeaponHexList();
                weaponList.Show();
            }
        }

        private void armorHexListBtn_Click(object sender, EventArgs e)
        {
            Form3ArmorHexList armorList = Application.OpenForms.OfType<Form3ArmorHexList>().FirstOrDefault();
            if (armorList != null)
                armorList.BringToFront();
            else
            {
                armorList = new Form3ArmorHexList();
                armorList.Show();
            }
        }

        private void accHexListBtn_Click(object sender, EventArgs e)
        {
            Form4AccessoryHexList accList = Application.OpenForms.OfType<Form4AccessoryHexList>().FirstOrDefault();
            if (accList != null)
                accList.BringToFront();
            else
            {
                accList = new Form4AccessoryHexList();
                accList.Show();
            }
        }

        private void enemyInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("You can edit the stats for any enemy or boss on this page.  Just click on the name of an enemy from the list, and the editor" +
                            " will search your ROM for their stats.\n\nThe ROM address will be shown when it finds a match.  You can use this address to do" +
                            " more extensive hacking with a hex editor if you'd like.\n\nDon't forget to patch your ROM after every enemy that you edit." +
                            "\n\nYou can get any enemy to drop (or steal) any item, weapon, armor, or accessory.  Just select which type you want from" +
                            " the little drop down arrows (Item, Wpn, Armr, or Acc), then select the hex ID number from one of the 4 buttons.  Make sure" +
                            " you only use hex ID numbers from the correct list.  In other words, if you want them to drop a weapon, change the type to" +
                            " 'Wpn' and click the Weapon button to get your weapon hex ID number." +
                            "\n\nCredit for the list of enemy/boss names goes to quillmarker.", "Enemy stat info...");
        }
        private void dropRateInfoBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Here are the values to use to determine how often you'll be successful when stealing from an enemy, or how often they'll drop" +
                            " an item after battle.  The higher the number, the better your chances." +
                            "\n\nSteal/Drop rates:" +
                            "\n\n0 = 0%" + 
                            "\n1 = 0.78125%" +
                            "\n2 = 1.5625%" +
                            "\n3 = 6.25%" +
                            "\n4 = 12.5%" +
                            "\n5 = 25%" +
                            "\n6 = 50%" +
                            "\n7 = 100%" +
                            "\n\nCredit for this info goes to quillmarker.", "Steal/Drop rates...");
        }

        private void weaponRadioBtn_Click(object sender, EventArgs e)
        {
            // Toggle groupboxes and weapon name textbox.
            weaponGrpBox.Enabled = true;
            armorGrpBox.Enabled = false;
            weaponRTB.Visible = true;
            armorRTB.Visible = false;
            weaponLabel.Text = "Weapon name";
            // Weapon and armor modes share the name box, the address box and the search fields.
            // Switching clears them, so nothing found in the other mode carries over.
            nameWeaponTxtBox.Text = "";
            isoAddressTxtBox.Text = "";
            weaponSearch1NUD.Value = 0;
            weaponSearch2NUD.Value = 0;
            weaponSearch3MultiplierNUD.Value = 0;
        }

        private void armorRadioBtn_Click(object sender, EventArgs e)
        {
            // Toggle groupboxes and armor name textbox.
            weaponGrpBox.Enabled = false;
            armorGrpBox.Enabled = true;
            weaponRTB.Visible = false;
            armorRTB.Visible = true;
            weaponLabel.Text = "Armor name";
            // Same clearing as for weapon mode, for the same shared fields.
            nameWeaponTxtBox.Text = "";
            isoAddressTxtBox.Text = "";
            weaponSearch1NUD.Value = 0;
            weaponSearch2NUD.Value = 0;
            weaponSearch3MultiplierNUD.Value = 0;
        }

        private void weapon3hitsNUD_ValueChanged(object sender, EventArgs e)
        {
            int value = (int)weapon3hitsNUD.Value;

            // The value is split into its two hex digits, so 43 (0x2B) gives 2 and 11.
            int digit1 = value / 16;
            int digit2 = value % 16;

            hitsDigit1NUD.Value = digit1;
            hitsDigit2NUD.Value = digit2;
        }
    }
}
