/*
 * Starts and stops a recording in the Scope form and fills the waveform graph with the recorded
 * samples when a recording stops. RUN_btn_Click acts as a toggle on Global.Scope_Run_flag. On
 * start it checks the channel setup, notes which of the four channels show digital input or output
 * status, and builds the bit masks from the DI and DO check boxes. It then locks the controls,
 * sets every plot to a 2000-point live history in ScopeChart mode, sets the flag under
 * Global.Scope_RunLocker and starts timer1. On stop, Scope_Stop_Process clears the flag and
 * rebuilds up to 2000 blocks of 100 samples from ChannelData, tmp_data_type and
 * VfdStatus_ChannelData into nine graph rows, then unlocks the controls. The address combo box
 * handlers complete typed text and map a typed hex address to its parameter entry, which sets the
 * channel's data type.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace VFD_Soft
{
    public partial class Scope
    {
        #region Method

        /// <summary>
        /// Applies the division base, division interval and range together, and only when min is
        /// below max; an empty or reversed range leaves the axis unchanged. For example, (0, 100,
        /// 0, 2000) gives 20 major divisions over 0..2000.
        /// </summary>
        private void set_xaxis_range(double Base, double Interval, double min, double max)
        {
            if (min != max)
            {
                if (min < max)
                {
                    waveformGraph1.xAxis.MajorDivisions.Base = Base;
                    waveformGraph1.xAxis.MajorDivisions.Interval = Interval;
                    waveformGraph1.xAxis.Range = new NationalInstruments.UI.Range(min, max);
                }
            }
        }
        /// <summary>
        /// Same rule as set_xaxis_range, for the y axis: nothing changes unless min &lt; max.
        /// </summary>
        private void set_yaxis_range(double Base, double Interval, double min, double max)
        {
            if (min != max)
            {
                if (min < max)
                {
                    waveformGraph1.yAxis.MajorDivisions.Base = Base;
                    waveformGraph1.yAxis.MajorDivisions.Interval = Interval;
                    waveformGraph1.yAxis.Range = new NationalInstruments.UI.Range(min, max);
                }
            }
        }
        /// <summary>
        /// Ends a recording and shows it in a fixed, zoomable view. Each block index i in
        /// ChannelData holds 100 samples of 8 bytes. The blocks are written out as 100 consecutive
        /// columns of chData, so 2000 blocks fill 200000 columns.
        /// </summary>
        private void Scope_Stop_Process()
        {
            int count = 0;
            double[,] chData = null;
            // Uses the same lock that RUN_btn_Click takes to set the flag, so any code that reads
            // the flag under this lock sees the recording end here, before the buffers are read
            // below.
            lock (Global.Scope_RunLocker)
            {
                Global.Scope_Run_flag = false;
            }
            // Re-enables the main form buttons and the address and type boxes that were disabled
            // when the recording started.
            frm1.Frm1_and_PrManage_BtnEnable(true);
            Address_cbo0.Enabled = true;
            Address_cbo1.Enabled = true;
            Address_cbo2.Enabled = true;
            Address_cbo3.Enabled = true;
            // The type boxes Set_Channel_Parameters closed for the recording open again too.
            Data_Type_cb0.Enabled = true;
            Data_Type_cb1.Enabled = true;
            Data_Type_cb2.Enabled = true;
            Data_Type_cb3.Enabled = true;

            scope_frm_save_btn.Enabled = true;
            scope_frm_load_file_btn.Enabled = true;
            scope_frm_save_jpg_btn.Enabled = true;
            scope_frm_clear_screen_btn.Enabled = true;
            scope_frm_zoom_all_btn.Enabled = true;
            scope_frm_zoom_in_btn.Enabled = true;
            scope_frm_zoom_out_btn.Enabled = true;

            // Reads how many live points plot 5 held before ClearData empties it. Its live
            // capacity is 2000, so a value of 2000 means the block buffer has wrapped at least
            // once.
            save_range = waveformGraph1.waveformPlot5.HistoryCount;
            waveformGraph1.graph.ClearData();
            System.Threading.Thread.Sleep(100);
            // 200000 is 2000 blocks × 100 samples, so the widest rebuilt recording fits in each
            // plot's history.
            waveformGraph1.waveformPlot1.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot2.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot3.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot4.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot5.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot6.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot7.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot8.HistoryCapacity = 200000;
            waveformGraph1.waveformPlot9.HistoryCapacity = 200000;
            // Without zoom, the view shows the whole 0..200000 sample range with a division every
            // 10000 samples, and both cursors start at its middle.
            if (Global.zoom_flag == false)
            {
                set_xaxis_range(0, 10000, 0, 200000);
                waveformGraph1.xyCursor1.XPosition = 100000;
                waveformGraph1.xyCursor2.XPosition = 100000;
            }
            else
            {
                // A zoom window 2000 or more live points wide covers the whole live axis, so it
                // falls back to the full sample range.
                if (Math.Abs(waveformGraph1.xAxis.Range.Maximum - waveformGraph1.xAxis.Range.Minimum) >= 2 * 1000)
                {
                    set_xaxis_range(0, 10000, 0, 200000);
                }
                else
                {
                    // Maps the live zoom window to sample units by multiplying by 100 samples per
                    // block, with 20 divisions. For example, a window of 100..300 becomes
                    // 10000..30000 with a division every 1000.
                    set_xaxis_range(waveformGraph1.xAxis.Range.Minimum * 100, (waveformGraph1.xAxis.Range.Maximum - waveformGraph1.xAxis.Range.Minimum) * 5, waveformGraph1.xAxis.Range.Minimum * 100, waveformGraph1.xAxis.Range.Maximum * 100);
                }
                // Keeps the current y range and splits it into 20 divisions.
                set_yaxis_range(waveformGraph1.yAxis.Range.Minimum, (waveformGraph1.yAxis.Range.Maximum - waveformGraph1.yAxis.Range.Minimum) / 20, waveformGraph1.yAxis.Range.Minimum, waveformGraph1.yAxis.Range.Maximum);
                // Reads the axis after set_xaxis_range has changed it, so the cursors land at the
                // centre of the new view.
                waveformGraph1.xyCursor1.XPosition = (waveformGraph1.xAxis.Range.Minimum + waveformGraph1.xAxis.Range.Maximum) / 2;
                waveformGraph1.xyCursor2.XPosition = (waveformGraph1.xAxis.Range.Minimum + waveformGraph1.xAxis.Range.Maximum) / 2;
            }
            Console.WriteLine(n_count500.ToString() + ",scorecount = " + scope_count.ToString());
            // Rounds the write position down to a multiple of 4, for example 1234 to 1232. Status
            // rows are read as VfdStatus_ChannelData[i / 4], so four blocks share one status row
            // and the split point falls on a group boundary.
            scope_count = (scope_count - (scope_count % 4));
            Console.WriteLine("stop scope_count =" + scope_count.ToString() + " drawcount =" + drawcount.ToString());

            // Wrapped buffer: blocks from scope_count to 1999 are the oldest, so they are copied
            // first. Blocks 0 to scope_count-1 follow, and count keeps running across both loops.
            if (save_range >= 2000)
            {
                // Rows 0-3 are the four channels, row 4 is always 0, and rows 5-8 are the four
                // status values.
                chData = new double[9, 200000];
                for (UInt32 i = scope_count; i < 2000; i++)
                {
                    for (int j = 0; j < (100); j++)
                    {
                        // Type 2 in tmp_data_type treats channel 0 as a 32-bit value. The word
                        // from bytes 0-1 is the low half and the word from bytes 2-3 is the high
                        // half, so bytes 12 34 56 78 give 0x56781234. Channel 1 is then 0, because
                        // both words belong to channel 0.
                        if (tmp_data_type[i][0] == 2)
                        {
                            chData[0, j + (count * 100)] =
                                ((((ChannelData[i][j * 8]) << 8) | ChannelData[i][(j * 8) + 1]) | (((ChannelData[i][(j * 8) + 2] << 8) | ChannelData[i][(j * 8) + 3]) << 16));
                            Global.fun.usigned_to_signed(ch_data_type[0], ref chData[0, j + (count * 100)]);
                            chData[1, j + (count * 100)] = 0;
                        }
                        else
                        {
                            // Otherwise channels 0 and 1 are separate big-endian 16-bit words.
                            // When the block's type code is 0, only the low byte is kept, so
                            // 0x12AB becomes 0xAB, before the channel's data type sets the sign.
                            chData[0, j + (count * 100)] = (((ChannelData[i][j * 8]) << 8) | ChannelData[i][(j * 8) + 1]);
                            if (tmp_data_type[i][0] == 0)
                            {
                                chData[0, j + (count * 100)] = (int)chData[0, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[0], ref chData[0, j + (count * 100)]);
                            chData[1, j + (count * 100)] = ((ChannelData[i][(j * 8) + 2] << 8) | ChannelData[i][(j * 8) + 3]);
                            if (tmp_data_type[i][1] == 0)
                            {
                                chData[1, j + (count * 100)] = (int)chData[1, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[1], ref chData[1, j + (count * 100)]);
                        }

                        // Channels 2 and 3 use bytes 4-7 of the sample in the same way, with
                        // channel 2 as the possible 32-bit pair.
                        if (tmp_data_type[i][2] == 2)
                        {
                            chData[2, j + (count * 100)] = (((ChannelData[i][(j * 8) + 4] << 8) | ChannelData[i][(j * 8) + 5]) | (((ChannelData[i][(j * 8) + 6] << 8) | ChannelData[i][(j * 8) + 7]) << 16));
                            Global.fun.usigned_to_signed(ch_data_type[2], ref chData[2, j + (count * 100)]);
                            chData[3, j + (count * 100)] = 0;
                        }
                        else
                        {
                            chData[2, j + (count * 100)] = (((ChannelData[i][(j * 8) + 4] << 8) | ChannelData[i][(j * 8) + 5]));
                            if (tmp_data_type[i][2] == 0)
                            {
                                chData[2, j + (count * 100)] = (int)chData[2, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[2], ref chData[2, j + (count * 100)]);
                            chData[3, j + (count * 100)] = ((ChannelData[i][(j * 8) + 6] << 8) | ChannelData[i][(j * 8) + 7]);
                            if (tmp_data_type[i][3] == 0)
                            {
                                chData[3, j + (count * 100)] = (int)chData[3, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[3], ref chData[3, j + (count * 100)]);
                        }
                        // Row 4 is left at 0; the graph uses nine plots, but only rows 0-3 and 5-8
                        // carry data.
                        chData[4, j + (count * 100)] = 0;
                        int index = 0;
                        // Reads four big-endian 16-bit status words for the same sample index j
                        // from the block group's status row. Each is sign-converted as
                        // SIGNED_16_bits into rows 5 to 8.
                        for (int k = 0; k < 8; k += 2)
                        {
                            chData[index + 5, j + (count * 100)] = (VfdStatus_ChannelData[i / 4][j * 8 + k] << 8) | VfdStatus_ChannelData[i / 4][j * 8 + k + 1];//chData[5, s]
                            Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref chData[index + 5, j + (count * 100)]);
                            index++;
                        }
                    }
                    count++;
                }
                Console.WriteLine("save_range =" + save_range.ToString() + " count = " + count.ToString());
                // Newest part of the wrapped buffer, appended after the oldest part so the time
                // order runs left to right.
                for (UInt32 i = 0; i < scope_count; i++)
                {
                    for (int j = 0; j < (100); j++)
                    {
                        if (tmp_data_type[i][0] == 2)
                        {
                            chData[0, j + (count * 100)] =
                                ((((ChannelData[i][j * 8]) << 8) | ChannelData[i][(j * 8) + 1]) | (((ChannelData[i][(j * 8) + 2] << 8) | ChannelData[i][(j * 8) + 3]) << 16));
                            Global.fun.usigned_to_signed(ch_data_type[0], ref chData[0, j + (count * 100)]);
                            chData[1, j + (count * 100)] = 0;
                        }
                        else
                        {
                            chData[0, j + (count * 100)] = (((ChannelData[i][j * 8]) << 8) | ChannelData[i][(j * 8) + 1]);
                            if (tmp_data_type[i][0] == 0)
                            {
                                chData[0, j + (count * 100)] = (int)chData[0, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[0], ref chData[0, j + (count * 100)]);
                            chData[1, j + (count * 100)] = ((ChannelData[i][(j * 8) + 2] << 8) | ChannelData[i][(j * 8) + 3]);
                            if (tmp_data_type[i][1] == 0)
                            {
                                chData[1, j + (count * 100)] = (int)chData[1, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[1], ref chData[1, j + (count * 100)]);
                        }

                        if (tmp_data_type[i][2] == 2)
                        {
                            chData[2, j + (count * 100)] = (((ChannelData[i][(j * 8) + 4] << 8) | ChannelData[i][(j * 8) + 5]) | (((ChannelData[i][(j * 8) + 6] << 8) | ChannelData[i][(j * 8) + 7]) << 16));
                            Global.fun.usigned_to_signed(ch_data_type[2], ref chData[2, j + (count * 100)]);
                            chData[3, j + (count * 100)] = 0;
                        }
                        else
                        {
                            chData[2, j + (count * 100)] = (((ChannelData[i][(j * 8) + 4] << 8) | ChannelData[i][(j * 8) + 5]));
                            if (tmp_data_type[i][2] == 0)
                            {
                                chData[2, j + (count * 100)] = (int)chData[2, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[2], ref chData[2, j + (count * 100)]);
                            chData[3, j + (count * 100)] = ((ChannelData[i][(j * 8) + 6] << 8) | ChannelData[i][(j * 8) + 7]);
                            if (tmp_data_type[i][3] == 0)
                            {
                                chData[3, j + (count * 100)] = (int)chData[3, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[3], ref chData[3, j + (count * 100)]);
                        }
                        chData[4, j] = 0;
                        int index = 0;
                        for (int k = 0; k < 8; k += 2)
                        {
                            chData[index + 5, j + (count * 100)] = (VfdStatus_ChannelData[i / 4][j * 8 + k] << 8) | VfdStatus_ChannelData[i / 4][j * 8 + k + 1];//chData[5, s]
                            Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref chData[index + 5, j + (count * 100)]);
                            index++;
                        }
                    }
                    count++;
                }
                // Each channel marked as digital input or output keeps only the bits whose check
                // boxes were ticked when recording started. For example, with DIChk1 and DIChk3
                // ticked, DI_And_Val is 5, and a value of 0x0F becomes 5.
                for (int i = 0; i < 4; i++)
                {
                    if (DI_Channel[i])
                    {
                        // A 9-row array has Length / 9 columns per row, so every rebuilt sample of
                        // the channel is masked.
                        for (int j = 0; j < (chData.Length / 9); j++)
                        {
                            chData[i, j] = ((int)chData[i, j]) & DI_And_Val;
                        }
                    }
                    else if (DO_Channel[i])
                    {
                        for (int j = 0; j < (chData.Length / 9); j++)
                        {
                            chData[i, j] = ((int)chData[i, j]) & DO_And_Val;
                        }
                    }
                }
                // Hands the rebuilt rows to the graph, which now has the large history capacity
                // set above.
                UpdateGraph(chData);
            }
            else
            {
                // Unwrapped buffer: only blocks 0 to save_range-1 exist, in order, so the array is
                // sized to save_range × 100 columns. A save_range of 0 gives an empty array.
                chData = new double[9, (uint)save_range * 100];
                count = 0;
                for (uint i = 0; i < save_range; i++)
                {
                    for (int j = 0; j < (100); j++)
                    {
                        if (tmp_data_type[i][0] == 2)
                        {
                            chData[0, j + (count * 100)] =
                                ((((ChannelData[i][j * 8]) << 8) | ChannelData[i][(j * 8) + 1]) | (((ChannelData[i][(j * 8) + 2] << 8) | ChannelData[i][(j * 8) + 3]) << 16));
                            Global.fun.usigned_to_signed(ch_data_type[0], ref chData[0, j + (count * 100)]);
                            chData[1, j + (count * 100)] = 0;
                        }
                        else
                        {
                            chData[0, j + (count * 100)] = (((ChannelData[i][j * 8]) << 8) | ChannelData[i][(j * 8) + 1]);
                            if (tmp_data_type[i][0] == 0)
                            {
                                chData[0, j + (count * 100)] = (int)chData[0, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[0], ref chData[0, j + (count * 100)]);
                            chData[1, j + (count * 100)] = ((ChannelData[i][(j * 8) + 2] << 8) | ChannelData[i][(j * 8) + 3]);
                            if (tmp_data_type[i][1] == 0)
                            {
                                chData[1, j + (count * 100)] = (int)chData[1, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[1], ref chData[1, j + (count * 100)]);
                        }

                        if (tmp_data_type[i][2] == 2)
                        {
                            chData[2, j + (count * 100)] = (((ChannelData[i][(j * 8) + 4] << 8) | ChannelData[i][(j * 8) + 5]) | (((ChannelData[i][(j * 8) + 6] << 8) | ChannelData[i][(j * 8) + 7]) << 16));
                            Global.fun.usigned_to_signed(ch_data_type[2], ref chData[2, j + (count * 100)]);
                            chData[3, j + (count * 100)] = 0;
                        }
                        else
                        {
                            chData[2, j + (count * 100)] = (((ChannelData[i][(j * 8) + 4] << 8) | ChannelData[i][(j * 8) + 5]));
                            if (tmp_data_type[i][2] == 0)
                            {
                                chData[2, j + (count * 100)] = (int)chData[2, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[2], ref chData[2, j + (count * 100)]);
                            chData[3, j + (count * 100)] = ((ChannelData[i][(j * 8) + 6] << 8) | ChannelData[i][(j * 8) + 7]);
                            if (tmp_data_type[i][3] == 0)
                            {
                                chData[3, j + (count * 100)] = (int)chData[3, j + (count * 100)] & 0xff;
                            }
                            Global.fun.usigned_to_signed(ch_data_type[3], ref chData[3, j + (count * 100)]);
                        }
                        chData[4, j] = 0;
                        int index = 0;
                        for (int k = 0; k < 8; k += 2)
                        {
                            chData[index + 5, j + (count * 100)] = (VfdStatus_ChannelData[i / 4][j * 8 + k] << 8) | VfdStatus_ChannelData[i / 4][j * 8 + k + 1];//chData[5, s]
                            Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref chData[index + 5, j + (count * 100)]);
                            index++;
                        }
                    }
                    count++;
                }
                Console.WriteLine("save_range =" + save_range.ToString() + "count = " + count.ToString());
                for(int i = 0 ; i < 4; i++)
                {
                    if (DI_Channel[i])
                    {
                        for (int j = 0; j < (chData.Length / 9); j++)
                        {
                            chData[i, j] = ((int)chData[i, j]) & DI_And_Val;
                        }
                    }
                    else if (DO_Channel[i])
                    {
                        for (int j = 0; j < (chData.Length / 9); j++)
                        {
                            chData[i, j] = ((int)chData[i, j]) & DO_And_Val;
                        }
                    }
                }
                UpdateGraph(chData);
            }
            // Re-enables the 16 DI and 16 DO check boxes, found by name anywhere in the form. Any
            // name that has no control is skipped.
            for (int i = 0; i < 16; i++)
            {
                CheckBox cbox = this.Controls.Find("DIChk" + (i + 1).ToString(), true).FirstOrDefault() as CheckBox;
                if (cbox != null)
                {
                    cbox.Enabled = true;
                }
                CheckBox cboxx = this.Controls.Find("DOChk" + (i + 1).ToString(), true).FirstOrDefault() as CheckBox;
                if (cboxx != null)
                {
                    cboxx.Enabled = true;
                }
            }
            waveformGraph1.xyCursor1.Visible = true;
            waveformGraph1.xyCursor2.Visible = true;
            waveformGraph1.xAxis.MajorDivisions.TickVisible = true;
            waveformGraph1.xAxis.MajorDivisions.LabelVisible = true;
            // Fixed mode keeps the axis ranges set above instead of scrolling, so the zoom and
            // cursor tools can work on the stored data.
            waveformGraph1.xAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
            waveformGraph1.xAxis.Visible = true;
            waveformGraph1.yAxis.MajorDivisions.TickVisible = true;
            waveformGraph1.yAxis.MajorDivisions.LabelVisible = true;
            waveformGraph1.yAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
            waveformGraph1.yAxis.Visible = true;
            WaveFormGridLine(true);
            RUN_btn.Image = Properties.Resources.RUN;
            RUN_btn.Text = "Record";
        }
        #endregion

        #region SubFunction

        #endregion

        #region Event

        /// <summary>
        /// Toggles recording. Start takes effect only if Set_Channel_Parameters succeeds; stop
        /// hands over to Scope_Stop_Process.
        /// </summary>
        private void RUN_btn_Click(object sender, EventArgs e)
        {
            if (Global.Scope_Run_flag == false)
            {
                // A failed channel check returns before any control, counter or flag changes.
                if (!(Set_Channel_Parameters()))
                {

                    return;
                }
                // Marks each channel as digital input or digital output from the text its address
                // box shows. A channel can be only one of the two, and both flags are cleared
                // first so the previous recording's marks do not carry over.
                for (int i = 0; i < 4; i++)
                {
                    DI_Channel[i] = false;
                    DO_Channel[i] = false;
                    ComboBox AddrCbo = this.Controls.Find("Address_cbo" + i.ToString(), true).FirstOrDefault() as ComboBox;

                    if (AddrCbo != null)
                    {
                        if (AddrCbo.Text.Contains("Digital input status"))
                            DI_Channel[i] = true;
                        else if (AddrCbo.Text.Contains("Digital output status"))
                            DO_Channel[i] = true;
                    }
                }
                DI_And_Val = 0;
                DO_And_Val = 0;
                // Bit i of each mask stands for check box i+1. Ticked boxes are disabled so the
                // masks stay in step with the boxes until Scope_Stop_Process enables them again.
                for (int i = 0; i < 16; i++)
                {
                    var chk = this.Controls.Find("DIChk" + (i + 1).ToString(), true).FirstOrDefault() as CheckBox;
                    if ((chk != null) && (chk.Checked == true))
                    {
                        DI_And_Val |= (1 << i);
                        chk.Enabled = false;
                    }
                    var chkk = this.Controls.Find("DOChk" + (i + 1).ToString(), true).FirstOrDefault() as CheckBox;
                    if ((chkk != null) && (chkk.Checked == true))
                    {
                        DO_And_Val |= (1 << i);
                        chkk.Enabled = false;
                    }
                }
                // Disable FRM1 Manager Button
                frm1.Frm1_and_PrManage_BtnEnable(false);

                scope_frm_save_btn.Enabled = false;
                scope_frm_load_file_btn.Enabled = false;
                scope_frm_save_jpg_btn.Enabled = false;
                scope_frm_clear_screen_btn.Enabled = false;
                scope_frm_zoom_in_btn.Enabled = false;
                scope_frm_zoom_out_btn.Enabled = false;
                Address_cbo0.Enabled = false;
                Address_cbo1.Enabled = false;
                Address_cbo2.Enabled = false;
                Address_cbo3.Enabled = false;

                // Recording restarts at block 0. Scope_Stop_Process later uses scope_count as the
                // wrap point.
                scope_count = 0;
                Scope.DoMonitor_Modbus_Count = 0;
                waveformGraph1.graph.ClearData();
                WaveFormGridLine(false);
                // The live view keeps 2000 points per plot. Scope_Stop_Process reads plot 5's
                // HistoryCount against this value to tell whether the buffer has wrapped.
                waveformGraph1.waveformPlot1.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot2.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot3.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot4.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot5.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot6.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot7.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot8.HistoryCapacity = 2000;
                waveformGraph1.waveformPlot9.HistoryCapacity = 2000;
                n_count500 = 0;
                Scope.DoMonitor_Network_Count = 0;
                // Default live view: 0..2000 with 20 divisions of 100, and y from -100000 to
                // 100000 in steps of 10000.
                if (Global.zoom_flag == false)
                {
                    set_xaxis_range(0, 2000 / 20, 0, 2000);
                    set_yaxis_range(-100000, 10000, -100000, 100000);
                }
                else
                {
                    // Maps a zoomed sample window back to live units by dividing by 100, with 20
                    // divisions (width / 2000 = width / 100 / 20). For example, 10000..30000
                    // becomes 100..300 with a division every 10.
                    set_xaxis_range(waveformGraph1.xAxis.Range.Minimum / 100, (waveformGraph1.xAxis.Range.Maximum - waveformGraph1.xAxis.Range.Minimum) / 2000, waveformGraph1.xAxis.Range.Minimum / 100, waveformGraph1.xAxis.Range.Maximum / 100);
                }
                waveformGraph1.xyCursor1.XPosition = 0;
                waveformGraph1.xyCursor2.XPosition = 0;
                waveformGraph1.xyCursor1.Visible = false;
                waveformGraph1.xyCursor2.Visible = false;
                // ScopeChart mode lets the axes follow incoming points while recording; the
                // cursors are hidden and parked at 0 because they only apply to the stopped view.
                waveformGraph1.xAxis.Mode = NationalInstruments.UI.AxisMode.ScopeChart;
                waveformGraph1.xAxis.MajorDivisions.TickVisible = false;
                waveformGraph1.xAxis.MajorDivisions.LabelVisible = true;
                waveformGraph1.xAxis.Visible = true;
                waveformGraph1.yAxis.Mode = NationalInstruments.UI.AxisMode.ScopeChart;
                waveformGraph1.yAxis.MajorDivisions.TickVisible = false;
                waveformGraph1.yAxis.MajorDivisions.LabelVisible = true;
                waveformGraph1.yAxis.Visible = true;
                RUN_btn.Image = Properties.Resources.Stop;
                RUN_btn.Text = "Stop";
                // The multiple is 5 over Ethernet and 1 over any other connection type.
                if (ConnSetting.ConnectType == ConnectType.Ethernet)
                    times_mutiple = 5;
                else
                    times_mutiple = 1;
                // The flag is set last, under the lock, so the rest of the form is ready before
                // recording is marked as running.
                lock (Global.Scope_RunLocker)
                {
                    Global.Scope_Run_flag = true;
                }

                // The receive watchdog timer is paused while timer1 runs the recording, and the
                // stop branch restarts it.
                frm1.DoRecvWatchDogTimer.Stop();
                timer1.Start();
            }
            else
            {
                // Scope_Stop_Process clears the run flag before the timers switch back.
                Scope_Stop_Process();
                frm1.DoRecvWatchDogTimer.Start();
                timer1.Stop();

            }
        }

        /// <summary>
        /// Sends each key release in an address box to the shared auto-complete routine.
        /// </summary>
        private void Address_cbo_KeyUp(object sender, KeyEventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            AutoCompleteCombo(cbo, e);
        }

        //AutoCompleteListBoxItem Function
        public void AutoCompleteCombo(ComboBox cbo, KeyEventArgs e)
        {
            // iFoundIndex and address_cb_text are fields, so they carry the last match and the
            // collected address text from one key release to the next.
            string typedValue; //typed Value on ComboBox
            object result = null; //AutoComplete result

            string autoCompletedText; //AutoComplete text after found(selected);
            string suffix;

            /* Item finds patterns - Begin*/
            switch (e.KeyCode)
            {
                // Backspace right after a match clears the whole box, so the selected completion
                // disappears at once instead of one character at a time.
                case Keys.Back:
                    if (iFoundIndex >= 0)
                    {
                        cbo.Text = "";
                        return;
                    }
                    break;
                // Enter puts the collected address text back into the box if any was collected,
                // then clears it for the next entry.
                case Keys.Return:

                    if (address_cb_text != null)
                        cbo.Text = address_cb_text;
                    address_cb_text = null;
                    return;
                case Keys.Tab:
                    break;
            }
            typedValue = cbo.Text;
            // FindString looks for the first item that starts with the typed text; a result of -1
            // means there is no match.
            iFoundIndex = cbo.FindString(typedValue);  //比對目前cbo 的text 是否有資料存在

            // Key codes in these ranges are appended to the collected address, a numpad key as
            // its digit. Any other key replaces it with the whole current text.
            if ((e.KeyValue >= 48 && e.KeyValue <= 57) ||  // key 0-9
                (e.KeyValue >= 65 && e.KeyValue <= 70) ||  // key A-F (a-f too)
                (e.KeyValue >= 96 && e.KeyValue <= 105))  // numpad 0-9
            {
                // Numpad codes 96-105 are shifted down by 48 to the characters '0'-'9'; for
                // example, numpad 7 (103) gives '7'. Letter codes 65-70 are appended as 'A'-'F'.
                address_cb_text += (char)(e.KeyValue >= 96 ? e.KeyValue - 48 : e.KeyValue);
            }
            else
                address_cb_text = typedValue;

            // On a match the collected address text is dropped, because the box now holds a
            // description.
            if (iFoundIndex >= 0)
            {
                address_cb_text = null;
                result = cbo.Items[iFoundIndex];  //將目前比對到的cbo values 項目放入"result"

                autoCompletedText = cbo.GetItemText(result);
                // The typed text is a prefix of the matched item, so the rest of the item can be
                // cut from it and selected. For example, "Out" against "Output frequency" selects
                // "put frequency", so the next keystroke replaces it.
                suffix = autoCompletedText.Substring(typedValue.Length);
                cbo.Text = typedValue.ToString() + suffix.ToString();
                cbo.SelectionStart = typedValue.Length;
                cbo.SelectionLength = suffix.Length;

            }
        }
        /// <summary>
        /// Links the address box to its parameter entry in Global.sMntrPrAtr and updates the
        /// channel's data type box and ch_data_type. For an even channel it also enables or
        /// disables the next channel's address box.
        /// </summary>
        private void Address_cbo_TextChanged(object sender, EventArgs e)
        {
            ComboBox addr_cbo = (ComboBox)sender;
            // The channel number is the last character of the control name, for example 2 for
            // "Address_cbo2".
            int channel = Convert.ToInt16(addr_cbo.Name.Remove(0, addr_cbo.Name.Length - 1));
            int iFound=0;

            ComboBox data_type = this.Controls.Find("Data_Type_cb" + channel.ToString(), true).FirstOrDefault() as ComboBox;
            //搜尋address 項目
            for (int i = 0; i < Global.MntrPrCnt; i++)
            {
                // Compares the text with each entry's description, matching case exactly.
                if (string.Compare(addr_cbo.Text, Global.sMntrPrAtr[i].ParameterDescription, false) == 0)                               //比較輸入文字與參數說明是否一致
                {
                    iFound = i;
                    break;
                }
                else if(string.Compare(addr_cbo.Text, Global.sMntrPrAtr[i].Address.ToString("X06"), false) == 0)
                {
                    // Text equal to an entry's address as six uppercase hex digits (0x2103 shows
                    // as "002103") is replaced by that entry's description. The new text raises
                    // this handler again, and it then matches by description.
                    addr_cbo.Text = Global.sMntrPrAtr[i].ParameterDescription; //更新address cbo's text
                    iFound = i;
                    break;
                }
            }
            //依照address 原始資料型態 更新資料型態項目 text.
            data_type.Text = Global.fun.Update_Data_Type_Text(Global.sMntrPrAtr[iFound].DataType);
            // If no entry matches, iFound stays 0, so the first entry's data type is used.
            ch_data_type[channel] = Global.sMntrPrAtr[iFound].DataType;     // update Channelwise data type
            #region Update下一個channel.enable 狀態
            // A 32-bit type on channel 0 or 2 uses both words of its pair, as the stop process
            // decodes them, so the following odd channel's address box is disabled.
            if ((channel % 2) == 0)
            {
                ComboBox cbo = this.Controls.Find("Address_cbo" + (channel + 1).ToString(), true).FirstOrDefault() as ComboBox;
                if (cbo != null)
                {
                    if(Global.sMntrPrAtr[iFound].DataType >= (byte)Data_Type.UNSIGNED_32_bits)
                        cbo.Enabled = false;
                    else
                        cbo.Enabled = true;
                }
                else
                {
                    // Shows a message when the next channel's address box cannot be found by name.
                    MessageBox.Show("Address_cbx " + (channel + 1).ToString() + " is NULL");
                }
            }
            #endregion
        }
        #endregion
    }
}
