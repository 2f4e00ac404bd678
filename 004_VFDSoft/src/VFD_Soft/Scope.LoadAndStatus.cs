/*
 * Loads a saved scope capture from a text or CSV file into the nine channel arrays and the graph.
 * It also handles the zoom and scale-recovery buttons and the watchdog that ends monitoring after
 * ten timer1 ticks without a reset. It keeps the drive status LEDs and fault text current from
 * Global.VFD_status on each timer2 tick, and opens the parameter manager, help and error-record
 * windows. The loader and the timers share the ch*_wave_Data arrays, the axis setup helpers and
 * the frm1.monitor flag, which decides whether a tick handles scale recovery or counts toward a
 * monitor failure.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace VFD_Soft
{
    public partial class Scope : Form
    {
        private void scope_frm_load_file_btn_Click(object sender, EventArgs e)
        {
            // Counts file lines by hand inside the foreach, so that each branch below can test the
            // line's position.
            int index=0;

            Encoding fileEncoding = Encoding.GetEncoding(1252);//ANSI

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = Global.scope_lastPath;
            openFileDialog1.Filter = "csv files(*.CSV)|*.CSV|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only a non-empty file name updates the remembered folder, which becomes the
                // dialog's start folder next time.
                if (openFileDialog1.FileName.Length > 0)
                {
                    Global.scope_lastPath = Path.GetDirectoryName(openFileDialog1.FileName);
                    Properties.Settings.Default.scope_lastPath = Global.scope_lastPath;
                }
                // Reads the whole file at once with code page 1252, so a very large capture is
                // held in memory in full while it is parsed.
                string[] file_lines = System.IO.File.ReadAllLines(openFileDialog1.FileName, Encoding.GetEncoding(1252));
                string[] split_ary;
                Int32 range_num = 0;
                // Stays false until the controller marker is seen and goes back to false at the
                // SCOPE end line. Only lines read while it is true are parsed as samples.
                bool valueReadFlag = false;

                foreach (string eachline in file_lines)
                {
                    if (index == 0)
                    {
                        // Splits at the first tab only, so an address that itself contains tabs
                        // stays whole in split_ary[1]. A line with no tab has no second element.
                        split_ary = file_lines[index].Split(new char[] { '\t' }, 2);
                        Address_cbo0.Text = split_ary[1];
                    }
                    else if (index == 1)
                    {
                        split_ary = file_lines[index].Split(new char[] { '\t' }, 2);
                        Address_cbo1.Text = split_ary[1];
                    }
                    else if (index == 2)
                    {
                        split_ary = file_lines[index].Split(new char[] { '\t' }, 2);
                        Address_cbo2.Text = split_ary[1];
                    }
                    else if (index == 3)
                    {
                        split_ary = file_lines[index].Split(new char[] { '\t' }, 2);
                        Address_cbo3.Text = split_ary[1];
                    }
                    else if (index == 6)
                    {
                        // The third '#'-separated field holds one character per channel. Each
                        // character's code is written in hex, and each two-digit pair is then read
                        // back as a decimal byte. For example, a character with code 0x12 gives
                        // "12", which becomes data type 12.
                        split_ary = file_lines[index].Split(new char[] { '#' }, 4);
                        char[] strdata = split_ary[2].ToCharArray();
                        string DataSubstr = "";
                        foreach (char substr in strdata)
                        {
                            int converInt = Convert.ToInt32(substr);
                            DataSubstr += String.Format("{0:X}", converInt);
                        }
                        // The offsets 0, 2, 4 and 6 line up with the four characters only when
                        // each character's code formats to exactly two hex digits.
                        ch_data_type[0] = Convert.ToByte(DataSubstr.Substring(0, 2));
                        ch_data_type[1] = Convert.ToByte(DataSubstr.Substring(2, 2));
                        ch_data_type[2] = Convert.ToByte(DataSubstr.Substring(4, 2));
                        ch_data_type[3] = Convert.ToByte(DataSubstr.Substring(6, 2));
                        // A 32-bit or float type on channel 0 disables the address box for channel
                        // 1, and the next check does the same for channels 2 and 3. The combo
                        // handlers further down keep the same pairing.
                        if (ch_data_type[0] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[0] == (byte)Data_Type.SINGLE_FLOAT)
                            Address_cbo1.Enabled = false;
                        if (ch_data_type[2] == (byte)Data_Type.UNSIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SIGNED_32_bits || ch_data_type[2] == (byte)Data_Type.SINGLE_FLOAT)
                            Address_cbo3.Enabled = false;
                        // Turns each parsed type code into the label the data type combo shows.
                        Data_Type_cb0.Text = Global.fun.Update_Data_Type_Text(Convert.ToUInt16(DataSubstr.Substring(0, 2)));
                        Data_Type_cb1.Text = Global.fun.Update_Data_Type_Text(Convert.ToUInt16(DataSubstr.Substring(2, 2)));
                        Data_Type_cb2.Text = Global.fun.Update_Data_Type_Text(Convert.ToUInt16(DataSubstr.Substring(4, 2)));
                        Data_Type_cb3.Text = Global.fun.Update_Data_Type_Text(Convert.ToUInt16(DataSubstr.Substring(6, 2)));
                    }
                    else
                    {
                        if (index == 7)
                        {
                             if (file_lines[index].ToString().Contains("EIP connect"))
                            {
                                times_mutiple = 5;
                            }
                            else
                            {
                                times_mutiple = 1;
                            }
                        }

                        if (index >= 7)
                        {
                            // The flag is set and then tested in the same pass, so the marker line
                            // itself also goes through the sample block. There it is dropped
                            // unless its second field happens to be SCOPE.
                            if (file_lines[index].ToUpper().Contains("= CONTROLLER =")) 	//mark the start index for scope data(data array)
                            {
                                valueReadFlag = true;
                            }
                        }
                    }

                    if (valueReadFlag)
                    {

                        // Splits on spaces and commas into at most 10 fields: time, then the
                        // channel values. More than 6 fields marks an 8-channel capture.
                        split_ary = file_lines[index].Split(new char[] { ' ', ',' }, 10);

                        // Whitespace is removed only from the copy used for the SCOPE end test.
                        // The values are parsed from the raw fields.
                        String second_field = System.Text.RegularExpressions.Regex.Replace(split_ary[1], @"\s", "");

                        // Accepts a line as the next sample only when its time text equals the
                        // expected time for that position, written with Convert.ToString. For the
                        // first sample with a multiplier of 1, (0+1)*0.0002*1 gives "0.0002".
                        // Lines whose time does not match are not stored; they only go on to the
                        // SCOPE test.
                        if (String.Equals(split_ary[0], Convert.ToString((range_num + 1) * 0.0002 * times_mutiple), StringComparison.OrdinalIgnoreCase))//time quit
						{
                            // Each array is written at range_num directly, so its current length
                            // caps how many samples one file can hold.
                            ch1_wave_Data[range_num] = Convert.ToDouble(split_ary[1]);
                            // Passes the stored value by ref with its channel's parsed data type,
                            // so the helper can rewrite it in place according to that type.
                            Global.fun.usigned_to_signed(ch_data_type[0], ref ch1_wave_Data[range_num]);

                            ch2_wave_Data[range_num] = Convert.ToDouble(split_ary[2]);
                            Global.fun.usigned_to_signed(ch_data_type[1], ref ch2_wave_Data[range_num]);

                            ch3_wave_Data[range_num] = Convert.ToDouble(split_ary[3]);
                            Global.fun.usigned_to_signed(ch_data_type[2], ref ch3_wave_Data[range_num]);

                            ch4_wave_Data[range_num] = Convert.ToDouble(split_ary[4]);
                            Global.fun.usigned_to_signed(ch_data_type[3], ref ch4_wave_Data[range_num]);

                            // Channel 5 has no column in the file and is always zero.
                            ch5_wave_Data[range_num] = 0;

                            if (split_ary.Length > 6)//8ch scope
                            {
                                ch6_wave_Data[range_num] = Convert.ToDouble(split_ary[5]);
                                Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref ch6_wave_Data[range_num]);

                                ch7_wave_Data[range_num] = Convert.ToDouble(split_ary[6]);
                                Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref ch7_wave_Data[range_num]);

                                ch8_wave_Data[range_num] = Convert.ToDouble(split_ary[7]);
                                Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref ch8_wave_Data[range_num]);

                                ch9_wave_Data[range_num] = Convert.ToDouble(split_ary[8]);
                                Global.fun.usigned_to_signed((byte)Data_Type.SIGNED_16_bits, ref ch9_wave_Data[range_num]);

                            }
							else
                            {
                                // A 4-channel file zeroes channels 6 to 9. The readouts below then
                                // show "0" for them because of their zero test.
                                ch6_wave_Data[range_num] = 0;
                                ch7_wave_Data[range_num] = 0;
                                ch8_wave_Data[range_num] = 0;
                                ch9_wave_Data[range_num] = 0;
                            }

                            range_num++;
						}
						else 
						{
                            if (String.Equals(second_field, "SCOPE", StringComparison.OrdinalIgnoreCase))
                            {
                                // Trims every array to the sample count so that only the read
                                // samples are plotted. This includes channel 5, which holds only
                                // zeros.
                                Array.Resize(ref ch1_wave_Data, range_num);
                                Array.Resize(ref ch2_wave_Data, range_num);
                                Array.Resize(ref ch3_wave_Data, range_num);
                                Array.Resize(ref ch4_wave_Data, range_num);
                                Array.Resize(ref ch5_wave_Data, range_num);
                                Array.Resize(ref ch6_wave_Data, range_num);
                                Array.Resize(ref ch7_wave_Data, range_num);
                                Array.Resize(ref ch8_wave_Data, range_num);
                                Array.Resize(ref ch9_wave_Data, range_num);

                                // Readouts come from sample 100000, the default cursor position,
                                // when the file has more than 100000 samples. Otherwise they come
                                // from the last sample. With no samples at all, no readouts are
                                // changed.
                                if (range_num > 100000)
                                {
                                    value_0.Text = ch1_wave_Data[100000].ToString();
                                    value_1.Text = ch2_wave_Data[100000].ToString();
                                    value_2.Text = ch3_wave_Data[100000].ToString();
                                    value_3.Text = ch4_wave_Data[100000].ToString();

                                    // Channels 6 to 9 are shown with PlotData_offset removed and
                                    // divided by vfdstatus_valuegain. A raw zero skips that
                                    // scaling and shows "0".
                                    if (ch6_wave_Data[100000] != 0)
                                        value_4.Text = ((ch6_wave_Data[100000] - PlotData_offset[5]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_4.Text = "0";

                                    if (ch7_wave_Data[100000] != 0)
                                        value_5.Text = ((ch7_wave_Data[100000] - PlotData_offset[6]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_5.Text = "0";

                                    if (ch8_wave_Data[100000] != 0)
                                        value_6.Text = ((ch8_wave_Data[100000] - PlotData_offset[7]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_6.Text = "0";

                                    if (ch9_wave_Data[100000] != 0)
                                        value_7.Text = ((ch9_wave_Data[100000] - PlotData_offset[8]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_7.Text = "0";
                                }
                                else if (range_num>=1)
                                {
                                    value_0.Text = ch1_wave_Data[range_num - 1].ToString();
                                    value_1.Text = ch2_wave_Data[range_num - 1].ToString();
                                    value_2.Text = ch3_wave_Data[range_num - 1].ToString();
                                    value_3.Text = ch4_wave_Data[range_num - 1].ToString();

                                    if (ch6_wave_Data[range_num - 1] != 0)
                                        value_4.Text = ((ch6_wave_Data[range_num - 1] - PlotData_offset[5]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_4.Text = "0";

                                    if (ch7_wave_Data[range_num - 1] != 0)
                                        value_5.Text = ((ch7_wave_Data[range_num - 1] - PlotData_offset[6]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_5.Text = "0";

                                    if (ch8_wave_Data[range_num - 1] != 0)
                                        value_6.Text = ((ch8_wave_Data[range_num - 1] - PlotData_offset[7]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_6.Text = "0";

                                    if (ch9_wave_Data[range_num - 1] != 0)
                                        value_7.Text = ((ch9_wave_Data[range_num - 1] - PlotData_offset[8]) / vfdstatus_valuegain).ToString();
                                    else
                                        value_7.Text = "0";
                                }

                                // Clears the flag so that no later line is treated as a sample.
                                valueReadFlag = false;
                                waveformGraph1.xyCursor1.Visible = true;
                                waveformGraph1.xyCursor2.Visible = true;
                                waveformGraph1.xAxis.Visible = true;
                                waveformGraph1.xAxis.MajorDivisions.TickVisible = true;
                                waveformGraph1.xAxis.MajorDivisions.LabelVisible = true;
                                waveformGraph1.yAxis.Visible = true;
                                waveformGraph1.yAxis.MajorDivisions.TickVisible = true;
                                waveformGraph1.yAxis.MajorDivisions.LabelVisible = true;
                                WaveFormGridLine(true);
                                // Clears old traces and sets each plot's history to 200000 points
                                // before appending, so that a full-length capture fits.
                                waveformGraph1.graph.ClearData();
                                waveformGraph1.waveformPlot1.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot2.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot3.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot4.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot5.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot6.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot7.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot8.HistoryCapacity = 200000;
                                waveformGraph1.waveformPlot9.HistoryCapacity = 200000;
                                waveformGraph1.yAxis.MajorDivisions.Base = -36000;
                                waveformGraph1.yAxis.MajorDivisions.Interval = 6000;
                                // Fixes the y scale at ±36000 in divisions of 6000, starting from
                                // -36000, for the loaded data.
                                waveformGraph1.yAxis.Range = new NationalInstruments.UI.Range(-36000, 36000);
                                waveformGraph1.xyCursor1.XPosition = 100000;
                                waveformGraph1.xyCursor2.XPosition = 100000;
                                waveformGraph1.waveformPlot1.PlotYAppend(ch1_wave_Data);
                                waveformGraph1.waveformPlot2.PlotYAppend(ch2_wave_Data);
                                waveformGraph1.waveformPlot3.PlotYAppend(ch3_wave_Data);
                                waveformGraph1.waveformPlot4.PlotYAppend(ch4_wave_Data);
                                waveformGraph1.waveformPlot5.PlotYAppend(ch5_wave_Data);
                                waveformGraph1.waveformPlot6.PlotYAppend(ch6_wave_Data);
                                waveformGraph1.waveformPlot7.PlotYAppend(ch7_wave_Data);
                                waveformGraph1.waveformPlot8.PlotYAppend(ch8_wave_Data);
                                waveformGraph1.waveformPlot9.PlotYAppend(ch9_wave_Data);
                                // Resets the count and leaves the loop, so any lines after the
                                // SCOPE line are not read.
                                range_num = 0;

                                break;
                            }
                        }
                    }
                    index++;
                }
                // Runs whether or not a SCOPE line was found, so every array ends at 200000
                // entries. Array.Resize keeps the existing values and fills the new entries with
                // zero.
                Array.Resize(ref ch1_wave_Data, 200000);
                Array.Resize(ref ch2_wave_Data, 200000);
                Array.Resize(ref ch3_wave_Data, 200000);
                Array.Resize(ref ch4_wave_Data, 200000);
                Array.Resize(ref ch5_wave_Data, 200000);
                Array.Resize(ref ch6_wave_Data, 200000);
                Array.Resize(ref ch7_wave_Data, 200000);
                Array.Resize(ref ch8_wave_Data, 200000);
                Array.Resize(ref ch9_wave_Data, 200000);
                index = 0;
            }
            openFileDialog1.Dispose();
            // Requests a collection, which can reclaim the arrays that Array.Resize replaced.
            GC.Collect();
        }

        /// <summary>
        /// Puts both cursors at 100000 and sets the y view to ±12000 with divisions of 2000. The x
        /// view is reset to 0 to 200000 only while not monitoring.
        /// </summary>
        private void scope_frm_zoom_all_btn_Click(object sender, EventArgs e)
        {
            Global.zoom_flag = true;
            waveformGraph1.xyCursor1.XPosition = 100000;
            waveformGraph1.xyCursor2.XPosition = 100000;
            if (!frm1.monitor)
            {
                // The arguments are base, interval, minimum and maximum, in the same order as the
                // zoom handlers use.
                set_xaxis_range(0, 10000, 0, 200000);
            }
            set_yaxis_range(-12000, 2000, -12000, 12000);
        }

        private void scope_frm_zoom_in_btn_Click(object sender, EventArgs e)
        {
            // Narrows each axis by 10000 at both ends, unless that would make the minimum equal
            // the maximum. For example, a range of 0 to 20000 would become 10000 to 10000, so it
            // is left as it is.
            if (waveformGraph1.xAxis.Range.Minimum + 10000 != waveformGraph1.xAxis.Range.Maximum - 10000)
                set_xaxis_range(waveformGraph1.xAxis.MajorDivisions.Base, waveformGraph1.xAxis.MajorDivisions.Interval, waveformGraph1.xAxis.Range.Minimum + 10000, waveformGraph1.xAxis.Range.Maximum - 10000);
            if (waveformGraph1.yAxis.Range.Minimum + 10000 != waveformGraph1.yAxis.Range.Maximum - 10000)
                set_yaxis_range(waveformGraph1.yAxis.MajorDivisions.Base, waveformGraph1.yAxis.MajorDivisions.Interval, waveformGraph1.yAxis.Range.Minimum + 10000, waveformGraph1.yAxis.Range.Maximum - 10000);
        }

        private void scope_frm_zoom_out_btn_Click(object sender, EventArgs e)
        {
                // Widens both axes by 10000 at each end on every click, keeping the current base
                // and interval. There is no upper limit.
                set_xaxis_range(waveformGraph1.xAxis.MajorDivisions.Base, waveformGraph1.xAxis.MajorDivisions.Interval, waveformGraph1.xAxis.Range.Minimum - 10000, waveformGraph1.xAxis.Range.Maximum + 10000);
                set_yaxis_range(waveformGraph1.yAxis.MajorDivisions.Base, waveformGraph1.yAxis.MajorDivisions.Interval, waveformGraph1.yAxis.Range.Minimum - 10000, waveformGraph1.yAxis.Range.Maximum + 10000);
        }

        /// <summary>
        /// Serves two roles. When not monitoring, it applies a pending scale recovery. While
        /// monitoring, it counts ticks toward a communication failure.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!frm1.monitor && Global.scale_recovery_flag)
            {
                waveformGraph1.xyCursor1.XPosition = 100000;
                waveformGraph1.xyCursor2.XPosition = 100000;
                // The recovery view is 0 to 200000 on x, and ±100000 on y in divisions of 10000.
                set_xaxis_range(0, 10000, 0, 200000);
                set_yaxis_range(-100000, 10000, -100000, 100000);
                // Clearing the flag makes recovery happen only once for each request.
                Global.scale_recovery_flag = false;
            }
            else if (frm1.monitor)
            {
                // Each tick adds one to the failure count while holding DoMonitor_WDTLocker. Ten
                // ticks without a reset of the count stop monitoring.
                lock (DoMonitor_WDTLocker)
                {
                    DoMonitor_receive_error_count++;
                }
                    if (DoMonitor_receive_error_count >= 10)
                {
                    string Exp = String.Empty;
                    string Caption = "Error";
                    // Monitoring is switched off and a status of 3 is set before the monitor
                    // thread is aborted. The 200 ms sleep comes between these two steps.
                    frm1.monitor = false;
                    System.Threading.Thread.Sleep(200);
                    frm1.monitor_thread_status = 3;
                    frm1.monitor_thread.Abort();
                    DoMonitor_receive_error_count = 0;
                    Global.communication_flag = false;
                    // The recording ends as on Stop (review, buttons, run flag), so a reconnect does not restart the stream.
                    Scope_Stop_Process();
                    timer1.Stop();

                    frm1.led1.Value = false;
                    frm1.connect_status_tb.Text = " ";
                    frm1.connectToolStripMenuItem.Text = "Connect";
                    frm1.connect_btn.Text = "Connect";
                    frm1.connect_btn.Image = Properties.Resources.Off_Line;
                    // Disables every action that needs the drive, both here and on the parameter
                    // manager, to match the disconnected state shown on the main form.
                    RUN_btn.Enabled = false;
                    Global.pr_manager_frm.vfd_rd_btn.Enabled = false;
                    Global.pr_manager_frm.vfd_wr_all_btn.Enabled = false;
                    Global.pr_manager_frm.compare_vfd_btn.Enabled = false;
                    Global.pr_manager_frm.pr_wizard_btn.Enabled = false;
                    Global.scope_frm.RUN_btn.Enabled = false;
                    // A failure to close the port does not stop the handler. Its message is put at
                    // the front of the error text instead.
                    try
                    {
                        if (Global.ComPort.IsOpen)
                        {
                            Global.ComPort.Close();
                        }
                    }
                    catch (Exception Ex)
                    {
                        Exp = Ex.Message;
                    }

                    Exp += "VFD monitor fail. Please check VFD communication";
                    // The box is shown only when Global.Exception_flag is false.
                    if (Global.Exception_flag == false)
                    {
                        System.Windows.Forms.MessageBox.Show(Exp, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the zoom flag and marks a scale recovery. While monitoring, the flag stays set,
        /// because timer1_Tick acts on it only once monitoring is off.
        /// </summary>
        private void recovery_btn_Click(object sender, EventArgs e)
        {
            Global.scale_recovery_flag = true;
            Global.zoom_flag = false;
            if (!frm1.monitor)
                timer1_Tick(sender, e);   // timer1 runs only while recording: the review applies it at once
        }

        /// <summary>
        /// Selecting index 4, 5 or 6 for channel 0 disables the channel 1 address; any other index
        /// enables it again.
        /// </summary>
        private void First_Data_Type_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Data_Type_cb0.SelectedIndex == 4 || Data_Type_cb0.SelectedIndex == 5 || Data_Type_cb0.SelectedIndex == 6)
            {
                Address_cbo1.Enabled = false;        
            }
            else
            {
                Address_cbo1.Enabled = true; 
            }
        }

        /// <summary>
        /// Does the same for channel 2 and the channel 3 address.
        /// </summary>
        private void Third_Data_Type_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Data_Type_cb2.SelectedIndex == 4 || Data_Type_cb2.SelectedIndex == 5 || Data_Type_cb2.SelectedIndex == 6)
            {
                Address_cbo3.Enabled = false;
            }
            else
            {
                Address_cbo3.Enabled = true;
            }
        }

        private void scope_Help_Click(object sender, EventArgs e)
        {
            // Opens the help file with entry 7 for this form.
            Global.fun.Open_Help_File(this,7);
        }

        /// <summary>
        /// Shows the parameter manager if it is hidden, restores it if it is minimised, and
        /// otherwise brings it to the front. Only one instance is used, through
        /// Global.pr_manager_frm.
        /// </summary>
        private void scope_parameters_btn_Click(object sender, EventArgs e)
        {
            if (Global.pr_manager_frm.Visible == false)
            {
                Global.pr_manager_frm.Show();
            }
            else
            {
                if (Global.pr_manager_frm.WindowState == FormWindowState.Minimized)
                {
                    Global.pr_manager_frm.WindowState = FormWindowState.Normal;
                }
                else
                {
                    Global.pr_manager_frm.Focus();
                }
            }
        }

        /// <summary>
        /// Reads the drive information once before timer2 starts, and from then on polls the
        /// status.
        /// </summary>
        private void ScopeForm_Shown(object sender, EventArgs e)
        {
            Drive_information_Get();
            timer2.Start();
        }

        /// <summary>
        /// Each tick redraws the status LEDs and fault text from the last status byte in
        /// Global.VFD_status.
        /// </summary>
        private void timer2_status_Tick(object sender, EventArgs e)
        {
            DriveStatus_Get(Global.VFD_status);
        }

        /// <summary>
        /// Reads bits 0 to 1 as the run state and bits 3 to 4 as the direction state. For example,
        /// value 27 gives runbit (192 &amp; 192) &gt;&gt; 6 = 3 and upbit (27 &amp; 24) &gt;&gt; 3
        /// = 3, which lights Run and Rev steadily. Bit 2 is clear, so Jog is off.
        /// </summary>
        private void DriveStatus_Get(byte value)
        {
            // The byte cast after shifting left by 6 drops every bit except bits 0 and 1, and the
            // shift back gives a value from 0 to 3.
            byte runbit = (byte)((byte)((byte)(value << 6) & 192) >> 6);
            byte upbit = (byte)((value & 24) >> 3);


            switch (runbit)
            {
                case 0:
                    Run_scope_led.Value = false;
                    Stop_scope_led.Value = true;

                    break;
                // In state 1, Stop stays lit and Run toggles on each tick, so Run blinks at the
                // timer2 rate.
                case 1:
                    Stop_scope_led.Value = true;
                    if (!Run_scope_led.Value)
                        Run_scope_led.Value = true;
                    else
                        Run_scope_led.Value = false;

                    break;
                // In state 2, Run stays lit and Stop toggles, so Stop blinks.
                case 2:
                    Run_scope_led.Value = true;
                    if (!Stop_scope_led.Value)
                        Stop_scope_led.Value = true;
                    else
                        Stop_scope_led.Value = false;

                    break;
                case 3:
                    Run_scope_led.Value = true;
                    Stop_scope_led.Value = false;
                    break;

            }

            if ((value & 4) != 0)
            {
                Jog_scope_led.Value = true;
            }
            else
            {
                Jog_scope_led.Value = false;
            }
            switch (upbit)
            {
                case 0:
                    Rev_scope_led.Value = false;
                    Fwd_scope_led.Value = true;
                    break;
                // In direction state 1, Fwd stays lit and Rev blinks. State 2 below does the
                // reverse.
                case 1:
                    if (Rev_scope_led.Value)
                        Rev_scope_led.Value = false;
                    else
                        Rev_scope_led.Value = true;

                    Fwd_scope_led.Value = true;
                    break;
                case 2:
                    Rev_scope_led.Value = true;

                    if (!Fwd_scope_led.Value)
                        Fwd_scope_led.Value = true;
                    else
                        Fwd_scope_led.Value = false;

                    break;
                case 3:
                    Rev_scope_led.Value = true;
                    Fwd_scope_led.Value = false;
                    break;

            }
            // Only the low byte of monitor_address.A_2118 is used as the fault code, and it
            // indexes Global.faultTb directly.
            byte FaultList = (byte)((byte)(Global.monitor_address.A_2118) & 0xff);

            // A non-zero code is shown in red with its description and lights the error LED. Zero
            // shows a green message.
            if (FaultList != 0)
            {
                textBox2.Text = FaultList.ToString();
                textBox3.Text = Global.faultTb[FaultList].FaultDescription;
                textBox2.ForeColor = System.Drawing.Color.Red;
                textBox3.ForeColor = System.Drawing.Color.Red;
                Error_scope_led.Value = true;

            }
            else
            {
                textBox2.Text = "0";
                textBox3.Text = "No errors occured";

                textBox2.ForeColor = System.Drawing.Color.Green;
                textBox3.ForeColor = System.Drawing.Color.Green;

                Error_scope_led.Value = false;
            }
        }

        /// <summary>
        /// Opens the error record window, loads its records and starts its timer on the first show.
        /// Later clicks only restore it or focus it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (Errfrm.Visible == false)
            {
                Errfrm.Show();
                Errfrm.UpdateErrRecord();
                Errfrm.timer1.Start();
            }
            else
            {
                if (Errfrm.WindowState == FormWindowState.Minimized)
                    Errfrm.WindowState = FormWindowState.Normal;
                else
                    Errfrm.Focus();
            }
        }

        /// <summary>
        /// Scales all the controls by the ratio of the current size to the size stored in
        /// Form_width and Form_height.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            float newx = (this.Width) / Form_width;
            float newy = (this.Height) / Form_height;
            Global.fun.SetControls(newx, newy, this);

        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then hands off to Form's
        /// own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
