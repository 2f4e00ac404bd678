/*
 * Saves the scope capture as a delimited text file once the user picks a path in a save dialog.
 * The output starts with one line for each of the four channel selectors, each giving an address
 * and a description, and then a fixed type header. That header also carries two control bytes for
 * each channel's type code. Next come the connection kind and one line per sample, holding a time
 * value, the four channel columns and four status words, all ending in "-Inf". Channels are
 * decoded with types and indexes that the address search stores in shared Global fields, so the
 * search must run before any sample loop. Marker lines such as "= ADDRESS =" separate the
 * sections.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Text;
namespace VFD_Soft
{
    /// <summary>
    /// The scope form. This part writes the captured waveform to a CSV or text file.
    /// </summary>
    public partial class Scope : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes four address lines, the type header, the connection line, then 100 sample lines
        /// per captured block. Nothing is written if the dialog is cancelled.
        /// </summary>
        private void scope_frm_save_btn_Click(object sender, EventArgs e)
        {

            #region SC2
            // In the wrapped case i counts the blocks already written, so the time column keeps
            // rising across the seam where j restarts at 0.
            int i = 0;
            // Holds each decoded column value in turn, even though every value is built from int
            // arithmetic. It is reused for every column and set to 0 to write the placeholder
            // column of a 32-bit pair.
            double data_sum = 0;
            // One flag per channel, set when that channel's combo text matched a parameter. It
            // picks both the source of the type code (parameter DataType or ch_data_type) and
            // whether the stored Global index may be read.
            bool[] have_address = new bool[4];
            SaveFileDialog scope_frm_save_fileDlg = new SaveFileDialog();
            // Opens in the folder of the last successful save, because the handler updates this
            // path after each save.
            scope_frm_save_fileDlg.InitialDirectory = Global.scope_wave_lastPath;
            // The chosen filter only affects the extension; the file content is the same for both.
            scope_frm_save_fileDlg.Filter = "csv file|*.CSV|txt file|*.txt";
            scope_frm_save_fileDlg.Title = "Save File";
            scope_frm_save_fileDlg.ShowDialog();
            // Console diagnostic of the block count that the sample loops will use.
            Console.WriteLine("save scope_count =" + scope_count.ToString());
            // A cancelled dialog leaves FileName empty. This is the only cancel test, since the
            // ShowDialog result is not checked.
            if (scope_frm_save_fileDlg.FileName != "")
            {
                // Stores only the folder part of the chosen path, so the next dialog opens in that
                // folder.
                Global.scope_wave_lastPath = Path.GetDirectoryName(scope_frm_save_fileDlg.FileName);
                // Copies the same folder into the application settings property.
                Properties.Settings.Default.scope_wave_lastPath = Global.scope_wave_lastPath;
                // This shared encoder is used only for the type-code bytes on the header line; the
                // writer below gets its own code page 1252 instance.
                Global.encode = Encoding.GetEncoding(1252);
                // FileMode.Create truncates an existing file. Code page 1252 writes the control
                // characters of the type line as single bytes.
                Global.filestream = new System.IO.FileStream(scope_frm_save_fileDlg.FileName, System.IO.FileMode.Create);
                // Every line, headers and samples alike, goes through this writer until it is
                // closed at the end of the handler.
                Global.streamwriter = new System.IO.StreamWriter(Global.filestream, Encoding.GetEncoding(1252));

                // Reset on each save so a match from an earlier save cannot carry over.
                have_address[0] = false;
                // The combo text must match a parameter description exactly and case-sensitively.
                // The first match wins, and its index is kept for the sample loops.
                for (int j = 0; j < Global.MntrPrCnt; j++)
                {
                    if (string.Compare(Address_cbo0.Text, Global.sMntrPrAtr[j].ParameterDescription, false) == 0)
                    {
                        have_address[0] = true;
                        // The index is stored in shared Global state and only overwritten on a
                        // match. On no match it keeps an older value, but every later read of it
                        // is guarded by have_address[0].
                        Global.address_one_index = j;
                        // The address is written as six uppercase hex digits, a tab, then the
                        // description; an address of 0x2100 gives "002100".
                        Global.streamwriter.Write(String.Format("{0:X06}", Global.sMntrPrAtr[j].Address) + "\t" + Global.sMntrPrAtr[j].ParameterDescription);
                        Global.streamwriter.WriteLine("");
                        break;
                    }
                }

                // With no match, the raw combo text fills both the address and the description
                // column.
                if (!have_address[0])
                {
                    // Formatting a string argument with X06 does not change it, so the raw text
                    // appears unchanged in both columns.
                    Global.streamwriter.Write(String.Format("{0:X06}", Address_cbo0.Text) + "\t" + Address_cbo0.Text);
                    Global.streamwriter.WriteLine("");
                }
                // Channels 1 to 3 repeat the same search against their own combo box and store
                // their own Global index.
                have_address[1] = false;
                for (int j = 0; j < Global.MntrPrCnt; j++)
                {
                    if (string.Compare(Address_cbo1.Text, Global.sMntrPrAtr[j].ParameterDescription, false) == 0)
                    {
                        have_address[1] = true;
                        Global.address_two_index = j;
                        Global.streamwriter.Write(String.Format("{0:X06}", Global.sMntrPrAtr[j].Address) + "\t" + Global.sMntrPrAtr[j].ParameterDescription);
                        Global.streamwriter.WriteLine("");
                        break;
                    }
                }
                if (!have_address[1])
                {
                    Global.streamwriter.Write(String.Format("{0:X06}", Address_cbo1.Text) + "\t" + Address_cbo1.Text);
                    Global.streamwriter.WriteLine("");
                }
                // Channel 2's match fills address_three_index, which the channel 2 columns read
                // later.
                have_address[2] = false;
                for (int j = 0; j < Global.MntrPrCnt; j++)
                {
                    if (string.Compare(Address_cbo2.Text, Global.sMntrPrAtr[j].ParameterDescription, false) == 0)
                    {
                        have_address[2] = true;
                        Global.address_three_index = j;
                        Global.streamwriter.Write(String.Format("{0:X06}", Global.sMntrPrAtr[j].Address) + "\t" + Global.sMntrPrAtr[j].ParameterDescription);
                        Global.streamwriter.WriteLine("");
                        break;
                    }
                }
                if (!have_address[2])
                {
                    Global.streamwriter.Write(String.Format("{0:X06}", Address_cbo2.Text) + "\t" + Address_cbo2.Text);
                    Global.streamwriter.WriteLine("");
                }
                // Channel 3's match fills address_four_index, which the channel 3 column reads in
                // the 16-bit branch.
                have_address[3] = false;
                for (int j = 0; j < Global.MntrPrCnt; j++)
                {
                    if (string.Compare(Address_cbo3.Text, Global.sMntrPrAtr[j].ParameterDescription, false) == 0)
                    {
                        have_address[3] = true;
                        Global.address_four_index = j;
                        Global.streamwriter.Write(String.Format("{0:X06}", Global.sMntrPrAtr[j].Address) + "\t" + Global.sMntrPrAtr[j].ParameterDescription);
                        Global.streamwriter.WriteLine("");
                        break;
                    }
                }
                if (!have_address[3])
                {
                    Global.streamwriter.Write(String.Format("{0:X06}", Address_cbo3.Text) + "\t" + Address_cbo3.Text);
                    Global.streamwriter.WriteLine("");
                }
                // Each marker line closes the section written above it, not the one that follows.
                Global.streamwriter.WriteLine("= ADDRESS =");
                // Fixed header text written verbatim; nothing in it depends on the capture or the
                // selected channels.
                Global.streamwriter.WriteLine("Data type##40**16464**4**6**16390**305**6**16390**306**6**16390**307**6**16390**308**2372**24948**24864**29817**28773");
                // Each type code is formatted as two hex digits, so the byte array from GetBytes
                // always has elements 0 and 1 for the subtraction below.
                byte[] ChannelData_toAscII = new byte[2];//存放要轉成ASCII的ChannelData。

                // The type comes from ch_data_type when the channel matched no parameter,
                // otherwise from the matched parameter's DataType.
                if (!have_address[0])
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", ch_data_type[0]));
                else
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", Global.sMntrPrAtr[Global.address_one_index].DataType));
                // Subtracting 48 turns each ASCII hex digit of the type code into its raw digit
                // value, so this header line carries control characters, not printable text. For
                // type 0x05, "05" becomes the bytes 0x00 and 0x05. A letter digit such as 'A'
                // becomes 17.
                ChannelData_toAscII[0] -= 48;
                // Both bytes are adjusted so that each hex digit of the code ends up as its own
                // byte.
                ChannelData_toAscII[1] -= 48;
                // The header line starts with "##", followed by channel 0's two control bytes.
                string Scope_Address2 = "##" + Global.encode.GetString(ChannelData_toAscII);

                // Channel 1's two bytes are appended with no separator, so the four channels give
                // eight bytes in a row between the "##" markers.
                if (!have_address[1])
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", ch_data_type[1]));
                else
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", Global.sMntrPrAtr[Global.address_two_index].DataType));
                ChannelData_toAscII[0] -= 48;
                ChannelData_toAscII[1] -= 48;
                // Appends channel 1's bytes after channel 0's.
                Scope_Address2 += Global.encode.GetString(ChannelData_toAscII);

                if (!have_address[2])
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", ch_data_type[2]));
                else
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", Global.sMntrPrAtr[Global.address_three_index].DataType));
                ChannelData_toAscII[0] -= 48;
                ChannelData_toAscII[1] -= 48;
                // Appends channel 2's bytes in third position.
                Scope_Address2 += Global.encode.GetString(ChannelData_toAscII);

                if (!have_address[3])
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", ch_data_type[3]));
                else
                    ChannelData_toAscII = Global.encode.GetBytes(String.Format("{0:X02}", Global.sMntrPrAtr[Global.address_four_index].DataType));
                ChannelData_toAscII[0] -= 48;
                ChannelData_toAscII[1] -= 48;
                // Channel 3's bytes are last, and the closing "##" ends the type section of the
                // line.
                Scope_Address2 += Global.encode.GetString(ChannelData_toAscII) + "##";
                // A fixed scale section is appended on the same line after "@@", so the types and
                // scales share one physical line.
                Scope_Address2 += "@@Scale##36**16464**4**6**16394**305**6**16394**306**6**16394**307**6**16394**308**1363**25441**27749";
                // Written as one line, so the header has exactly one type-and-scale line.
                Global.streamwriter.WriteLine(Scope_Address2);

                // Only an Ethernet connection writes "EIP connect"; every other connect type
                // writes "COM connect".
                if (ConnSetting.ConnectType == ConnectType.Ethernet)
                    Global.streamwriter.WriteLine("EIP connect");
                else
                    Global.streamwriter.WriteLine("COM connect");
                // Closes the controller section, which holds just the connection line above.
                Global.streamwriter.WriteLine("= CONTROLLER =");
                // A save_range of 2000 or more means the 2000-block buffer has wrapped, and
                // scope_count is the next write slot, which holds the oldest block. Blocks
                // scope_count..1999 are written first, then 0..scope_count-1, so the file runs
                // from oldest to newest.
                if (save_range >= 2000)
                {
                    // The cast reads scope_count as an int slot. With a scope_count of 0 this loop
                    // writes all 2000 blocks and the second loop writes none.
                    for (int j = (int)scope_count; j < 2000; j++, i++)
                    {
                        // Each block holds 100 samples of 8 bytes each, so a ChannelData row is
                        // read at offsets 0 to 799. Bytes 0-3 belong to channels 0 and 1, bytes
                        // 4-7 to channels 2 and 3.
                        for (int k = 0; k < 100; k++)
                        {
                            // The time of sample k in block i is (i * 0.02 + 0.0002 * (k + 1)) *
                            // times_mutiple, so 100 samples of 0.0002 fill each 0.02 block. For i
                            // = 3, k = 4 and times_mutiple = 2 this gives (0.06 + 0.001) * 2 =
                            // 0.122. The "#0.####" format keeps at most four decimals.
                            Global.streamwriter.Write(string.Format("{0:#0.####}", (i * 0.02 + 0.0002 * (k + 1)) * times_mutiple) + ",");
                            // The 32-bit test reads only ch_data_type, even for a matched channel
                            // whose conversion below uses the parameter DataType.
                            if (ch_data_type[0] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SINGLE_FLOAT)
                            {
                                // Types 5, 6 and 7 are read as one 32-bit value spread over the
                                // slots of channels 0 and 1. Bytes 0-1 form the low word and bytes
                                // 2-3 the high word, and channel 1's column is then written as 0.
                                // The shift runs in int, so a high word of 0x8000 or more is
                                // already negative before usigned_to_signed is applied.
                                data_sum = ChannelData[j][k * 8 + 0] << 8 | ChannelData[j][k * 8 + 1] | (ChannelData[j][k * 8 + 2] << 8 | ChannelData[j][k * 8 + 3]) << 16;
                                // A matched channel is converted by its parameter's DataType, an
                                // unmatched one by ch_data_type. The same rule applies to every
                                // channel column.
                                if (!have_address[0])
                                    Global.fun.usigned_to_signed(ch_data_type[0], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_one_index].DataType, ref data_sum);
                                // For bytes 0x12 0x34 0x56 0x78, the low word 0x1234 and high word
                                // 0x5678 combine to 0x56781234, which is 1450709556 before
                                // conversion.
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                // The zero column stands in for channel 1, so a 32-bit line has as
                                // many columns as a line with two 16-bit channels.
                                data_sum = 0;
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                            }
                            else
                            {
                                // Each 16-bit channel is big-endian; bytes 0x01 0x2C give 300
                                // before conversion.
                                data_sum = ChannelData[j][k * 8 + 0] << 8 | ChannelData[j][k * 8 + 1];
                                if (!have_address[0])
                                    Global.fun.usigned_to_signed(ch_data_type[0], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_one_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Channel 1 takes bytes 2-3 of the sample and uses its own type
                                // and index.
                                data_sum = ChannelData[j][k * 8 + 2] << 8 | ChannelData[j][k * 8 + 3];
                                if (!have_address[1])
                                    Global.fun.usigned_to_signed(ch_data_type[1], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_two_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                            }

                            // Channels 2 and 3 follow the same 32-bit pairing as channels 0 and 1.
                            // The status words are written only after the last channel, in both
                            // branches.
                            if (ch_data_type[2] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SINGLE_FLOAT)
                            {
                                // Channel 2's 32-bit value uses bytes 4-5 as the low word and 6-7
                                // as the high word. Channel 3's column is written as 0.
                                data_sum = ChannelData[j][k * 8 + 4] << 8 | ChannelData[j][k * 8 + 5] | (ChannelData[j][k * 8 + 6] << 8 | ChannelData[j][k * 8 + 7]) << 16;
                                if (!have_address[2])
                                    Global.fun.usigned_to_signed(ch_data_type[2], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_three_index].DataType, ref data_sum);
                                // Written after usigned_to_signed has adjusted data_sum for
                                // channel 2's type.
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                data_sum = 0;
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                // Reads four big-endian words, at byte pairs 0-1, 2-3, 4-5 and 6-7
                                // of the status sample.
                                for (int l = 0; l < 8; l += 2)
                                {
                                    // One status row serves four data blocks (j / 4), so the same
                                    // four status words repeat across four consecutive blocks at
                                    // the same sample index k. A full 2000-block buffer therefore
                                    // needs at least 500 status rows. Type 4 is passed for every
                                    // status word.
                                    data_sum = VfdStatus_ChannelData[j / 4][k * 8 + l] << 8 | VfdStatus_ChannelData[j / 4][k * 8 + l + 1];
                                    Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref data_sum);
                                    Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                }
                            }
                            else
                            {
                                // Channel 2 as a 16-bit value from bytes 4-5.
                                data_sum = ChannelData[j][k * 8 + 4] << 8 | ChannelData[j][k * 8 + 5];
                                if (!have_address[2])
                                    Global.fun.usigned_to_signed(ch_data_type[2], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_three_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Channel 3 takes bytes 6-7, the last pair of the 8-byte sample.
                                data_sum = ChannelData[j][k * 8 + 6] << 8 | ChannelData[j][k * 8 + 7];
                                if (!have_address[3])
                                    Global.fun.usigned_to_signed(ch_data_type[3], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_four_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Same status read as in the 32-bit branch; block j = 9 reads
                                // status row 2.
                                for (int l = 0; l < 8; l += 2)
                                {
                                    data_sum = VfdStatus_ChannelData[j / 4][k * 8 + l] << 8 | VfdStatus_ChannelData[j / 4][k * 8 + l + 1];
                                    Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref data_sum);
                                    Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                }
                            }

                            // Every sample line ends with a trailing comma followed by "-Inf".
                            Global.streamwriter.WriteLine("-Inf");
                        }

                    }
                    // This is the second half of the wrapped output: the newer blocks from slot 0
                    // up to, but not including, scope_count.
                    for (int j = 0; j < scope_count; j++, i++)
                    {
                        // Here i continues from the first loop, starting at 2000 - scope_count.
                        // With a scope_count of 300, the first loop covers i 0 to 1699 and this
                        // block starts at i = 1700.
                        for (int k = 0; k < 100; k++)
                        {
                            // Time uses i, not j, so the newest blocks follow the oldest ones
                            // without restarting at zero.
                            Global.streamwriter.Write(string.Format("{0:#0.####}", (i * 0.02 + 0.0002 * (k + 1)) * times_mutiple) + ",");
                            if (ch_data_type[0] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SINGLE_FLOAT)
                            {
                                // Same 32-bit decode as the first wrapped loop, now reading the
                                // newer blocks at slots 0 up to scope_count.
                                data_sum = ChannelData[j][k * 8 + 0] << 8 | ChannelData[j][k * 8 + 1] | (ChannelData[j][k * 8 + 2] << 8 | ChannelData[j][k * 8 + 3]) << 16;
                                if (!have_address[0])
                                    Global.fun.usigned_to_signed(ch_data_type[0], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_one_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                data_sum = 0;
                                // The zero placeholder keeps the column count equal to that of the
                                // 16-bit branch.
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                            }
                            else
                            {
                                data_sum = ChannelData[j][k * 8 + 0] << 8 | ChannelData[j][k * 8 + 1];
                                if (!have_address[0])
                                    Global.fun.usigned_to_signed(ch_data_type[0], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_one_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Channel 1 from bytes 2-3, with its own type source.
                                data_sum = ChannelData[j][k * 8 + 2] << 8 | ChannelData[j][k * 8 + 3];
                                if (!have_address[1])
                                    Global.fun.usigned_to_signed(ch_data_type[1], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_two_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                            }

                            if (ch_data_type[2] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SINGLE_FLOAT)
                            {
                                // Channel 2 as a 32-bit value, with channel 3's column written as
                                // 0.
                                data_sum = ChannelData[j][k * 8 + 4] << 8 | ChannelData[j][k * 8 + 5] | (ChannelData[j][k * 8 + 6] << 8 | ChannelData[j][k * 8 + 7]) << 16;
                                if (!have_address[2])
                                    Global.fun.usigned_to_signed(ch_data_type[2], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_three_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                data_sum = 0;
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                for (int l = 0; l < 8; l += 2)
                                {
                                    // Status row j / 4 pairs with the blocks counted from slot 0
                                    // here.
                                    data_sum = VfdStatus_ChannelData[j / 4][k * 8 + l] << 8 | VfdStatus_ChannelData[j / 4][k * 8 + l + 1];
                                    Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref data_sum);
                                    Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                }
                            }
                            else
                            {
                                // Channel 2 as a 16-bit value from bytes 4-5.
                                data_sum = ChannelData[j][k * 8 + 4] << 8 | ChannelData[j][k * 8 + 5];
                                if (!have_address[2])
                                    Global.fun.usigned_to_signed(ch_data_type[2], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_three_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Channel 3 from bytes 6-7.
                                data_sum = ChannelData[j][k * 8 + 6] << 8 | ChannelData[j][k * 8 + 7];
                                if (!have_address[3])
                                    Global.fun.usigned_to_signed(ch_data_type[3], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_four_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                for (int l = 0; l < 8; l += 2)
                                {
                                    // Four status words, each taken as a signed 16-bit value.
                                    data_sum = VfdStatus_ChannelData[j / 4][k * 8 + l] << 8 | VfdStatus_ChannelData[j / 4][k * 8 + l + 1];
                                    Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref data_sum);
                                    Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                }
                            }

                            // Ends the sample line the same way as in the first loop.
                            Global.streamwriter.WriteLine("-Inf");
                        }
                    }
                }
                else
                {
                    // Without a wrap the blocks are already in order, so j itself drives the time
                    // column.
                    for (int j = 0; j < scope_count; j++)
                    {
                        // If scope_count is 0 no sample lines are written, and the file holds only
                        // the headers and markers.
                        for (int k = 0; k < 100; k++)
                        {
                            // For j = 0, k = 0 and times_mutiple = 1 the first time is 0.0002. The
                            // last sample of block 0 gives 0.02, the same as the block length.
                            Global.streamwriter.Write(string.Format("{0:#0.####}", (j * 0.02 + 0.0002 * (k + 1)) * times_mutiple) + ",");
                            // Same per-channel 32-bit test and decoding as in the wrapped loops,
                            // applied to blocks in slot order.
                            if (ch_data_type[0] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SINGLE_FLOAT)
                            {
                                data_sum = ChannelData[j][k * 8 + 0] << 8 | ChannelData[j][k * 8 + 1] | (ChannelData[j][k * 8 + 2] << 8 | ChannelData[j][k * 8 + 3]) << 16;
                                if (!have_address[0])
                                    Global.fun.usigned_to_signed(ch_data_type[0], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_one_index].DataType, ref data_sum);
                                // Channel 0's 32-bit value, converted by the type chosen from
                                // have_address[0].
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                data_sum = 0;
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                            }
                            else
                            {
                                // Channel 0 as a 16-bit value from bytes 0-1.
                                data_sum = ChannelData[j][k * 8 + 0] << 8 | ChannelData[j][k * 8 + 1];
                                if (!have_address[0])
                                    Global.fun.usigned_to_signed(ch_data_type[0], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_one_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Channel 1 from bytes 2-3.
                                data_sum = ChannelData[j][k * 8 + 2] << 8 | ChannelData[j][k * 8 + 3];
                                if (!have_address[1])
                                    Global.fun.usigned_to_signed(ch_data_type[1], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_two_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                            }

                            if (ch_data_type[2] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SINGLE_FLOAT)
                            {
                                // Channel 2 as a 32-bit value from bytes 4-7.
                                data_sum = ChannelData[j][k * 8 + 4] << 8 | ChannelData[j][k * 8 + 5] | (ChannelData[j][k * 8 + 6] << 8 | ChannelData[j][k * 8 + 7]) << 16;
                                if (!have_address[2])
                                    Global.fun.usigned_to_signed(ch_data_type[2], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_three_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                data_sum = 0;
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                for (int l = 0; l < 8; l += 2)
                                {
                                    // Status row j / 4, so blocks 0-3 share row 0.
                                    data_sum = VfdStatus_ChannelData[j / 4][k * 8 + l] << 8 | VfdStatus_ChannelData[j / 4][k * 8 + l + 1];
                                    Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref data_sum);
                                    Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                }
                            }
                            else
                            {
                                // Channel 2 as a 16-bit value from bytes 4-5.
                                data_sum = ChannelData[j][k * 8 + 4] << 8 | ChannelData[j][k * 8 + 5];
                                if (!have_address[2])
                                    Global.fun.usigned_to_signed(ch_data_type[2], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_three_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                // Channel 3 from bytes 6-7.
                                data_sum = ChannelData[j][k * 8 + 6] << 8 | ChannelData[j][k * 8 + 7];
                                if (!have_address[3])
                                    Global.fun.usigned_to_signed(ch_data_type[3], ref data_sum);
                                else
                                    Global.fun.usigned_to_signed(Global.sMntrPrAtr[Global.address_four_index].DataType, ref data_sum);
                                Global.streamwriter.Write(Convert.ToString(data_sum) + ",");

                                for (int l = 0; l < 8; l += 2)
                                {
                                    // Four status words as signed 16-bit values.
                                    data_sum = VfdStatus_ChannelData[j / 4][k * 8 + l] << 8 | VfdStatus_ChannelData[j / 4][k * 8 + l + 1];
                                    Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref data_sum);
                                    Global.streamwriter.Write(Convert.ToString(data_sum) + ",");
                                }
                            }

                            // Every line ends the same way in all three loops, so all sample lines
                            // share one column layout.
                            Global.streamwriter.WriteLine("-Inf");
                        }
                    }
                }
                // Closes the sample section, following the marker-after-section pattern of the
                // header.
                Global.streamwriter.WriteLine("= SCOPE DATA =");

                // Closing the StreamWriter flushes it and also closes the FileStream under it.
                Global.streamwriter.Close();				//寫入檔案完成後關閉檔案。
                // Closing an already closed FileStream again has no effect.
                Global.filestream.Close();			        //寫入檔案完成後關閉檔案。
                // Forces a garbage collection after the file is closed.
                GC.Collect();
            }
            #endregion
        }

    }
}
