/*
 * Writes the editor's form values into a ROM file when Patch is clicked. After checking that a ROM
 * is open and confirming the choice with the user, it either patches the opened file in place or
 * first copies it to a new name picked in a save dialog, and stores the target path in the shared
 * file field. It reads the whole source ROM into memory once, then opens the target with a single
 * BinaryWriter and runs a fixed series of sections, each enabled only when its address text box is
 * non-empty. Some sections write at a hex offset taken straight from a text box. Others locate
 * records by calling PatternAt repeatedly on the in-memory bytes and writing at offsets from each
 * match. When a copy was made, the form then switches its open-file state to the copy and clears
 * the copy checkbox.
 */
namespace Breath_of_Fire_4_Editor
{
    using System;
    using System.Windows.Forms;
    using System.IO;

    public partial class Form1 : Form
    {

        /// <summary>
        /// Control passes through three gates before any byte is written: a ROM must be open, the
        /// user must confirm the in-place or copy choice, and on the copy path the save dialog must
        /// return OK with a name different from the source. Each gate that fails shows a message
        /// and returns with no file changed. Exceptions are not caught here, so a bad hex offset or
        /// an out-of-range cast stops the remaining sections, while bytes written by earlier
        /// sections stay in the file once the writer is disposed.
        /// </summary>
        private void Patch1_Click(object sender, EventArgs e)
        {
            //Set default file name for patched file save
            sfd.FileName = Path.GetFileName(ofd.FileName);

            //Check that the user has opened a file before trying to save
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                // The check runs after the default save name has been set, so sfd.FileName changes
                // even when this returns early; nothing else is touched.
                MessageBox.Show("Open your Breath of Fire 4 ROM file first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Check if they are wanting to save changes to the same ROM file they have open
            if (copyChkBox.Checked == false)
            {
                // With the checkbox cleared, the target is the opened ROM itself, so the user must
                // confirm; only Cancel stops the process here, and OK falls through to set the
                // target.
                if (MessageBox.Show("You have selected to not create a new ROM before patching.  " +
                    "This will simply patch your changes into the ROM you have opened in the editor, and will not create a new ROM." +
                    "\n\nClick 'OK' if you want to proceed with patching without making a new ROM." +
                    "\n\nClick 'Cancel' if you want to cancel the patching process so you can go back and check the 'Create new ROM when patching' box.", "Continue patching?...", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    // Cancel returns before any file is copied or opened for writing.
                    MessageBox.Show("You have canceled the patching process.", "Patching canceled...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // The shared file field is the path File.OpenWrite opens below. On this path
                    // it is also the path fileBytes is read from, before the writer opens it, so
                    // every search sees the file as it was before this click.
                    file = ofd.FileName;
                }
            }

            //Check if they want to make a copy of the ROM with their patched changes
            if (copyChkBox.Checked == true)
            {
                // When the box is checked the work is done on a copy: the user confirms, picks a
                // name, and the source is copied before any patching, so the opened ROM is never
                // opened for writing on this path.
                if (MessageBox.Show("You have selected to create a new ROM when patching." +
                        "\n\nThe program will automatically add 'Patched' to the end of your new file name to make it easy to tell which ROM was patched, but you can change the name to whatever you want, as long as it's not the same as the original file name.  This will keep your original ROM safe." +
                        "\n\nClick 'OK' if you want to proceed." +
                        "\n\nClick 'Cancel' if you want to cancel the file copy process so you can go back and uncheck the 'Create new ROM when patching' box."
                        , "Continue patching?...", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    MessageBox.Show("You have canceled the patching process.", "Patching canceled...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    //Set default file name
                    sfd.FileName = Path.GetFileName(ofd.FileName);

                    //Get the file extension
                    string filename = Path.GetFileNameWithoutExtension(sfd.FileName);
                    // Example: an opened ROM named game.bin splits into game and .bin, and the
                    // dialog is preset to game Patched.bin.
                    string extension = Path.GetExtension(sfd.FileName);

                    //Append "Patched" to the end of the filename
                    sfd.FileName = filename + " Patched" + extension;

                    //Get the file save path
                    if (sfd.ShowDialog() != DialogResult.OK || sfd.FileName == ofd.FileName)
                    {
                        // Reached when the dialog is not confirmed with OK, or when the chosen
                        // full path equals the source path as an exact string; both cases return
                        // before the copy, so no file is created or changed.
                        MessageBox.Show("The copy/patch process has been canceled because you clicked cancel, or because you tried to " +
                            "use the same file name." +
                            "\n\nYou can't use the original file name (you must make a new file name).  This keeps your original ROM safe." +
                            "\n\nRemember that the file you are re-naming will be the file that gets patched.  The program will " +
                            "automatically add 'Patched' to the end of your file name to make it easy to tell which file was patched, " +
                            "although you can change the name to anything you like." +
                            "\n\nMake sure to use the same file extension (eg: sfc)." +
                            "\n\nSince this process was canceled, you'll need to click the 'Patch' button again if you want to patch your ROM."
                            , "Copy/Patch process canceled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    //Change the cursor to "wait"
                    Cursor.Current = Cursors.WaitCursor;

                    //Copy the file
                    File.Copy(ofd.FileName, sfd.FileName, true);

                    //Change the cursor back to default
                    Cursor.Current = Cursors.Default;

                    //Set the text boxes to the name of the new copy of the file
                    patchedROMTxtBox.Text = sfd.FileName;
                    // From here on, writes go to the copy while fileBytes is read from
                    // ofd.FileName, which still names the source; both hold the same bytes right
                    // after File.Copy, which overwrites any existing file at the chosen path.
                    // patchedROMTxtBox keeps the new path so the final step can switch the form to
                    // it.
                    file = sfd.FileName;
                }
            }

            //Change the cursor to "wait"
            Cursor.Current = Cursors.WaitCursor;

            //Read file data
            byte[] fileBytes = File.ReadAllBytes(ofd.FileName);

            //PATCHING
            //Open file for writing
            using (BinaryWriter writer = new BinaryWriter(File.OpenWrite(file)))
            {
                //Character Stats
                ////////////////////////////////
                if (isoAddress3TxtBox.Text != "")
                {
                    // All sections below share one writer opened with File.OpenWrite, which opens
                    // the existing file without truncating it, so every byte not explicitly
                    // written keeps its current value. The sections run in this fixed order, and
                    // each is skipped when its text box is empty.
                    uint address;
                    // The text box holds a hexadecimal file offset; for example 1A2B parses to
                    // 6699. Text that is not valid hex throws FormatException, and since this is
                    // the first section, nothing has been written yet in that case.
                    address = Convert.ToUInt32(isoAddress3TxtBox.Text, 16);

                    // Each field is written by setting Position and then calling Write, which
                    // advances Position by the size of the value; the runs of writes further down
                    // with no Position between them rely on that advance.
                    writer.BaseStream.Position = address + 12;
                    // A uint takes 4 little-endian bytes, here offsets 12 to 15. Casting a
                    // decimal to an integer type drops any fraction and throws OverflowException
                    // if the value does not fit. That holds for every cast from a control's Value
                    // in this method.
                    writer.Write((uint)charStat1ExpNUD.Value);

                    // HP, AP, CP, Power, Defense, Agility and Intelligence are each written twice:
                    // into a first copy at offsets 56 to 73 and into a second copy 36 bytes later
                    // at 92 to 109. HP, for example, goes to 56 and 92, and both copies get the
                    // same control value.
                    writer.BaseStream.Position = address + 56;
                    // A ushort holds 0 to 65535 and is written as two little-endian bytes, here
                    // offsets 56 and 57.
                    writer.Write((ushort)charStat3HPNUD.Value);

                    // Second copy of HP: 56 + 36 = 92.
                    writer.BaseStream.Position = address + 92;
                    writer.Write((ushort)charStat3HPNUD.Value);

                    writer.BaseStream.Position = address + 60;
                    writer.Write((ushort)charStat4APNUD.Value);

                    writer.BaseStream.Position = address + 96;
                    writer.Write((ushort)charStat4APNUD.Value);

                    // CP is a single byte at 64 and at 100, so offsets 65 and 101 keep their old
                    // values and Power begins at the even offset 66.
                    writer.BaseStream.Position = address + 64;
                    writer.Write((byte)charStat2CPNUD.Value);

                    writer.BaseStream.Position = address + 100;
                    writer.Write((byte)charStat2CPNUD.Value);

                    writer.BaseStream.Position = address + 66;
                    writer.Write((ushort)charStat5PwrNUD.Value);

                    writer.BaseStream.Position = address + 102;
                    writer.Write((ushort)charStat5PwrNUD.Value);

                    writer.BaseStream.Position = address + 68;
                    writer.Write((ushort)charStat6DefNUD.Value);

                    writer.BaseStream.Position = address + 104;
                    writer.Write((ushort)charStat6DefNUD.Value);

                    writer.BaseStream.Position = address + 70;
                    writer.Write((ushort)charStat7AglNUD.Value);

                    writer.BaseStream.Position = address + 106;
                    writer.Write((ushort)charStat7AglNUD.Value);

                    // Intelligence occupies 72 and 73, ending right before the resistance run at
                    // 74.
                    writer.BaseStream.Position = address + 72;
                    writer.Write((ushort)charStat8IntNUD.Value);

                    writer.BaseStream.Position = address + 108;
                    writer.Write((ushort)charStat8IntNUD.Value);

                    //////

                    writer.BaseStream.Position = address + 74;
                    // No Position is set between these 18 one-byte writes, so they fill offsets 74
                    // through 91 in order, from the physical resistance control to the accuracy
                    // control; reordering the lines would reorder the bytes.
                    writer.Write((byte)charStat9PhysResNUD.Value);
                    writer.Write((byte)charStat10RangeResNUD.Value);
                    writer.Write((byte)charStat11MagicResNUD.Value);
                    writer.Write((byte)charStat12BreathResNUD.Value);
                    writer.Write((byte)charStat13FireResNUD.Value);
                    writer.Write((byte)charStat14WindResNUD.Value);
                    writer.Write((byte)charStat15WaterResNUD.Value);
                    writer.Write((byte)charStat16EarthResNUD.Value);
                    writer.Write((byte)charStat17HolyResNUD.Value);
                    writer.Write((byte)charStat18MindResNUD.Value);
                    writer.Write((byte)charStat19StatusResNUD.Value);
                    writer.Write((byte)charStat20DeathResNUD.Value);
                    writer.Write((byte)charStat21LearnNUD.Value);
                    writer.Write((byte)charStat22CounterNUD.Value);
                    writer.Write((byte)charStat23CriticalNUD.Value);
                    writer.Write((byte)charStat24DodgeNUD.Value);
                    writer.Write((byte)charStat25AlertNUD.Value);
                    writer.Write((byte)charStat26AccuracyNUD.Value);

                    //////

                    writer.BaseStream.Position = address + 90 + 20;
                    // The second run starts at 90 + 20 = 110, which is 74 + 36, matching the
                    // 36-byte spacing of the duplicated stats above; it covers 110 through 127 and
                    // ends just before the equipment bytes at 128.
                    writer.Write((byte)charStat9PhysResNUD.Value);
                    writer.Write((byte)charStat10RangeResNUD.Value);
                    writer.Write((byte)charStat11MagicResNUD.Value);
                    writer.Write((byte)charStat12BreathResNUD.Value);
                    writer.Write((byte)charStat13FireResNUD.Value);
                    writer.Write((byte)charStat14WindResNUD.Value);
                    writer.Write((byte)charStat15WaterResNUD.Value);
                    writer.Write((byte)charStat16EarthResNUD.Value);
                    writer.Write((byte)charStat17HolyResNUD.Value);
                    writer.Write((byte)charStat18MindResNUD.Value);
                    writer.Write((byte)charStat19StatusResNUD.Value);
                    writer.Write((byte)charStat20DeathResNUD.Value);
                    writer.Write((byte)charStat21LearnNUD.Value);
                    writer.Write((byte)charStat22CounterNUD.Value);
                    writer.Write((byte)charStat23CriticalNUD.Value);
                    writer.Write((byte)charStat24DodgeNUD.Value);
                    writer.Write((byte)charStat25AlertNUD.Value);
                    writer.Write((byte)charStat26AccuracyNUD.Value);

                    //////

                    writer.BaseStream.Position = address + 128;
                    // Equipment bytes: weapon at 128, armor at 129 and accessory at 130; offset
                    // 131 is not written, and the master byte goes to 132.
                    writer.Write((byte)charStat27WeaponNUD.Value);

                    writer.BaseStream.Position = address + 129;
                    writer.Write((byte)charStat28ArmorNUD.Value);

                    writer.BaseStream.Position = address + 130;
                    writer.Write((byte)charStat29AccNUD.Value);

                    writer.BaseStream.Position = address + 132;
                    writer.Write((byte)charStat30MasterNUD.Value);

                    //////

                    writer.BaseStream.Position = address + 30;
                    // The eight magic controls fill offsets 30 through 37 back to back, and the
                    // four skill controls below fill 46 through 49; offsets 38 to 45 are not
                    // written.
                    writer.Write((byte)charStat31Magic1NUD.Value);
                    writer.Write((byte)charStat32Magic2NUD.Value);
                    writer.Write((byte)charStat33Magic3NUD.Value);
                    writer.Write((byte)charStat34Magic4NUD.Value);
                    writer.Write((byte)charStat35Magic5NUD.Value);
                    writer.Write((byte)charStat36Magic6NUD.Value);
                    writer.Write((byte)charStat37Magic7NUD.Value);
                    writer.Write((byte)charStat38Magic8NUD.Value);

                    writer.BaseStream.Position = address + 46;
                    writer.Write((byte)charStat39Skill1NUD.Value);
                    writer.Write((byte)charStat40Skill2NUD.Value);
                    writer.Write((byte)charStat41Skill3NUD.Value);
                    writer.Write((byte)charStat42Skill4NUD.Value);
                }


                //Enemies
                ////////////////////////////////
                if (isoAddress4TxtBox.Text != "")
                {
                    // instance only bounds the search loops at 150 passes; the number of records
                    // actually patched is kept in enemyMatchesNUD.
                    int instance; //The number of times this pattern was found and replaced (normally just one)
                    // address is the running search start in the two pattern modes and the parsed
                    // hex offset in the direct mode.
                    int address;

                    //Set counter to 0. This works for Radio Button #1, #2, or #3
                    enemyMatchesNUD.Value = 0;

                    //Set address start position to 0 for pattern search below
                    address = 0;


                    //Enemy Search #1
                    if (enemy1RadioBtn.Checked == true)
                    {
                        //Create an array and assign it all of the bytes we need to check
                        byte[] enemyStatBytes1 = { (byte)enemySearch1NUD.Value, (byte)enemySearch2NUD.Value, (byte)enemySearch3NUD.Value, (byte)enemySearch4NUD.Value, (byte)enemySearch5NUD.Value, (byte)enemySearch6NUD.Value, (byte)enemySearch7NUD.Value, (byte)enemySearch8NUD.Value, (byte)((byte)enemySearch10NUD.Value + enemySearch11NUD.Value + enemySearch12NUD.Value) };

                        // The nine-byte pattern built above is eight search controls followed by
                        // one byte holding the sum of three more; for example 100 + 20 + 5 gives
                        // 125. The sum is computed as a decimal, and a total above 255 throws
                        // OverflowException before any search runs.
                        for (instance = 0; instance < 150; instance++)
                        {
                            // PatternAt is given fileBytes, the snapshot read before the writer
                            // was opened, and the current start, and its result is used as the
                            // file offset of the match; a negative result is handled as no match.
                            // Since the snapshot is never updated, bytes this loop patches cannot
                            // change what later searches find.
                            address = PatternAt(fileBytes, enemyStatBytes1, address);

                            // A miss ends the loop. It is reported only when no record was patched
                            // in this click, so running out of further matches after one or more
                            // successes is silent.
                            if (address < 0)
                            {
                                if (enemyMatchesNUD.Value != 0)
                                {
                                    break;
                                }
                                else
                                {
                                    MessageBox.Show("Didn't find a match for your enemy stats, so they will not be patched.\n\nYou can try a different enemy of you want.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }
                            }

                            // The HP write covers 4 bytes, offsets 40 to 43, just before AP at 44.
                            writer.BaseStream.Position = address + 40;
                            writer.Write((uint)enemyStat1HPNUD.Value);

                            // Enemy record layout from the match: Zenny at 16, experience at 18,
                            // HP at 40, AP at 44, then Power, Defense, Agility and Intelligence as
                            // ushorts at 48, 50, 52 and 54; bytes 46 and 47 are not written.
                            writer.BaseStream.Position = address + 44;
                            writer.Write((ushort)enemyStat2APNUD.Value);

                            writer.BaseStream.Position = address + 48;
                            writer.Write((ushort)enemyStat3PwrNUD.Value);

                            writer.BaseStream.Position = address + 50;
                            writer.Write((ushort)enemyStat4DefNUD.Value);

                            writer.BaseStream.Position = address + 52;
                            writer.Write((ushort)enemyStat5AglNUD.Value);

                            writer.BaseStream.Position = address + 54;
                            writer.Write((ushort)enemyStat6IntNUD.Value);

                            writer.BaseStream.Position = address + 57;
                            // Each drop is a triple: item at 56, type at 57 and rate at 58 for the
                            // first, and 60, 61 and 62 for the second. Type is written before
                            // item, but each write sets its own Position, so the order of these
                            // pairs does not matter.
                            writer.Write((byte)enemyStat7Drop1typeNUD.Value);

                            writer.BaseStream.Position = address + 56;
                            writer.Write((byte)enemyStat7Drop1NUD.Value);

                            writer.BaseStream.Position = address + 58;
                            writer.Write((byte)enemyStat8DropRate1NUD.Value);

                            writer.BaseStream.Position = address + 61;
                            writer.Write((byte)enemyStat9Drop2typeNUD.Value);

                            writer.BaseStream.Position = address + 60;
                            writer.Write((byte)enemyStat9Drop2NUD.Value);

                            writer.BaseStream.Position = address + 62;
                            writer.Write((byte)enemyStat10DropRate2NUD.Value);

                            // Zenny and experience lie before HP in the record even though they
                            // are written last; a match at 5000 puts Zenny at 5016 to 5017 and
                            // experience at 5018 to 5019.
                            writer.BaseStream.Position = address + 16;
                            writer.Write((ushort)enemyStat11ZennyNUD.Value);

                            writer.BaseStream.Position = address + 18;
                            writer.Write((ushort)enemyStat12ExpNUD.Value);

                            //////

                            writer.BaseStream.Position = address + 192;
                            // The twelve resistance bytes fill offsets 192 through 203 in control
                            // order, from physical to death.
                            writer.Write((byte)enemyStat13PhysResNUD.Value);
                            writer.Write((byte)enemyStat14RangeResNUD.Value);
                            writer.Write((byte)enemyStat15MagicResNUD.Value);
                            writer.Write((byte)enemyStat16BreathResNUD.Value);
                            writer.Write((byte)enemyStat17FireResNUD.Value);
                            writer.Write((byte)enemyStat18WindResNUD.Value);
                            writer.Write((byte)enemyStat19WaterResNUD.Value);
                            writer.Write((byte)enemyStat20EarthResNUD.Value);
                            writer.Write((byte)enemyStat21HolyResNUD.Value);
                            writer.Write((byte)enemyStat22MindResNUD.Value);
                            writer.Write((byte)enemyStat23StatusResNUD.Value);
                            writer.Write((byte)enemyStat24DeathResNUD.Value);

                            // The counter shows how many records were patched in this click; it
                            // was reset to 0 before the branches.
                            enemyMatchesNUD.Value++;
                            // The next search starts just past this match: a match at 1000 with
                            // the nine-byte pattern resumes the search from 1009.
                            address += enemyStatBytes1.Length;
                        }
                    }


                    //Enemy Search #2
                    if (enemy2RadioBtn.Checked == true)
                    {
                        // Same as search #1 except that the last pattern byte is the sum of only
                        // two controls; for example 100 + 20 gives 120. The write layout below is
                        // identical.
                        byte[] enemyStatBytes2 = { (byte)enemySearch1NUD.Value, (byte)enemySearch2NUD.Value, (byte)enemySearch3NUD.Value, (byte)enemySearch4NUD.Value, (byte)enemySearch5NUD.Value, (byte)enemySearch6NUD.Value, (byte)enemySearch7NUD.Value, (byte)enemySearch8NUD.Value, (byte)((byte)enemySearch10NUD.Value + enemySearch11NUD.Value) };

                        // Up to 150 passes, with the same stop and report rules as search #1.
                        for (instance = 0; instance < 150; instance++)
                        {
                            address = PatternAt(fileBytes, enemyStatBytes2, address);

                            if (address < 0)
                            {
                                if (enemyMatchesNUD.Value != 0)
                                {
                                    break;
                                }
                                else
                                {
                                    MessageBox.Show("Didn't find a match for your enemy stats, so they will not be patched.\n\nYou can try a different enemy of you want.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }
                            }

                            // HP at 40 to 43, and every other field at the same offset as in
                            // search #1.
                            writer.BaseStream.Position = address + 40;
                            writer.Write((uint)enemyStat1HPNUD.Value);

                            writer.BaseStream.Position = address + 44;
                            writer.Write((ushort)enemyStat2APNUD.Value);

                            writer.BaseStream.Position = address + 48;
                            writer.Write((ushort)enemyStat3PwrNUD.Value);

                            writer.BaseStream.Position = address + 50;
                            writer.Write((ushort)enemyStat4DefNUD.Value);

                            writer.BaseStream.Position = address + 52;
                            writer.Write((ushort)enemyStat5AglNUD.Value);

                            writer.BaseStream.Position = address + 54;
                            writer.Write((ushort)enemyStat6IntNUD.Value);

                            writer.BaseStream.Position = address + 57;
                            writer.Write((byte)enemyStat7Drop1typeNUD.Value);

                            writer.BaseStream.Position = address + 56;
                            writer.Write((byte)enemyStat7Drop1NUD.Value);

                            writer.BaseStream.Position = address + 58;
                            writer.Write((byte)enemyStat8DropRate1NUD.Value);

                            writer.BaseStream.Position = address + 61;
                            writer.Write((byte)enemyStat9Drop2typeNUD.Value);

                            writer.BaseStream.Position = address + 60;
                            writer.Write((byte)enemyStat9Drop2NUD.Value);

                            writer.BaseStream.Position = address + 62;
                            writer.Write((byte)enemyStat10DropRate2NUD.Value);

                            writer.BaseStream.Position = address + 16;
                            writer.Write((ushort)enemyStat11ZennyNUD.Value);

                            writer.BaseStream.Position = address + 18;
                            writer.Write((ushort)enemyStat12ExpNUD.Value);

                            //////

                            writer.BaseStream.Position = address + 192;
                            // Resistances again fill 192 through 203.
                            writer.Write((byte)enemyStat13PhysResNUD.Value);
                            writer.Write((byte)enemyStat14RangeResNUD.Value);
                            writer.Write((byte)enemyStat15MagicResNUD.Value);
                            writer.Write((byte)enemyStat16BreathResNUD.Value);
                            writer.Write((byte)enemyStat17FireResNUD.Value);
                            writer.Write((byte)enemyStat18WindResNUD.Value);
                            writer.Write((byte)enemyStat19WaterResNUD.Value);
                            writer.Write((byte)enemyStat20EarthResNUD.Value);
                            writer.Write((byte)enemyStat21HolyResNUD.Value);
                            writer.Write((byte)enemyStat22MindResNUD.Value);
                            writer.Write((byte)enemyStat23StatusResNUD.Value);
                            writer.Write((byte)enemyStat24DeathResNUD.Value);

                            enemyMatchesNUD.Value++;
                            // Advances past the nine-byte match before the next pass.
                            address += enemyStatBytes2.Length;
                        }
                    }


                    //Enemy Search #3
                    if (enemy3RadioBtn.Checked == true)
                    {
                        // In this mode the text box is parsed as a hex offset and exactly one
                        // record is written there, with no search. In the two search modes the
                        // same text box only enables the section, and its content is ignored.
                        address = Convert.ToInt32(isoAddress4TxtBox.Text, 16);

                        // The offsets match the search modes, so a parsed offset of 0x2000 puts HP
                        // at 0x2028 and the resistances at 0x20C0 through 0x20CB.
                        writer.BaseStream.Position = address + 40;
                        writer.Write((uint)enemyStat1HPNUD.Value);

                        writer.BaseStream.Position = address + 44;
                        writer.Write((ushort)enemyStat2APNUD.Value);

                        writer.BaseStream.Position = address + 48;
                        writer.Write((ushort)enemyStat3PwrNUD.Value);

                        writer.BaseStream.Position = address + 50;
                        writer.Write((ushort)enemyStat4DefNUD.Value);

                        writer.BaseStream.Position = address + 52;
                        writer.Write((ushort)enemyStat5AglNUD.Value);

                        writer.BaseStream.Position = address + 54;
                        writer.Write((ushort)enemyStat6IntNUD.Value);

                        writer.BaseStream.Position = address + 57;
                        writer.Write((byte)enemyStat7Drop1typeNUD.Value);

                        writer.BaseStream.Position = address + 56;
                        writer.Write((byte)enemyStat7Drop1NUD.Value);

                        writer.BaseStream.Position = address + 58;
                        writer.Write((byte)enemyStat8DropRate1NUD.Value);

                        writer.BaseStream.Position = address + 61;
                        writer.Write((byte)enemyStat9Drop2typeNUD.Value);

                        writer.BaseStream.Position = address + 60;
                        writer.Write((byte)enemyStat9Drop2NUD.Value);

                        writer.BaseStream.Position = address + 62;
                        writer.Write((byte)enemyStat10DropRate2NUD.Value);

                        writer.BaseStream.Position = address + 16;
                        writer.Write((ushort)enemyStat11ZennyNUD.Value);

                        writer.BaseStream.Position = address + 18;
                        writer.Write((ushort)enemyStat12ExpNUD.Value);

                        //////

                        writer.BaseStream.Position = address + 192;
                        writer.Write((byte)enemyStat13PhysResNUD.Value);
                        writer.Write((byte)enemyStat14RangeResNUD.Value);
                        writer.Write((byte)enemyStat15MagicResNUD.Value);
                        writer.Write((byte)enemyStat16BreathResNUD.Value);
                        writer.Write((byte)enemyStat17FireResNUD.Value);
                        writer.Write((byte)enemyStat18WindResNUD.Value);
                        writer.Write((byte)enemyStat19WaterResNUD.Value);
                        writer.Write((byte)enemyStat20EarthResNUD.Value);
                        writer.Write((byte)enemyStat21HolyResNUD.Value);
                        writer.Write((byte)enemyStat22MindResNUD.Value);
                        writer.Write((byte)enemyStat23StatusResNUD.Value);
                        writer.Write((byte)enemyStat24DeathResNUD.Value);

                        // The counter ends at 1 because this mode writes one record.
                        enemyMatchesNUD.Value++;
                    }
                }//Enemy


                //Item/weapons
                ////////////////////////////////
                if (isoAddressTxtBox.Text != "")
                {
                    //Weapon
                    if (weaponRadioBtn.Checked == true)
                    {
                        // Packs the two hit digits into one byte as high and low nibble: digit 2
                        // and digit 3 give 2 * 16 + 3 = 35, written as 0x23. The result is also
                        // shown in a visible control before it is written.
                        weapon3hitsPatchNUD.Value = (hitsDigit1NUD.Value * 16) + hitsDigit2NUD.Value;

                        uint address;

                        // Weapon and armor share this hex text box; the checked radio button
                        // decides which layout is written.
                        address = Convert.ToUInt32(isoAddressTxtBox.Text, 16);

                        // Weapon record from the parsed offset: the weapon5whoNUD value at 4,
                        // weight at 6, hits at 7, power as a ushort at 8 to 9 and cost as a ushort
                        // at 12 to 13; bytes 5, 10 and 11 are not written.
                        writer.BaseStream.Position = address + 8;
                        writer.Write((ushort)weapon1powerNUD.Value);

                        writer.BaseStream.Position = address + 6;
                        writer.Write((byte)weapon2weightNUD.Value);

                        writer.BaseStream.Position = address + 7;
                        writer.Write((byte)weapon3hitsPatchNUD.Value);

                        writer.BaseStream.Position = address + 12;
                        writer.Write((ushort)weapon4costNUD.Value);

                        writer.BaseStream.Position = address + 4;
                        writer.Write((byte)weapon5whoNUD.Value);
                    }

                    //Armor
                    if (armorRadioBtn.Checked == true)
                    {
                        uint address;

                        address = Convert.ToUInt32(isoAddressTxtBox.Text, 16);

                        // Armor uses a shorter layout: the armor4whoNUD value at 4, weight at 5,
                        // defense at 6 and cost as a ushort at 10 to 11.
                        writer.BaseStream.Position = address + 6;
                        writer.Write((byte)armor1defNUD.Value);

                        writer.BaseStream.Position = address + 5;
                        writer.Write((byte)armor2weightNUD.Value);

                        writer.BaseStream.Position = address + 10;
                        writer.Write((ushort)armor3costNUD.Value);

                        writer.BaseStream.Position = address + 4;
                        writer.Write((byte)armor4whoNUD.Value);
                    }
                }//Item/weapons


                //Master Skills
                ////////////////////////////////
                if (isoAddressMasterTxtBox.Text != "")
                {
                    //Boosts
                    int address;

                    // The boosts use this hex offset directly, while the skill writes below ignore
                    // it and find their own positions by search.
                    address = Convert.ToInt32(isoAddressMasterTxtBox.Text, 16);

                    writer.BaseStream.Position = address;
                    // The six boosts are signed bytes, so each control must stay within -128 to
                    // 127; they fill the parsed offset and the five bytes after it in the order
                    // HP, AP, Power, Defense, Agility, Wisdom.
                    writer.Write((sbyte)master1HPNUD.Value);
                    writer.Write((sbyte)master2APNUD.Value);
                    writer.Write((sbyte)master3PwrNUD.Value);
                    writer.Write((sbyte)master4DefNUD.Value);
                    writer.Write((sbyte)master5AglNUD.Value);
                    writer.Write((sbyte)master6WisNUD.Value);

                    //Skills
                    address = 0;

                    // Up to 12 matches of masterSkillPattern are patched with the same four skill
                    // values.
                    for (int i = 0; i < 12; i++)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Searches the unpatched snapshot from address; the cursor shows as
                        // waiting only around this call.
                        address = PatternAt(fileBytes, masterSkillPattern, address);
                        Cursor.Current = Cursors.Default;

                        // Unlike the enemy search, any miss is reported, including one after
                        // earlier passes have already patched records.
                        if (address < 0)
                        {
                            MessageBox.Show("Something went wrong and some or all of you Master Skills won't get patched.  You can try a different Master name if you want.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }

                        // The multiplier picks one 24-byte entry after the fixed 41-byte step from
                        // the match.
                        int x = (int)masterSearch3MultiplierNUD.Value * 24;

                        //This moves us to actual skill info from the pattern search text above
                        address += 41;
                        // Example: a match at 5000 with multiplier 3 gives 5000 + 41 + 72 = 5113.
                        address += x;

                        writer.BaseStream.Position = address;
                        // The skill values go to every second byte, 5113, 5115, 5117 and 5119 in
                        // the example; the bytes between them are not written.
                        writer.Write((byte)masterSkill1NUD.Value);

                        writer.BaseStream.Position = address + 2;
                        writer.Write((byte)masterSkill2NUD.Value);

                        writer.BaseStream.Position = address + 4;
                        writer.Write((byte)masterSkill3NUD.Value);

                        writer.BaseStream.Position = address + 6;
                        writer.Write((byte)masterSkill4NUD.Value);

                        // The next search starts from the moved address plus the pattern length,
                        // that is after the written entry rather than right after the match.
                        address += masterSkillPattern.Length;
                    }
                }


                //Dragon Abilities
                ////////////////////////////////
                if (isoAddrDragonAbilityTxtBox.Text != "")
                {
                    // The ability text box only enables this section; its text is not parsed, and
                    // address starts at 0 so the first search covers the file from its start.
                    int address;

                    address = 0;

                    // Up to 164 matches of dragonPattern receive the same eight ability bytes.
                    for (int i = 0; i < 164; i++)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // As in the other search loops, PatternAt works on the snapshot, so
                        // overwriting matched bytes below does not affect later passes.
                        address = PatternAt(fileBytes, dragonPattern, address);
                        Cursor.Current = Cursors.Default;

                        if (address < 0)
                        {
                            MessageBox.Show("Something went wrong and didn't find a match for your Dragon abilities so some or all of it won't get patched.  You can try a different Dragon name if you'd like.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }

                        // Each multiplier step moves 8 bytes, one entry of eight abilities;
                        // multiplier 0 writes over the first eight bytes of the match itself.
                        int x = (int)dragonSearch3MultiplierNUD.Value * 8;

                        // Example: a match at 7000 with multiplier 4 writes to 7032 through 7039.
                        address += x;

                        writer.BaseStream.Position = address;
                        writer.Write((byte)dragonAbility1NUD.Value);
                        writer.Write((byte)dragonAbility2NUD.Value);
                        writer.Write((byte)dragonAbility3NUD.Value);
                        writer.Write((byte)dragonAbility4NUD.Value);
                        writer.Write((byte)dragonAbility5NUD.Value);
                        writer.Write((byte)dragonAbility6NUD.Value);
                        writer.Write((byte)dragonAbility7NUD.Value);
                        writer.Write((byte)dragonAbility8NUD.Value);

                        // The search resumes at the entry address plus the pattern length.
                        address += dragonPattern.Length;
                    }

                    //Growth points
                    address = Convert.ToInt32(isoAddrDragonGPTxtBox.Text, 16);

                    // The growth point offset comes from its own text box but is written only when
                    // the ability text box is filled, since it sits inside this section.
                    writer.BaseStream.Position = address;
                    // Each value is stored in thousands: 25000 / 1000 gives 25, and 2500 gives
                    // 2.5, stored as 2.
                    writer.Write((byte)(dragonEvolve1NUD.Value / 1000));
                    writer.Write((byte)(dragonEvolve2NUD.Value / 1000));
                    writer.Write((byte)(dragonEvolve3NUD.Value / 1000));
                    writer.Write((byte)(dragonEvolve4NUD.Value / 1000));

                    //Mutants
                    address = Convert.ToInt32(isoAddrDragonMutantTxtBox.Text, 16);
                    // Subtracting 8 here and adding it back in the first offset means the parsed
                    // address itself gets the first value; with parsed offset P, the five values
                    // land at P, P + 16, P + 28, P + 44 and P + 60.
                    address -= 8;

                    //Four members
                    //These offsets include taking away the 8 previous bytes
                    writer.BaseStream.Position = address + 8;
                    // The first value is written as the control shows it.
                    writer.Write((ushort)dragonMutant1NUD.Value);

                    writer.BaseStream.Position = address + 24;
                    // The remaining four are stored one lower than the control shows, so 10 is
                    // written as 9. A control at 0 gives -1, which does not fit a ushort and
                    // throws OverflowException.
                    writer.Write((ushort)(dragonMutant2NUD.Value - 1));

                    writer.BaseStream.Position = address + 36;
                    writer.Write((ushort)(dragonMutant3NUD.Value - 1));

                    writer.BaseStream.Position = address + 52;
                    writer.Write((ushort)(dragonMutant4NUD.Value - 1));

                    writer.BaseStream.Position = address + 68;
                    writer.Write((ushort)(dragonMutant5NUD.Value - 1));

                }//Dragons


                //Item Shops
                ////////////////////////////////
                if (isoAddrShopTxtBox.Text != "")
                {
                    int address;

                    address = Convert.ToInt32(isoAddrShopTxtBox.Text, 16);

                    writer.BaseStream.Position = address;
                    // The item count byte goes at offset 0; offset 1 is not written.
                    writer.Write((byte)shopHowManyNUD.Value);

                    writer.BaseStream.Position = address + 2;
                    // Fifteen item and type pairs fill offsets 2 through 31 with no Position
                    // changes between them, item first in each pair.
                    writer.Write((byte)shopItem1NUD.Value);
                    writer.Write((byte)shopType1NUD.Value);
                    writer.Write((byte)shopItem2NUD.Value);
                    writer.Write((byte)shopType2NUD.Value);
                    writer.Write((byte)shopItem3NUD.Value);
                    writer.Write((byte)shopType3NUD.Value);
                    writer.Write((byte)shopItem4NUD.Value);
                    writer.Write((byte)shopType4NUD.Value);
                    writer.Write((byte)shopItem5NUD.Value);
                    writer.Write((byte)shopType5NUD.Value);
                    writer.Write((byte)shopItem6NUD.Value);
                    writer.Write((byte)shopType6NUD.Value);
                    writer.Write((byte)shopItem7NUD.Value);
                    writer.Write((byte)shopType7NUD.Value);
                    writer.Write((byte)shopItem8NUD.Value);
                    writer.Write((byte)shopType8NUD.Value);
                    writer.Write((byte)shopItem9NUD.Value);
                    writer.Write((byte)shopType9NUD.Value);
                    writer.Write((byte)shopItem10NUD.Value);
                    writer.Write((byte)shopType10NUD.Value);
                    writer.Write((byte)shopItem11NUD.Value);
                    writer.Write((byte)shopType11NUD.Value);
                    writer.Write((byte)shopItem12NUD.Value);
                    writer.Write((byte)shopType12NUD.Value);
                    writer.Write((byte)shopItem13NUD.Value);
                    writer.Write((byte)shopType13NUD.Value);
                    writer.Write((byte)shopItem14NUD.Value);
                    writer.Write((byte)shopType14NUD.Value);
                    writer.Write((byte)shopItem15NUD.Value);
                    writer.Write((byte)shopType15NUD.Value);
                }


                //Spells
                ////////////////////////////////
                if (isoAddrSpellsTxtBox.Text != "")
                {
                    uint address;

                    address = Convert.ToUInt32(isoAddrSpellsTxtBox.Text, 16);
                    // The parsed offset is where the first learned spell goes. Subtracting
                    // spellsLearned1 and then adding each spellsLearnedN places every other spell
                    // at its distance from the first: if spellsLearned2 is 6 more than
                    // spellsLearned1 and the text box holds 2000, spell 2 goes to 0x2006.
                    address = address - spellsLearned1;

                    // Fifteen single-byte writes, each at its own computed position, so the
                    // spacing between them comes entirely from the spellsLearned fields.
                    writer.BaseStream.Position = address + spellsLearned1;
                    writer.Write((byte)spellLearned1NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned2;
                    writer.Write((byte)spellLearned2NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned3;
                    writer.Write((byte)spellLearned3NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned4;
                    writer.Write((byte)spellLearned4NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned5;
                    writer.Write((byte)spellLearned5NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned6;
                    writer.Write((byte)spellLearned6NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned7;
                    writer.Write((byte)spellLearned7NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned8;
                    writer.Write((byte)spellLearned8NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned9;
                    writer.Write((byte)spellLearned9NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned10;
                    writer.Write((byte)spellLearned10NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned11;
                    writer.Write((byte)spellLearned11NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned12;
                    writer.Write((byte)spellLearned12NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned13;
                    writer.Write((byte)spellLearned13NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned14;
                    writer.Write((byte)spellLearned14NUD.Value);

                    writer.BaseStream.Position = address + spellsLearned15;
                    writer.Write((byte)spellLearned15NUD.Value);
                }


                //Fishing
                ////////////////////////////////
                if (isoAddrFishingTxtBox.Text != "")
                {
                    //Fish available for each spot
                    if (fishAvailableRadioBtn.Checked == true)
                    {
                        int address;

                        // The fishing text box only enables this section; both modes find their
                        // positions by searching from the start of the file.
                        address = 0;

                        // Up to 12 matches of fishAvailablePattern receive the same 30 bytes.
                        for (int i = 0; i < 12; i++)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            address = PatternAt(fileBytes, fishAvailablePattern, address);
                            Cursor.Current = Cursors.Default;

                            if (address < 0)
                            {
                                MessageBox.Show("Something went wrong and didn't find a match for your fish available stuff, so some or all of it won't get patched.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }

                            // The multiplier selects one 30-byte entry, the size of the block
                            // written below.
                            int x = (int)fishSearch3MultiplierNUD.Value * 30;

                            // The compound assignment moves address 22 bytes before the match and
                            // also sets Position, which the next Position line replaces.
                            writer.BaseStream.Position = address -= 22;
                            // Example: a match at 8000 with multiplier 2 gives 8000 - 22 + 60 =
                            // 8038, so the 30 bytes go to 8038 through 8067.
                            address += x;

                            writer.BaseStream.Position = address;
                            // The 30 availability controls are written back to back in control
                            // order.
                            writer.Write((byte)fishAvailable1NUD.Value);
                            writer.Write((byte)fishAvailable2NUD.Value);
                            writer.Write((byte)fishAvailable3NUD.Value);
                            writer.Write((byte)fishAvailable4NUD.Value);
                            writer.Write((byte)fishAvailable5NUD.Value);
                            writer.Write((byte)fishAvailable6NUD.Value);
                            writer.Write((byte)fishAvailable7NUD.Value);
                            writer.Write((byte)fishAvailable8NUD.Value);
                            writer.Write((byte)fishAvailable9NUD.Value);
                            writer.Write((byte)fishAvailable10NUD.Value);
                            writer.Write((byte)fishAvailable11NUD.Value);
                            writer.Write((byte)fishAvailable12NUD.Value);
                            writer.Write((byte)fishAvailable13NUD.Value);
                            writer.Write((byte)fishAvailable14NUD.Value);
                            writer.Write((byte)fishAvailable15NUD.Value);
                            writer.Write((byte)fishAvailable16NUD.Value);
                            writer.Write((byte)fishAvailable17NUD.Value);
                            writer.Write((byte)fishAvailable18NUD.Value);
                            writer.Write((byte)fishAvailable19NUD.Value);
                            writer.Write((byte)fishAvailable20NUD.Value);
                            writer.Write((byte)fishAvailable21NUD.Value);
                            writer.Write((byte)fishAvailable22NUD.Value);
                            writer.Write((byte)fishAvailable23NUD.Value);
                            writer.Write((byte)fishAvailable24NUD.Value);
                            writer.Write((byte)fishAvailable25NUD.Value);
                            writer.Write((byte)fishAvailable26NUD.Value);
                            writer.Write((byte)fishAvailable27NUD.Value);
                            writer.Write((byte)fishAvailable28NUD.Value);
                            writer.Write((byte)fishAvailable29NUD.Value);
                            writer.Write((byte)fishAvailable30NUD.Value);

                            // The next search starts at the entry address plus the pattern length.
                            address += fishAvailablePattern.Length;
                        }
                    }

                    //Fish required ranks
                    if (fishRankRadioBtn.Checked == true)
                    {
                        int address;

                        address = 0;

                        // Up to 12 matches of fishingRankPattern; this mode has no multiplier.
                        for (int i = 0; i < 12; i++)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            address = PatternAt(fileBytes, fishingRankPattern, address);
                            Cursor.Current = Cursors.Default;

                            if (address < 0)
                            {
                                MessageBox.Show("Something went wrong and didn't find a match for your fish rank stuff, so some or all of it won't get patched.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }

                            // The ten ranks are ushorts filling the 20 bytes that end 4 bytes
                            // before the match, so a match at 9000 gives 8976 through 8995.
                            // address itself is not moved, so the next search starts at the match
                            // plus the pattern length.
                            writer.BaseStream.Position = address - 24;
                            writer.Write((ushort)fishRank1NUD.Value);
                            writer.Write((ushort)fishRank2NUD.Value);
                            writer.Write((ushort)fishRank3NUD.Value);
                            writer.Write((ushort)fishRank4NUD.Value);
                            writer.Write((ushort)fishRank5NUD.Value);
                            writer.Write((ushort)fishRank6NUD.Value);
                            writer.Write((ushort)fishRank7NUD.Value);
                            writer.Write((ushort)fishRank8NUD.Value);
                            writer.Write((ushort)fishRank9NUD.Value);
                            writer.Write((ushort)fishRank10NUD.Value);

                            address += fishingRankPattern.Length;
                        }
                    }
                }//Fishing


                //Manillo trades/stamps
                ////////////////////////////////
                if (isoAddrManilloTxtBox.Text != "")
                {
                    int address;

                    // One parsed offset serves both the trade and the stamp layouts; the radio
                    // buttons decide which is written.
                    address = Convert.ToInt32(isoAddrManilloTxtBox.Text, 16);

                    //Trades
                    if (manilloTradeRadioBtn.Checked == true)
                    {
                        writer.BaseStream.Position = address;
                        // Each trade is eight bytes: two unsigned bytes, then six signed bytes
                        // that must stay within -128 to 127. Trades 1 to 5 follow one another with
                        // no Position changes, 40 bytes in all.
                        writer.Write((byte)trade1_1NUD.Value);
                        writer.Write((byte)trade1_2NUD.Value);
                        writer.Write((sbyte)trade1_3NUD.Value);
                        writer.Write((sbyte)trade1_4NUD.Value);
                        writer.Write((sbyte)trade1_5NUD.Value);
                        writer.Write((sbyte)trade1_6NUD.Value);
                        writer.Write((sbyte)trade1_7NUD.Value);
                        writer.Write((sbyte)trade1_8NUD.Value);

                        //

                        writer.Write((byte)trade2_1NUD.Value);
                        writer.Write((byte)trade2_2NUD.Value);
                        writer.Write((sbyte)trade2_3NUD.Value);
                        writer.Write((sbyte)trade2_4NUD.Value);
                        writer.Write((sbyte)trade2_5NUD.Value);
                        writer.Write((sbyte)trade2_6NUD.Value);
                        writer.Write((sbyte)trade2_7NUD.Value);
                        writer.Write((sbyte)trade2_8NUD.Value);

                        //

                        writer.Write((byte)trade3_1NUD.Value);
                        writer.Write((byte)trade3_2NUD.Value);
                        writer.Write((sbyte)trade3_3NUD.Value);
                        writer.Write((sbyte)trade3_4NUD.Value);
                        writer.Write((sbyte)trade3_5NUD.Value);
                        writer.Write((sbyte)trade3_6NUD.Value);
                        writer.Write((sbyte)trade3_7NUD.Value);
                        writer.Write((sbyte)trade3_8NUD.Value);

                        //

                        writer.Write((byte)trade4_1NUD.Value);
                        writer.Write((byte)trade4_2NUD.Value);
                        writer.Write((sbyte)trade4_3NUD.Value);
                        writer.Write((sbyte)trade4_4NUD.Value);
                        writer.Write((sbyte)trade4_5NUD.Value);
                        writer.Write((sbyte)trade4_6NUD.Value);
                        writer.Write((sbyte)trade4_7NUD.Value);
                        writer.Write((sbyte)trade4_8NUD.Value);

                        //

                        writer.Write((byte)trade5_1NUD.Value);
                        writer.Write((byte)trade5_2NUD.Value);
                        writer.Write((sbyte)trade5_3NUD.Value);
                        writer.Write((sbyte)trade5_4NUD.Value);
                        writer.Write((sbyte)trade5_5NUD.Value);
                        writer.Write((sbyte)trade5_6NUD.Value);
                        writer.Write((sbyte)trade5_7NUD.Value);
                        writer.Write((sbyte)trade5_8NUD.Value);


                        //Checks if we're processing Version 1 or Version 2
                        if (manilloSearch1NUD.Value == 5)
                        {
                            // Example: with parsed offset 0x1000, trades 1 to 5 cover 0x1000 to
                            // 0x1027 and Position is 0x1028. When manilloSearch1NUD is 5, trade 6
                            // starts at 0x1028 + 304 = 0x1158; otherwise it starts right at
                            // 0x1028.
                            writer.BaseStream.Position = writer.BaseStream.Position + 304; //move 304 bytes to new ROM position since CD version is slightly different.  These are hidden trades that start on different addresses in version 2.
                        }


                        //

                        writer.Write((byte)trade6_1NUD.Value);
                        // Trades 6 to 8 take 24 more contiguous bytes from wherever Position now
                        // stands.
                        writer.Write((byte)trade6_2NUD.Value);
                        writer.Write((sbyte)trade6_3NUD.Value);
                        writer.Write((sbyte)trade6_4NUD.Value);
                        writer.Write((sbyte)trade6_5NUD.Value);
                        writer.Write((sbyte)trade6_6NUD.Value);
                        writer.Write((sbyte)trade6_7NUD.Value);
                        writer.Write((sbyte)trade6_8NUD.Value);

                        //

                        writer.Write((byte)trade7_1NUD.Value);
                        writer.Write((byte)trade7_2NUD.Value);
                        writer.Write((sbyte)trade7_3NUD.Value);
                        writer.Write((sbyte)trade7_4NUD.Value);
                        writer.Write((sbyte)trade7_5NUD.Value);
                        writer.Write((sbyte)trade7_6NUD.Value);
                        writer.Write((sbyte)trade7_7NUD.Value);
                        writer.Write((sbyte)trade7_8NUD.Value);

                        //

                        writer.Write((byte)trade8_1NUD.Value);
                        writer.Write((byte)trade8_2NUD.Value);
                        writer.Write((sbyte)trade8_3NUD.Value);
                        writer.Write((sbyte)trade8_4NUD.Value);
                        writer.Write((sbyte)trade8_5NUD.Value);
                        writer.Write((sbyte)trade8_6NUD.Value);
                        writer.Write((sbyte)trade8_7NUD.Value);
                        writer.Write((sbyte)trade8_8NUD.Value);
                    }

                    //Stamps
                    if (manilloStampRadioBtn.Checked == true)
                    {
                        writer.BaseStream.Position = address;
                        // Each stamp is three bytes, and the second control of each group is
                        // written first: stamp1_2 goes to the parsed offset, stamp1_1 to the next
                        // byte and stamp1_3 to the third. Eight stamps fill 24 bytes.
                        writer.Write((byte)stamp1_2NUD.Value);
                        writer.Write((byte)stamp1_1NUD.Value);
                        writer.Write((byte)stamp1_3NUD.Value);

                        //

                        writer.Write((byte)stamp2_2NUD.Value);
                        writer.Write((byte)stamp2_1NUD.Value);
                        writer.Write((byte)stamp2_3NUD.Value);

                        //

                        writer.Write((byte)stamp3_2NUD.Value);
                        writer.Write((byte)stamp3_1NUD.Value);
                        writer.Write((byte)stamp3_3NUD.Value);

                        //

                        writer.Write((byte)stamp4_2NUD.Value);
                        writer.Write((byte)stamp4_1NUD.Value);
                        writer.Write((byte)stamp4_3NUD.Value);

                        //

                        writer.Write((byte)stamp5_2NUD.Value);
                        writer.Write((byte)stamp5_1NUD.Value);
                        writer.Write((byte)stamp5_3NUD.Value);

                        //

                        writer.Write((byte)stamp6_2NUD.Value);
                        writer.Write((byte)stamp6_1NUD.Value);
                        writer.Write((byte)stamp6_3NUD.Value);

                        //

                        writer.Write((byte)stamp7_2NUD.Value);
                        writer.Write((byte)stamp7_1NUD.Value);
                        writer.Write((byte)stamp7_3NUD.Value);

                        //

                        writer.Write((byte)stamp8_2NUD.Value);
                        writer.Write((byte)stamp8_1NUD.Value);
                        writer.Write((byte)stamp8_3NUD.Value);
                    }
                }//Manillo


                //Magic
                ////////////////////////////////
                if (isoAddrMagicTxtBox.Text != "")
                {
                    int address;

                    address = Convert.ToInt32(isoAddrMagicTxtBox.Text, 16);

                    // Power and AP are two adjacent bytes at the parsed offset.
                    writer.BaseStream.Position = address;
                    writer.Write((byte)magic1PowerNUD.Value);
                    writer.Write((byte)magic2APNUD.Value);
                }


                //Dragon Stat Boosts
                ////////////////////////////////
                if (isoAddrDragonStatTxtBox.Text != "")
                {
                    int address;

                    // address starts at 0, and the text box only enables this section; its content
                    // is not parsed.
                    address = 0;

                    // Up to 163 matches of dragonStatPattern receive the same 16 bytes.
                    for (int i = 0; i < 163; i++)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        address = PatternAt(fileBytes, dragonStatPattern, address);
                        Cursor.Current = Cursors.Default;

                        if (address < 0)
                        {
                            MessageBox.Show("Something went wrong and didn't find a match for your Dragon stat boosts, so some or all of it won't get patched.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }

                        // This reuses the dragon abilities multiplier, with 24-byte entries. For
                        // example, multiplier 2 gives match + 48, and the bytes go to match + 56
                        // to match + 71.
                        int x = (int)dragonSearch3MultiplierNUD.Value * 24;

                        address += x;


                        // The 16 boost bytes start 8 bytes after the selected entry and are
                        // written back to back.
                        writer.BaseStream.Position = address + 8;
                        // The first four boosts are stored in tens: 150 becomes 15, and 155 gives
                        // 15.5, stored as 15.
                        writer.Write((byte)(dragonBoost1NUD.Value / 10));
                        writer.Write((byte)(dragonBoost2NUD.Value / 10));
                        writer.Write((byte)(dragonBoost3NUD.Value / 10));
                        writer.Write((byte)(dragonBoost4NUD.Value / 10));
                        // The other twelve are written as the controls show them.
                        writer.Write((byte)dragonBoost5NUD.Value);
                        writer.Write((byte)dragonBoost6NUD.Value);
                        writer.Write((byte)dragonBoost7NUD.Value);
                        writer.Write((byte)dragonBoost8NUD.Value);
                        writer.Write((byte)dragonBoost9NUD.Value);
                        writer.Write((byte)dragonBoost10NUD.Value);
                        writer.Write((byte)dragonBoost11NUD.Value);
                        writer.Write((byte)dragonBoost12NUD.Value);
                        writer.Write((byte)dragonBoost13NUD.Value);
                        writer.Write((byte)dragonBoost14NUD.Value);
                        writer.Write((byte)dragonBoost15NUD.Value);
                        writer.Write((byte)dragonBoost16NUD.Value);

                        // The search resumes at the entry address plus the pattern length.
                        address += dragonStatPattern.Length;
                    }
                }//Dragon Stats
            }//Write/patch file


            //Change the cursor back to default
            Cursor.Current = Cursors.Default;


            // This runs after the writer is disposed, so the patched file is closed before the
            // form switches to it.
            if (copyChkBox.Checked == true)
            {
                // The copy becomes the open ROM: later loads and patches use ofd.FileName, and
                // textBox1 shows the new path.
                ofd.FileName = patchedROMTxtBox.Text;
                textBox1.Text = ofd.FileName;

                MessageBox.Show("Have finished patching your ROM."
                    + "\n\nSince you have the 'Create new ROM' box checked, the program will now switch over to your newly created/patched ROM, in case you want to do any more editing.  This will keep your original ROM safe."
                    + "\n\nHave also unchecked the 'Create new ROM' checkbox since you only need to create a new ROM once in most cases.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // With the box cleared, the next Patch click takes the in-place path and asks for
                // that confirmation, writing into the copy unless the box is checked again.
                copyChkBox.Checked = false;
            }
            else
            {
                // On the in-place path the open file already holds the changes, so only a notice
                // is shown.
                MessageBox.Show("Have finished patching your ROM.", "Important!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }//Patch click
    }
}
