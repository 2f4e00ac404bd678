/*
 * Drives the four channels of the scope window. Set_Channel_Parameters turns each channel's
 * address text into either a list index or a raw page and address. It then hands each valid
 * channel to other code through Global change flags, waiting on Global.scope_parameter_set_flag
 * before moving to the next channel. SetDataType and SetHexDecimalType copy combo selections into
 * ch_data_type and the *_hexdecimal fields, which SetValueText later reads to choose decimal or
 * hex display of the live values. The remaining handlers set plot colors and visibility, open a
 * keypad window, clear the graph and save a screenshot of the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Diagnostics;
using System.IO;
using System.Drawing.Design;
using System.Globalization;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;

namespace VFD_Soft
{
    public partial class Scope : Form
    {
        /// <summary>
        /// Returns true only when all four channel texts are accepted and every attempted write is
        /// acknowledged within its timeout; otherwise it shows an error box and returns false.
        /// Invalid channels are skipped, but valid ones are still written before the final check
        /// reports the invalid ones, so a false result can leave some channels already changed.
        /// msg_str gathers lines from every step, so a write-failure box also lists any invalid
        /// channels found earlier.
        /// </summary>
        private bool Set_Channel_Parameters()
        {
            bool find = false;
            string msg_str = null;
            string cap_str = "INPUT ERROR";

            // The error flags are fields reset on each call. They mark channels whose text was
            // neither a list entry nor a valid six-digit hex address, and they later decide which
            // channels get written.
            ch1_wr_error = false;
            ch2_wr_error = false;
            ch3_wr_error = false;
            ch4_wr_error = false;

            find = false;

            // Channels 1 and 3 match the typed text against their own combo items, while channels
            // 2 and 4 match against the first Global.MntrPrCnt parameter descriptions. The
            // comparison is case-sensitive and the first match wins. A match stores its position
            // as the channel's index and locks the data-type combo.
            for (int i = 0; i < Address_cbo0.Items.Count; i++)
            {
                if (String.Compare(Address_cbo0.Items[i].ToString(), Address_cbo0.Text, false) == 0)
                {
                    find = true;
                    Data_Type_cb0.Enabled = false;
                    Global.address_one_index = i;
                    break;
                }
            }

            // When the text matched a list entry, ch_data_type[0] is not touched here and keeps
            // whatever SetDataType or an earlier call stored.
            if (!find)
            {
                // Unmatched text must be exactly six characters and pass Global.fun.Ckeck_input(0,
                // ...). The first two characters are read as the hex page and the last four as the
                // hex address, so "01A0B4" gives page 0x01 and address 0xA0B4. Index 255 marks the
                // channel as a raw address rather than a list entry.
                if ((Address_cbo0.Text.Length == 6) && (Global.fun.Ckeck_input(0, Address_cbo0.Text)))
                {
                    Global.address_one_index = 255;
                    frm1.Address_one_cbo_address_page = byte.Parse(Address_cbo0.Text.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    frm1.Address_one_cbo_address = ushort.Parse(Address_cbo0.Text.Substring(2, 4), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    ch1_wr_error = true;
                    msg_str += "The number of channel 1 is invalid." + Environment.NewLine;
                }

                // This is set even when the input is invalid; the pairing check below reads it only
                // for a valid channel 1, since an invalid one has no address to pair with.
                ch_data_type[0] = (byte)(Data_Type_cb0.SelectedIndex + 1);
            }

            find = false;

            // Unlike channel 1, this lookup searches Global.sMntrPrAtr directly, so
            // address_two_index is a position in that array.
            for (int i = 0; i < Global.MntrPrCnt; i++)
            {
                if (String.Compare(Global.sMntrPrAtr[i].ParameterDescription, Address_cbo1.Text, false) == 0)
                {
                    find = true;
                    Data_Type_cb1.Enabled = false;
                    Global.address_two_index = i;
                    break;
                }
            }

            if (!find)
            {
                // Same six-digit hex rule as channel 1, filling the channel 2 page and address on
                // frm1.
                if ((Address_cbo1.Text.Length == 6) && (Global.fun.Ckeck_input(0, Address_cbo1.Text)))
                {
                    Global.address_two_index = 255;
                    frm1.Address_two_cbo_address_page = byte.Parse(Address_cbo1.Text.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    frm1.Address_two_cbo_address = ushort.Parse(Address_cbo1.Text.Substring(2, 4), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    ch2_wr_error = true;
                    msg_str += "The number of channel 2 is invalid." + Environment.NewLine;
                }

                ch_data_type[1] = (byte)(Data_Type_cb1.SelectedIndex + 1);
            }

            find = false;

            // Channel 3 repeats the channel 1 pattern against the items of Address_cbo2.
            for (int i = 0; i < Address_cbo2.Items.Count; i++)
            {
                if (String.Compare(Address_cbo2.Items[i].ToString(), Address_cbo2.Text, false) == 0)
                {
                    find = true;
                    Data_Type_cb2.Enabled = false;
                    Global.address_three_index = i;
                    break;
                }
            }

            if (!find)
            {
                if ((Address_cbo2.Text.Length == 6) && (Global.fun.Ckeck_input(0, Address_cbo2.Text)))
                {
                    Global.address_three_index = 255;
                    frm1.Address_three_cbo_address_page = byte.Parse(Address_cbo2.Text.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    frm1.Address_three_cbo_address = ushort.Parse(Address_cbo2.Text.Substring(2, 4), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    ch3_wr_error = true;
                    msg_str += "The number of channel 3 is invalid." + Environment.NewLine;
                }

                ch_data_type[2] = (byte)(Data_Type_cb2.SelectedIndex + 1);
            }

            find = false;

            // Channel 4 repeats the channel 2 pattern against the parameter descriptions.
            for (int i = 0; i < Global.MntrPrCnt; i++)
            {
                if (String.Compare(Global.sMntrPrAtr[i].ParameterDescription, Address_cbo3.Text, false) == 0)
                {
                    find = true;
                    Data_Type_cb3.Enabled = false;
                    Global.address_four_index = i;
                    break;
                }
            }

            if (!find)
            {
                if ((Address_cbo3.Text.Length == 6) && (Global.fun.Ckeck_input(0, Address_cbo3.Text)))
                {
                    Global.address_four_index = 255;
                    frm1.Address_four_cbo_address_page = byte.Parse(Address_cbo3.Text.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    frm1.Address_four_cbo_address = ushort.Parse(Address_cbo3.Text.Substring(2, 4), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    ch4_wr_error = true;
                    msg_str += "The number of channel 4 is invalid." + Environment.NewLine;
                }

                ch_data_type[3] = (byte)(Data_Type_cb3.SelectedIndex + 1);
            }

            // Inside the channel's lock, the acknowledgement flag is cleared before the change
            // flag is raised. This order keeps the clear from wiping out an acknowledgement that
            // arrives after the change becomes visible. The wait then polls for the flag to turn
            // true again.
            if (!ch1_wr_error)
            {
                // Write channel 1 address and wait write operation complete
                lock (Global.FirstaddressLocker)
                {
                    Global.scope_parameter_set_flag = false;
                    Global.address_one_change = true;
                }

                // A timeout adds a COM port line to the lines already collected and ends the
                // method with false once the box is dismissed with OK. The remaining channels are
                // not written.
                if (!WaitSetChannelComplete(1000))
                {
                    msg_str += "Channel 1 write error. Please check COM port" + Environment.NewLine;

                    var error_result = MessageBox.Show(msg_str, cap_str, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (error_result == System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            // When channel 1 is valid and holds a 32-bit or float type, channel 2 is overridden
            // with the address two above channel 1 on the same page, whatever was typed for
            // channel 2. For example, page 0x01 address 0xA0B4 gives channel 2 page 0x01 address
            // 0xA0B6. Channel 2's own text must still have been valid to get here.
            if (!ch2_wr_error)
            {
                // Write channel 2 address and wait write operation complete
                if (!ch1_wr_error && ((ch_data_type[0] == (byte)Data_Type.UNSIGNED_32_bits) || (ch_data_type[0] == (byte)Data_Type.SIGNED_32_bits) || (ch_data_type[0] == (byte)Data_Type.SINGLE_FLOAT)))
                {
                    Global.address_two_index = 255;

                    // Raw six-digit channel 1 text reuses the parsed page and address; a list
                    // match takes AddressPage and Address from sMntrPrAtr at address_one_index.
                    // The ushort cast wraps, so 0xFFFF plus 2 becomes 0x0001.
                    if ((Address_cbo0.Text.Length == 6) && (Global.fun.Ckeck_input(0, Address_cbo0.Text)))
                    {
                        frm1.Address_two_cbo_address_page = frm1.Address_one_cbo_address_page;
                        frm1.Address_two_cbo_address = (ushort)(frm1.Address_one_cbo_address + 2);
                    }
                    else
                    {
                        frm1.Address_two_cbo_address_page = Global.sMntrPrAtr[Global.address_one_index].AddressPage;
                        frm1.Address_two_cbo_address = (ushort)(Global.sMntrPrAtr[Global.address_one_index].Address + 2);
                    }
                }

                // Each channel has its own locker object, and the flag pair is always set inside
                // it.
                lock (Global.SecondaddressLocker)
                {
                    Global.scope_parameter_set_flag = false;
                    Global.address_two_change = true;
                }

                if (!WaitSetChannelComplete(1000))
                {
                    msg_str += "Channel 2 write error. Please check COM port" + Environment.NewLine;

                    var error_result = MessageBox.Show(msg_str, cap_str, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (error_result == System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            if (!ch3_wr_error)
            {
                // Write channel 3 address and wait write operation complete
                lock (Global.ThirdaddressLocker)
                {
                    Global.scope_parameter_set_flag = false;
                    Global.address_three_change = true;
                }

                if (!WaitSetChannelComplete(1000))
                {
                    msg_str += "Channel 3 write error. Please check COM port" + Environment.NewLine;

                    var error_result = MessageBox.Show(msg_str, cap_str, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (error_result == System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            // Channel 4 pairs with channel 3 exactly as channel 2 pairs with channel 1, including
            // the overwrite of address_four_index with 255.
            if (!ch4_wr_error)
            {
                // Write channel 4 address and wait write operation complete
                if (!ch3_wr_error && ((ch_data_type[2] == (byte)Data_Type.UNSIGNED_32_bits) || (ch_data_type[2] == (byte)Data_Type.SIGNED_32_bits) || (ch_data_type[2] == (byte)Data_Type.SINGLE_FLOAT)))
                {
                    Global.address_four_index = 255;

                    if ((Address_cbo2.Text.Length == 6) && (Global.fun.Ckeck_input(0, Address_cbo2.Text)))
                    {
                        frm1.Address_four_cbo_address_page = frm1.Address_three_cbo_address_page;
                        frm1.Address_four_cbo_address = (ushort)(frm1.Address_three_cbo_address + 2);
                    }
                    else
                    {
                        frm1.Address_four_cbo_address_page = Global.sMntrPrAtr[Global.address_three_index].AddressPage;
                        frm1.Address_four_cbo_address = (ushort)(Global.sMntrPrAtr[Global.address_three_index].Address + 2);
                    }
                }

                lock (Global.FourthaddressLocker)
                {
                    Global.scope_parameter_set_flag = false;
                    Global.address_four_change = true;
                }

                if (!WaitSetChannelComplete(1000))
                {
                    msg_str += "Channel 4 write error. Please check COM port" + Environment.NewLine;

                    var error_result = MessageBox.Show(msg_str, cap_str, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (error_result == System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            // Reached only when every attempted write was acknowledged. Any invalid channel still
            // fails the whole call here, after the valid channels have been written.
            if (ch1_wr_error || ch2_wr_error || ch3_wr_error || ch4_wr_error)
            {
                msg_str += "Recording stop. Please enter correct value." + Environment.NewLine;
                var error_result = MessageBox.Show(msg_str, cap_str, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (error_result == System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
            }

            // The tab labels show the typed text rather than any paired address, and they change
            // only when the whole call succeeds.
            tabctrl_label_channel1.Text = Address_cbo0.Text;
            tabctrl_label_channel2.Text = Address_cbo1.Text;
            tabctrl_label_channel3.Text = Address_cbo2.Text;
            tabctrl_label_channel4.Text = Address_cbo3.Text;

            return true;
        }

        /// <summary>
        /// Polls the shared flag every 30 ms on the calling thread. It returns true on the first
        /// poll that sees the flag set, and false once timeout milliseconds have elapsed. A zero or
        /// negative timeout returns false without checking the flag. The caller stays blocked for
        /// up to about timeout plus one 30 ms sleep.
        /// </summary>
        private bool WaitSetChannelComplete(int timeout = 1000)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            while (sw.ElapsedMilliseconds < timeout)
            {
                if (Global.scope_parameter_set_flag) return true;

                System.Threading.Thread.Sleep(30);
            }

            return false;
        }

        private void SetValueText1(string value)
        {
            textBox1.Text = value;
        }

        /// <summary>
        /// Expects at least eight strings: entries 0 to 7 fill value_0 to value_7. Only the first
        /// four, one per channel, can be replaced by hex text. That happens when the channel's
        /// *_hexdecimal is 1 and its ch_data_type is one of the listed 16-bit, 32-bit or float
        /// types; otherwise the text is shown as given. The hex path uses int.Parse or long.Parse,
        /// which accept only integer text.
        /// </summary>
        private void SetValueText(string[] value)
        {
            value_0.Text = value[0];
            value_1.Text = value[1];
            value_2.Text = value[2];
            value_3.Text = value[3];
            value_4.Text = value[4];
            value_5.Text = value[5];
            value_6.Text = value[6];
            value_7.Text = value[7];

            // Types 3 and 4 use "X02", so there are at least two digits: 10 gives "0A". Types 5 to
            // 7 use "X04": 10 gives "000A". A negative (signed) value shows its two's complement,
            // -2 as "FFFE".
            if ((First_hexdecimal == 1) && ((ch_data_type[0] == (byte)Data_Type.UNSIGNED_16_bits) || (ch_data_type[0] == (byte)Data_Type.SIGNED_16_bits)))
            {
                // The ushort cast keeps the low 16 bits of the parsed int, so 70000 becomes 4464
                // and is shown as 1170.
                value_0.Text = ((ushort)int.Parse(value[0])).ToString("X02");
            }
            else if ((First_hexdecimal == 1) && ((ch_data_type[0] == (byte)Data_Type.UNSIGNED_32_bits) || (ch_data_type[0] == (byte)Data_Type.SIGNED_32_bits) || (ch_data_type[0] == (byte)Data_Type.SINGLE_FLOAT)))
            {
                // The uint cast keeps the low 32 bits of the parsed long, so a signed 32-bit -1
                // shows as FFFFFFFF.
                value_0.Text = ((uint)long.Parse(value[0])).ToString("X04");
            }

            if ((Second_hexdecimal == 1) && ((ch_data_type[1] == (byte)Data_Type.UNSIGNED_16_bits) || (ch_data_type[1] == (byte)Data_Type.SIGNED_16_bits)))
            {
                value_1.Text = ((ushort)int.Parse(value[1])).ToString("X02");
            }
            else if ((Second_hexdecimal == 1) && ((ch_data_type[1] == (byte)Data_Type.UNSIGNED_32_bits) || (ch_data_type[1] == (byte)Data_Type.SIGNED_32_bits) || (ch_data_type[1] == (byte)Data_Type.SINGLE_FLOAT)))
            {
                value_1.Text = ((uint)long.Parse(value[1])).ToString("X04");
            }

            if ((Third_hexdecimal == 1) && ((ch_data_type[2] == (byte)Data_Type.UNSIGNED_16_bits) || (ch_data_type[2] == (byte)Data_Type.SIGNED_16_bits)))
            {
                value_2.Text = ((ushort)int.Parse(value[2])).ToString("X02");
            }
            else if ((Third_hexdecimal == 1) && ((ch_data_type[2] == (byte)Data_Type.UNSIGNED_32_bits) || (ch_data_type[2] == (byte)Data_Type.SIGNED_32_bits) || (ch_data_type[2] == (byte)Data_Type.SINGLE_FLOAT)))
            {
                value_2.Text = ((uint)long.Parse(value[2])).ToString("X04");
            }

            if ((Fourth_hexdecimal == 1) && ((ch_data_type[3] == (byte)Data_Type.UNSIGNED_16_bits) || (ch_data_type[3] == (byte)Data_Type.SIGNED_16_bits)))
            {
                value_3.Text = ((ushort)int.Parse(value[3])).ToString("X02");
            }
            else if ((Fourth_hexdecimal == 1) && ((ch_data_type[3] == (byte)Data_Type.UNSIGNED_32_bits) || (ch_data_type[3] == (byte)Data_Type.SIGNED_32_bits) || (ch_data_type[3] == (byte)Data_Type.SINGLE_FLOAT)))
            {
                value_3.Text = ((uint)long.Parse(value[3])).ToString("X04");
            }

            // Update repaints each label immediately instead of waiting for the next paint cycle.
            value_0.Update();
            value_1.Update();
            value_2.Update();
            value_3.Update();
            value_4.Update();
            value_5.Update();
            value_6.Update();
            value_7.Update();
        }

        /// <summary>
        /// Combo positions map to Data_Type values one higher, so the first entry stores 1. With
        /// nothing selected, SelectedIndex is -1 and the stored type is 0.
        /// </summary>
        private void SetDataType()
        {
            ch_data_type[0] = (byte)(Data_Type_cb0.SelectedIndex + 1);
            ch_data_type[1] = (byte)(Data_Type_cb1.SelectedIndex + 1);
            ch_data_type[2] = (byte)(Data_Type_cb2.SelectedIndex + 1);
            ch_data_type[3] = (byte)(Data_Type_cb3.SelectedIndex + 1);
        }

        /// <summary>
        /// SetValueText treats index 1 as hex. Any other index, including -1 for no selection,
        /// keeps the value in decimal.
        /// </summary>
        private void SetHexDecimalType()
        {
            First_hexdecimal = First_hexdecimal_cb.SelectedIndex;
            Second_hexdecimal = Second_hexdecimal_cb.SelectedIndex;
            Third_hexdecimal = Third_hexdecimal_cb.SelectedIndex;
            Fourth_hexdecimal = Fourth_hexdecimal_cb.SelectedIndex;
        }

        /// <summary>
        /// Each row of data is appended to one plot, continuing after the points already there.
        /// Plots keep growing until the clear-screen handler calls ClearData.
        /// </summary>
        protected void UpdateGraph(double[,] data)
        {
            waveformGraph1.graph.PlotYAppendMultiple(data, DataOrientation.DataInRows, 1);
        }

        /// <summary>
        /// Applies the stored color for plots 1 to 4 to both the graph line and its swatch button.
        /// Any other number changes nothing.
        /// </summary>
        private void Update_Plot_and_line_Colors(uint number)
        {
            switch (number)
            {
                case 1:
                    waveformGraph1.waveformPlot1.LineColor = Plot1_LineColor;
                    First_Color.BackColor = Plot1_LineColor;
                    break;
                case 2:
                    waveformGraph1.waveformPlot2.LineColor = Plot2_LineColor;
                    Second_Color.BackColor = Plot2_LineColor;
                    break;
                case 3:
                    waveformGraph1.waveformPlot3.LineColor = Plot3_LineColor;
                    Third_Color.BackColor = Plot3_LineColor;
                    break;
                case 4:
                    waveformGraph1.waveformPlot4.LineColor = Plot4_LineColor;
                    Fourth_Color.BackColor = Plot4_LineColor;
                    break;
            }
        }

        /// <summary>
        /// Colors can change only while frm1.monitor is false. The dialog opens on the current
        /// color, and a cancelled dialog leaves the color unchanged.
        /// </summary>
        private void First_Color_Click(object sender, EventArgs e)
        {
            if (frm1.monitor == false)
            {
                First_Line_AxesColorDialog.Color = Plot1_LineColor;

                if (First_Line_AxesColorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                Plot1_LineColor = First_Line_AxesColorDialog.Color;
                Update_Plot_and_line_Colors(1);
            }
        }

        /// <summary>
        /// Same flow as First_Color_Click, for plot 2 and its swatch.
        /// </summary>
        private void Second_Color_Click(object sender, EventArgs e)
        {
            if (frm1.monitor == false)
            {
                Second_Line_AxesColorDialog.Color = Plot2_LineColor;

                if (Second_Line_AxesColorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                Plot2_LineColor = Second_Line_AxesColorDialog.Color;
                Update_Plot_and_line_Colors(2);
            }
        }

        /// <summary>
        /// Same flow as First_Color_Click, for plot 3 and its swatch.
        /// </summary>
        private void Third_Color_Click(object sender, EventArgs e)
        {
            if (frm1.monitor == false)
            {
                Third_Line_AxesColorDialog.Color = Plot3_LineColor;

                if (Third_Line_AxesColorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                Plot3_LineColor = Third_Line_AxesColorDialog.Color;
                Update_Plot_and_line_Colors(3);
            }
        }

        /// <summary>
        /// Same flow as First_Color_Click, for plot 4 and its swatch.
        /// </summary>
        private void Fourth_Color_Click(object sender, EventArgs e)
        {
            if (frm1.monitor == false)
            {
                Fourth_Line_AxesColorDialog.Color = Plot4_LineColor;

                if (Fourth_Line_AxesColorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                Plot4_LineColor = Fourth_Line_AxesColorDialog.Color;
                Update_Plot_and_line_Colors(4);
            }
        }

        /// <summary>
        /// Plot 1 visibility follows the box; the plotted data itself is kept.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                waveformGraph1.waveformPlot1.Visible = true;
            }
            else
            {
                waveformGraph1.waveformPlot1.Visible = false;
            }
        }
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox2.Checked))
            {
                waveformGraph1.waveformPlot2.Visible = true;
            }
            else
            {
                waveformGraph1.waveformPlot2.Visible = false;
            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                waveformGraph1.waveformPlot3.Visible = true;
            }
            else
            {
                waveformGraph1.waveformPlot3.Visible = false;
            }

        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked)
            {
                waveformGraph1.waveformPlot4.Visible = true;
            }
            else
            {
                waveformGraph1.waveformPlot4.Visible = false;
            }

        }

        /// <summary>
        /// One box shows or hides waveformPlot6 to waveformPlot9 together.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5.Checked)
            {
                waveformGraph1.waveformPlot6.Visible = true;
                waveformGraph1.waveformPlot7.Visible = true;
                waveformGraph1.waveformPlot8.Visible = true;
                waveformGraph1.waveformPlot9.Visible = true;
            }
            else
            {
                waveformGraph1.waveformPlot6.Visible = false;
                waveformGraph1.waveformPlot7.Visible = false;
                waveformGraph1.waveformPlot8.Visible = false;
                waveformGraph1.waveformPlot9.Visible = false;
            }
        }

        /// <summary>
        /// A new KeyPad bound to frm1 is created only while Global.keyPad_form_close is true, and
        /// the flag is then cleared. Otherwise the window already held in Global.keypad_frm is
        /// focused.
        /// </summary>
        private void scope_frm_keypad_btn_Click(object sender, EventArgs e)
        {
            if (Global.keyPad_form_close == true)
            {
                Global.keyPad_form_close = false;
                Global.keypad_frm = new KeyPad(this.frm1);
                Global.keypad_frm.Show();
            }
            else
                Global.keypad_frm.Focus();
        }
        /// <summary>
        /// Removes the plotted points from the graph; colors and visibility settings stay as they
        /// are.
        /// </summary>
        private void scope_frm_clear_screen_btn_Click(object sender, EventArgs e)
        {
            waveformGraph1.graph.ClearData();
        }

        /// <summary>
        /// The image is taken before the save dialog opens, so the dialog itself is not in the
        /// picture, but any window covering the form at that moment is. Cancelling discards the
        /// bitmap. A save stores its folder in Global.scope_jpg_lastPath and the settings, which
        /// set the starting folder of the next dialog.
        /// </summary>
        private void scope_frm_save_jpg_btn_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = Global.scope_jpg_lastPath;
            saveFileDialog1.Filter = "JPeg Image|*.jpg";
            saveFileDialog1.Title = "Save JPEG File";

            Rectangle bounds = this.Bounds;

            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Bounds are the form's outer rectangle in screen coordinates, so the title
                    // bar and border are included in the copy.
                    g.CopyFromScreen(new Point(bounds.Left, bounds.Top), Point.Empty, bounds.Size);
                }

                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (saveFileDialog1.FileName != "")
                    {
                        // Saved as JPEG under the chosen name; the filter does not add or check
                        // the extension of a typed name.
                        bitmap.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);

                        Global.scope_jpg_lastPath = Path.GetDirectoryName(saveFileDialog1.FileName);
                        Properties.Settings.Default.scope_jpg_lastPath = Global.scope_jpg_lastPath;
                    }
                }
            }
        }
    }
}
