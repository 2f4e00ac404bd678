/*
 * Reads a parameter table from a device over a serial port and shows it in the grid of the calling
 * Pr_Manager form. The constructor lists the serial ports, and pressing OK runs button1_Click.
 * That method opens the port and walks a fixed sequence of request and reply steps: file info, a
 * multi-register write, a file-type check, the file header, the group counts, each group's
 * parameters in blocks, and a final single-register write. Values from earlier replies are kept in
 * fields (file number, data offset, group counts) that later steps depend on, so the order must be
 * kept. The parameter records collect in cc01_prtb, which cc01_LoadGridView turns into grid rows
 * before the port and the form close. In the fixed steps, no reply or a sixth exception reply
 * shows a message, closes the port, re-enables OK and returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;   

namespace VFD_Soft
{
    public class cc01 : Form
    {
        /// <summary>
        /// One parameter's entry. button1_Click fills Address, DataContent and Attribute from each
        /// three-register record, and cc01_LoadGridView reads DataUint, DataDefault, DataMin and
        /// DataMax alongside them.
        /// </summary>
        public struct cc01_PrTable
        {
            public double DataContent;
            public double DataMax;
            public double DataMin;
            public ushort Attribute;
            public double DataDefault;
            public double Address;
            public String PrDescription;
            public String DataUint;
            public byte DecimalPoint;
            public bool ReadOnly;
            public bool Checked;
            public bool RunSet;
            public bool Signed;
        }
        /// <summary>
        /// Indexed [group, parameter]. button1_Click allocates it as [VFD_Total_Pr_Groups, 100],
        /// which matches the 300-register group stride: room for 100 three-register records per
        /// group.
        /// </summary>
        cc01_PrTable[,] cc01_prtb;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cc01_com_cb;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cc01_stopbit_cb;
        private System.Windows.Forms.ComboBox cc01_parity_cb;
        private System.Windows.Forms.ComboBox cc01_databit_cb;
        private System.Windows.Forms.ComboBox cc01_baudrate_cb;
        private System.Windows.Forms.ComboBox cc01_protocol_cb;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button cc01_ok_bt;
        private System.Windows.Forms.Button cc01_help;
          
        String[] ArrayComPortsNames = null;
        /// <summary>
        /// Opened by button1_Click with baud rate and data bits from the combo boxes and the other
        /// settings fixed in code. It is closed before each return that follows a successful Open.
        /// </summary>
        SerialPort ComPort = new SerialPort();
        /// <summary>
        /// The low byte of File_Number becomes the slave address for every request after the
        /// multi-write step. File_Version and File_Size are stored from the same reply.
        /// </summary>
        ushort File_Number = 0;
        ushort File_Version = 0;
        ushort File_Size = 0;
        ushort File_Type = 0;
        ushort VFD_Type = 0;
        ushort VFD_Total_Pr_Groups = 0;
        /// <summary>
        /// Register where the parameter records start. A reply of 0 or 0xFFFF is replaced by 40.
        /// </summary>
        ushort Pr_Data_Offset = 0;
        ushort VFD_Total_Pr_Num = 0;
        /// <summary>
        /// Parameter count per group, taken from the low byte of one register each. It drives both
        /// the block reads and the number of grid rows per group.
        /// </summary>
        ushort[] cc01_gp_num = new ushort[32];
        /// <summary>
        /// Set when the file-type register has bit 0x20 in its high byte. The read goes no further
        /// than the file-type step while it is false.
        /// </summary>
        bool File_CP_Enable = false;
        /// <summary>
        /// The calling form cast to Pr_Manager. Its grid, tree view and info text boxes receive the
        /// results.
        /// </summary>
        Pr_Manager pr_frm = null;

        /// <summary>
        /// Counts exception replies in the current step. It is reset to 0 before each step, so
        /// every step gets its own retries.
        /// </summary>
        int retry_count = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lists the available serial ports and selects the first. When none are found, the box
        /// shows "none" and OK is disabled, so no read can start.
        /// </summary>
        public cc01(Form callingForm)
        {
            pr_frm = callingForm as Pr_Manager;

            InitializeComponent();
            this.Load += new EventHandler(cc01_Load);

            ArrayComPortsNames = SerialPort.GetPortNames();
            for (int i = 0; i < cc01_com_cb.Items.Count; i++)
            {
                cc01_com_cb.Items.RemoveAt(i);
            }
            foreach (string item in ArrayComPortsNames)
            {
                cc01_com_cb.Items.Add(item);
            }
            if(cc01_com_cb.Items.Count != 0)
            {
                cc01_com_cb.Text = ArrayComPortsNames[0];
            }
            else
            {
                cc01_com_cb.Text = "none";
                this.cc01_ok_bt.Enabled = false;
            }
        }
        /// <summary>
        /// Each settings combo holds one fixed item from InitializeComponent and is disabled, so
        /// index 0 is the only valid choice.
        /// </summary>
        private void cc01_Load(object sender, EventArgs e)
        {
            Global.fun.Form_Resize(this);
            this.cc01_protocol_cb.SelectedIndex = 0;
            this.cc01_baudrate_cb.SelectedIndex = 0;
            this.cc01_databit_cb.SelectedIndex = 0;
            this.cc01_parity_cb.SelectedIndex = 0;
            this.cc01_stopbit_cb.SelectedIndex = 0;
        }
        /// <summary>
        /// Rebuilds the Pr_Manager grid from cc01_prtb. It removes the Select and btn columns when
        /// present and empties the first two tree-view branches and all rows. It then adds one
        /// header row per group, each followed by one row per parameter, and finally colours the
        /// rows.
        /// </summary>
        public void cc01_LoadGridView()
        {
            if(String.Compare(pr_frm.PrdataGridView.Columns[0].Name, "Select", false) == 0)
            {
                this.pr_frm.PrdataGridView.Columns.Remove("Select");
            }
            if (String.Compare(pr_frm.PrdataGridView.Columns[pr_frm.PrdataGridView.Columns.Count-1].Name, "btn", false) == 0)
            {
                this.pr_frm.PrdataGridView.Columns.Remove("btn");
            }
            if (pr_frm.pr_treeView.Nodes[1].Nodes.Count > 0)
            {
                pr_frm.pr_treeView.SelectedNode = null;
                // The count is captured first and index 0 is removed on each pass, because the
                // collection shrinks as nodes are removed.
                int cnt = pr_frm.pr_treeView.Nodes[1].Nodes.Count;
                for (int i = 0; i < cnt; i++)
                {
                    pr_frm.pr_treeView.Nodes[1].Nodes.RemoveAt(0);
                }
            }
            if (pr_frm.pr_treeView.Nodes[0].Nodes.Count > 0)
            {
                pr_frm.pr_treeView.SelectedNode = null;
                int cnt = pr_frm.pr_treeView.Nodes[0].Nodes.Count;
                for (int i = 0; i < cnt; i++)
                {
                    pr_frm.pr_treeView.Nodes[0].Nodes.RemoveAt(0);
                }
            }
            pr_frm.PrdataGridView.Rows.Clear();
            // Widths are set by index; column 3 keeps its current width.
            pr_frm.PrdataGridView.Columns[0].Width = 62;
            pr_frm.PrdataGridView.Columns[1].Width = 60;
            pr_frm.PrdataGridView.Columns[2].Width = 60;
            pr_frm.PrdataGridView.Columns[4].Width = 120;
            pr_frm.PrdataGridView.Columns[5].Width = 120;
            pr_frm.PrdataGridView.Columns[6].Width = 120;
            pr_frm.PrdataGridView.Columns[7].Width = 120;

            // A group row has "*****" in every cell except the third, and the colouring pass below
            // uses column 4 to recognise it.
            for (int i = 0; i < VFD_Total_Pr_Groups; i++)
            {
                String[] tmp = {"*****","*****","Group "+i.ToString(),"*****","*****","*****","*****","*****","*****"};
                pr_frm.PrdataGridView.Rows.Add(tmp);

                for (int j = 0; j < cc01_gp_num[i]; j++)
                {
                    // Group 1, parameter 10 gives "01.10", "010AH" and "Pr.01.10".
                    tmp[0] = i.ToString("00") + "." + j.ToString("00");
                    tmp[1] = i.ToString("X02") + j.ToString("X02") + "H";
                    tmp[2] = "Pr." + i.ToString("00") + "." + j.ToString("00");
                    tmp[3] = cc01_prtb[i, j].DataUint;
                    
                    // Reinterprets the 16-bit values as signed, so 65535 becomes -1. This
                    // overwrites the stored entry, not just the displayed text.
                    if ((cc01_prtb[i, j].Attribute & 0x80) != 0)            // Escape, signed
                    {
                        cc01_prtb[i, j].DataContent = (short)cc01_prtb[i, j].DataContent;
                        cc01_prtb[i, j].DataDefault = (short)cc01_prtb[i, j].DataDefault;
                        cc01_prtb[i, j].DataMin = (short)cc01_prtb[i, j].DataMin;
                        cc01_prtb[i, j].DataMax = (short)cc01_prtb[i, j].DataMax;
                    }

                    // Bit-type values show as 16 binary digits with a trailing B, with dots
                    // inserted at 4, 9 and 14. For example, 5 becomes "0000.0000.0000.0101B".
                    if ((cc01_prtb[i, j].Attribute & 0x20) != 0)            // Escape, Bit
                    {
                        tmp[4] = Convert.ToString((UInt32)cc01_prtb[i, j].DataContent, 2).PadLeft(16, '0') + "B";
                        tmp[5] = Convert.ToString((int)cc01_prtb[i, j].DataDefault, 2).PadLeft(16, '0') + "B";
                        tmp[6] = Convert.ToString((int)cc01_prtb[i, j].DataMin, 2).PadLeft(16, '0') + "B";
                        tmp[7] = Convert.ToString((int)cc01_prtb[i, j].DataMax, 2).PadLeft(16, '0') + "B";
                        tmp[4] = tmp[4].Insert(4, ".");
                        tmp[5] = tmp[5].Insert(4, ".");
                        tmp[6] = tmp[6].Insert(4, ".");
                        tmp[7] = tmp[7].Insert(4, ".");
                        tmp[4] = tmp[4].Insert(9, ".");
                        tmp[5] = tmp[5].Insert(9, ".");
                        tmp[6] = tmp[6].Insert(9, ".");
                        tmp[7] = tmp[7].Insert(9, ".");
                        tmp[4] = tmp[4].Insert(14, ".");
                        tmp[5] = tmp[5].Insert(14, ".");
                        tmp[6] = tmp[6].Insert(14, ".");
                        tmp[7] = tmp[7].Insert(14, ".");
                    }
                    else
                    {
                        // Bits 8 and 9 of Attribute, a value from 0 to 3, are passed as the first
                        // argument to n_digit_show. For Attribute 0x0208 that value is 2.
                        tmp[4] = Global.fun.n_digit_show((byte)((cc01_prtb[i, j].Attribute & 0x300) >> 8), cc01_prtb[i, j].DataContent, true);
                        tmp[5] = Global.fun.n_digit_show((byte)((cc01_prtb[i, j].Attribute & 0x300) >> 8), cc01_prtb[i, j].DataDefault, true);
                        tmp[6] = Global.fun.n_digit_show((byte)((cc01_prtb[i, j].Attribute & 0x300) >> 8), cc01_prtb[i, j].DataMin, true);
                        tmp[7] = Global.fun.n_digit_show((byte)((cc01_prtb[i, j].Attribute & 0x300) >> 8), cc01_prtb[i, j].DataMax, true);
                    }

                    // With Attribute 0x0208, bit 0x08 is set and the row shows Read-Only.
                    if ((cc01_prtb[i, j].Attribute & 0x08) != 0)            // Read--Only
                    {
                        tmp[8] = "Read-Only";
                    }
                    else
                    {
                        tmp[8] = "Writable";
                    }

                    pr_frm.PrdataGridView.Rows.Add(tmp);
                }
            }

            // Group rows get a sky-blue background. Parameter rows get red content text when the
            // current value is above zero.
            foreach (DataGridViewRow row in pr_frm.PrdataGridView.Rows)
            {
                if (String.Compare(Convert.ToString(row.Cells[4].Value), "*****", false) == 0)
                {
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;
                }
                else if (Convert.ToString(row.Cells[4].Value).Contains("B"))
                {
                    String data = Convert.ToString(row.Cells[4].Value);
                    // Removes the dots at positions 4, 9 and 14 so the 16 digits can be parsed in
                    // base 2. "0000.0000.0000.0101B" becomes "0000000000000101", which is 5.
                    data = data.Substring(0, 4) + data.Substring(5, 4) + data.Substring(10, 4) + data.Substring(15, 4);
                    if (Convert.ToInt32(data, 2) > 0)
                    {
                        row.Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    if (Convert.ToDouble(Convert.ToString(row.Cells[4].Value)) > 0)
                    {
                        row.Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
            pr_frm.Refresh();
        }
        /// <summary>
        /// Runs the whole read on the UI thread. After each request it pauses 200 ms, then reads
        /// whatever bytes have arrived. OK stays disabled until the method returns.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            this.cc01_ok_bt.Enabled = false;
            byte[] TmpArray = new byte[8];
            byte[] multi_write_command = new byte[13];
            // Progress starts at 1 of 26. Step 5 resets Maximum to VFD_Total_Pr_Groups + 5 once
            // the group count is known.
            this.progressBar1.Minimum = 1;
            this.progressBar1.Maximum = 26;
            this.progressBar1.Step = 1;

            ComPort.PortName = this.cc01_com_cb.Text;
            ComPort.BaudRate = Convert.ToInt32(this.cc01_baudrate_cb.Text);
            ComPort.DataBits = Convert.ToInt16(this.cc01_databit_cb.Text);
            // Parity and stop bits are fixed to None and Two here rather than read from the
            // combos. Baud rate and data bits come from combo text, which is 19200 and 8 as
            // designed.
            ComPort.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
            ComPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "Two");
            ComPort.WriteTimeout = 100;
            ComPort.ReadTimeout = 100;
            ComPort.DtrEnable = true;
            ComPort.RtsEnable = true;

            try
            {
                ComPort.Open();
            }
            catch (System.Exception E)
            {
                // When opening fails, COM_Fault_Message reports it. An OK result re-enables the
                // button and ends the click.
                Global.ComPort.Close();
                if(Global.fun.COM_Fault_Message(ComPort, 2, E) == DialogResult.OK)
                {
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }
            /* Read File info 0x2150*/

            byte[] read_buffer;
            int read_length;
            retry_count = 0;
            while (true)
            {
                // Function 0x03 to slave 0xFF reads 3 registers from 0x2150. The reply is address,
                // function, byte count, six data bytes and two CRC bytes, 11 bytes in all, hence
                // the length check.
                Global.fun.BuildMessage(0xff, 0x03, 0x2150, 3, ref TmpArray); //read file info
                ComPort.Write(TmpArray, 0, TmpArray.Length);
                Thread.Sleep(200);

                // Only bytes that arrived during the 200 ms pause are read. A device that sends
                // nothing fails this step at once, without a retry.
                if (ComPort.BytesToRead > 0)
                {
                    read_buffer = new byte[ComPort.BytesToRead];
                    read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                    if (read_length < 11)
                    {
                        MessageBox.Show("STEP1 cc01 read length is wrong");
                        ComPort.Close();
                        cc01_ok_bt.Enabled = true;
                        return;
                    }
                    // A set 0x80 bit in the function byte marks an exception reply. Those replies
                    // are resent, and a sixth one ends the read.
                    if((read_buffer[1] & 0x80) == 0)
                    {
                        // A failed check shows a message and ends the read, since the later
                        // steps address the file by its number.
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            // Registers arrive high byte first, so bytes 0x01 and 0x2C give 300.
                            File_Number = (ushort)(read_buffer[3] << 8 | read_buffer[4]);
                            File_Version = (ushort)(read_buffer[5] << 8 | read_buffer[6]);
                            File_Size = (ushort)(read_buffer[7] << 8 | read_buffer[8]);
                            progressBar1.PerformStep();
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                            ComPort.Close();
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        break;
                    }
                    else
                    {
                        if(retry_count >= 5)
                        {
                            retry_count = 0;
                            ComPort.Close();
                            MessageBox.Show("There is something wrong when communicating CC01");
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        retry_count ++;
                    }
                }
                else
                {
                    MessageBox.Show("File Infor read error");
                    ComPort.Close();
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }
            /* Enable Multi-write */
            retry_count = 0;
            // Function 0x10 writes two registers from 0x2012 with byte count 4 and both values
            // 0x0001. Bytes 11 and 12 of the 13-byte frame take the two CRC bytes from GetCRC.
            while (true)
            {
                byte[] multi_write_crc = new byte[2];
                multi_write_command[0] = 0xff;
                multi_write_command[1] = 0x10;
                multi_write_command[2] = 0x20;
                multi_write_command[3] = 0x12;
                multi_write_command[4] = 0x00;
                multi_write_command[5] = 0x02;
                multi_write_command[6] = 0x04;
                multi_write_command[7] = 0x00;
                multi_write_command[8] = 0x01;
                multi_write_command[9] = 0x00;
                multi_write_command[10] = 0x01;
                Global.fun.GetCRC(multi_write_command, ref multi_write_crc);
                multi_write_command[11] = multi_write_crc[0];
                multi_write_command[12] = multi_write_crc[1];
                ComPort.Write(multi_write_command, 0, multi_write_command.Length);
                Thread.Sleep(200);

                if (ComPort.BytesToRead > 0)
                {
                    read_buffer = new byte[ComPort.BytesToRead];
                    read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                    // A failed CheckResponse here is only reported, and the read goes on to the
                    // next step.
                    if ((read_buffer[1] & 0x80) == 0)
                    {
                        if (Global.fun.CheckResponse(read_buffer) == false)
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                        }
                        else
                        {
                            progressBar1.PerformStep();
                        }
                        break;
                    }
                    else
                    {
                        if (retry_count >= 5)
                        {
                            retry_count = 0;
                            ComPort.Close();
                            MessageBox.Show("There is something wrong when communicating CC01");
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        retry_count++;
                    }
                }
                else
                {
                    MessageBox.Show("cc01_multi_message read error");
                    ComPort.Close();
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }
            /* Read File Type 0x2110*/
            retry_count = 0;
            while (true)
            {
                // Reads one register at 0x2110. The reply is 3 header bytes, 2 data bytes and 2
                // CRC bytes, 7 in all.
                Global.fun.BuildMessage(0xff, 0x03, 0x2110, 1, ref TmpArray); //read file Type
                ComPort.Write(TmpArray, 0, TmpArray.Length);
                Thread.Sleep(200);
                if (ComPort.BytesToRead > 0)
                {
                    read_buffer = new byte[ComPort.BytesToRead];
                    read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                    if (read_length < 7)
                    {
                        MessageBox.Show("STEP3 cc01 read length is wrong");
                        ComPort.Close();
                        cc01_ok_bt.Enabled = true;
                        return;
                    }
                    if ((read_buffer[1] & 0x80) == 0)
                    {
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            // Bit 0x20 of the register's high byte enables copying. Without it the
                            // loop still ends, and the check after it stops the read.
                            if ((read_buffer[3] & 0x20) != 0)
                            {
                                File_CP_Enable = true;
                                progressBar1.PerformStep();
                            }
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                        }
                        break;
                    }
                    else
                    {
                        if (retry_count >= 5)
                        {
                            retry_count = 0;
                            ComPort.Close();
                            MessageBox.Show("There is something wrong when communicating CC01");
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        retry_count++;
                    }
                }
                else
                {
                    MessageBox.Show("File Infor read error");
                    ComPort.Close();
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }

            if (File_CP_Enable == false)
            {
                MessageBox.Show("File Copy is not enable");
                ComPort.Close();
                cc01_ok_bt.Enabled = true;
                return;
            }

            /*Read File info from address 0 */
            retry_count = 0;
            while (true)
            {
                // Sent to slave File_Number & 0xFF. Reading 7 registers from 0 gives a reply of 3
                // + 14 + 2 = 19 bytes.
                Global.fun.BuildMessage((byte)(0xff & File_Number), 0x03, 0, (ushort)7, ref TmpArray);
                ComPort.Write(TmpArray, 0, TmpArray.Length);
                Thread.Sleep(200);
                if (ComPort.BytesToRead > 0)
                {
                    read_buffer = new byte[ComPort.BytesToRead];
                    read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                    if (read_length < 19)
                    {
                        MessageBox.Show("STEP4 cc01 read length is wrong");
                        ComPort.Close();
                        cc01_ok_bt.Enabled = true;
                        return;
                    }
                    if ((read_buffer[1] & 0x80) == 0)
                    {
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            File_Type = (ushort)(read_buffer[3] << 8 | read_buffer[4]);
                            VFD_Type = (ushort)(read_buffer[5] << 8 | read_buffer[6]);
                            // Type 21 picks the model text from Global.VFD_Model_ID 0, 1 or 2, and
                            // other IDs leave the box unchanged. Any other type shows "Unknow".
                            if (VFD_Type == 21)
                            {/*GS4,GS20*/
                                if (Global.VFD_Model_ID == 0)
                                {
                                    pr_frm.VFD_Type_tb.Text = "GS4";
                                }
                                else if (Global.VFD_Model_ID == 1)
                                {
                                    pr_frm.VFD_Type_tb.Text = "GS20";
                                }
                                else if (Global.VFD_Model_ID == 2)
                                {
                                    pr_frm.VFD_Type_tb.Text = "GS2";
                                }
                            }
                            else
                            {
                                pr_frm.VFD_Type_tb.Text = "Unknow";
                            }
                            // Bytes 7 and 8 hold the version times 100: 123 shows "1.23" and 105
                            // shows "1.05".
                            pr_frm.SW_Version_tb.Text = ((((read_buffer[7] << 8) | read_buffer[8]) / 100).ToString() + "." + (((read_buffer[7] << 8) | read_buffer[8]) % 100).ToString("00"));
                            // The text is built from bytes 15 and 16 as one 16-bit number, then
                            // bytes 13, 14, 12, 9 and 10 as two-digit fields.
                            pr_frm.time_tb.Text = (((read_buffer[15] << 8) | read_buffer[16]).ToString() + "/" +
                                     (read_buffer[13].ToString("00")) + "/" +
                                     (read_buffer[14].ToString("00")) + " " +
                                     (read_buffer[12].ToString("00")) + ":" +
                                     (read_buffer[9].ToString("00")) + ":" +
                                     (read_buffer[10].ToString("00")));
                            progressBar1.PerformStep();
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                            ComPort.Close();
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        break;
                    }
                    else
                    {
                        if (retry_count >= 5)
                        {
                            retry_count = 0;
                            ComPort.Close();
                            MessageBox.Show("There is something wrong when communicating CC01");
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        retry_count++;
                    }
                }
                else
                {
                    MessageBox.Show("File Type read error");
                    ComPort.Close();
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }
            /* Read VFD_Total_Pr_Num */
            retry_count = 0;
            while (true)
            {
                // Reads 35 registers from 0x000F. Register 0 is the data offset, register 1 the
                // group count, register 2 the total parameter count, and the low byte of register
                // 3 + k the count for group k.
                Global.fun.BuildMessage((byte)(0xff & File_Number), 0x03, (ushort)0x000f, (ushort)35, ref TmpArray);
                ComPort.Write(TmpArray, 0, TmpArray.Length);
                Thread.Sleep(200);
                if (ComPort.BytesToRead > 0)
                {
                    read_buffer = new byte[ComPort.BytesToRead];
                    read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                    if (read_length < 41)
                    {
                        MessageBox.Show("STEP5 cc01 read length is wrong");
                        ComPort.Close();
                        cc01_ok_bt.Enabled = true;
                        return;
                    }
                    if ((read_buffer[1] & 0x80) == 0)
                    {
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            Pr_Data_Offset = (ushort)(read_buffer[3] << 8 | read_buffer[4]);
                            // With 0 or 0xFFFF the offset becomes 40, so the first block of group
                            // 0 starts at register 40.
                            if (Pr_Data_Offset == 0 || Pr_Data_Offset == 0xffff)
                            {
                                Pr_Data_Offset = 40;
                            }
                            VFD_Total_Pr_Groups = (ushort)(read_buffer[5] << 8 | read_buffer[6]);
                            VFD_Total_Pr_Num = (ushort)(read_buffer[7] << 8 | read_buffer[8]);

                            // Only the low byte of each group-count register is read.
                            // VFD_Total_Pr_Groups has to stay within the 32 entries of
                            // cc01_gp_num.
                            for (int k = 0; k < VFD_Total_Pr_Groups; k++)
                            {
                                cc01_gp_num[k] = read_buffer[10 + k * 2];
                            }
                            progressBar1.PerformStep();
                            progressBar1.Maximum = VFD_Total_Pr_Groups + 5;
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                            ComPort.Close();
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        break;
                    }
                    else
                    {
                        if (retry_count >= 5)
                        {
                            retry_count = 0;
                            ComPort.Close();
                            MessageBox.Show("There is something wrong when communicating CC01");
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        retry_count++;
                    }
                }
                else
                {
                    MessageBox.Show("VFD_Total_Pr_Groups read error");
                    ComPort.Close();
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }
            cc01_prtb = new cc01_PrTable[VFD_Total_Pr_Groups, 100];

            /* Read Parameter  */
            for (int k = 0; k < VFD_Total_Pr_Groups; k++)
            {
                // Counts the full 10-parameter blocks read so far in this group. It ends at
                // cc01_gp_num[k] / 10, which places the remainder block after them.
                byte index = 0; // 0~9
                for (int j = 0; j < cc01_gp_num[k] / 10; j++)
                {
                    // Each record is 3 registers (address, content, attribute), so a block of 10
                    // is 30 registers and groups sit 300 registers apart. With offset 40, group 2
                    // block 1 starts at 40 + 30 + 600 = 670.
                    Global.fun.BuildMessage((byte)(0xff & File_Number), 0x03, (ushort)(Pr_Data_Offset + j * 30 + k * 300), 30, ref TmpArray);
                    ComPort.Write(TmpArray, 0, TmpArray.Length);
                    Thread.Sleep(200);
                    // When nothing arrives, the block is skipped and its entries keep their
                    // default zeros.
                    if (ComPort.BytesToRead > 0)
                    {
                        read_buffer = new byte[ComPort.BytesToRead];
                        read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            for (int w = 0; w < 10; w++)
                            {
                                // Record w occupies 6 data bytes after the 3-byte header: address
                                // at 3 + 6w, content at 5 + 6w and attribute at 7 + 6w.
                                cc01_prtb[k, (w + index * 10)].Address = (ushort)(read_buffer[3 + w * 6] << 8 | read_buffer[4 + w * 6]);
                                cc01_prtb[k, (w + index * 10)].DataContent = (ushort)(read_buffer[5 + w * 6] << 8 | read_buffer[6 + w * 6]);
                                cc01_prtb[k, (w + index * 10)].Attribute = (ushort)(read_buffer[7 + w * 6] << 8 | read_buffer[8 + w * 6]);
                            }
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                        }
                    }
                    index++;
                }
                // Reads the remaining parameters. For 23 parameters, two full blocks cover entries
                // 0 to 19, and this request reads 3 × 3 = 9 registers at offset + 60 + k × 300
                // into entries 20 to 22.
                if (cc01_gp_num[k] % 10 != 0)
                {
                    Global.fun.BuildMessage((byte)(0xff & File_Number), 0x03, (ushort)(Pr_Data_Offset + index * 30 + k * 300), (ushort)(cc01_gp_num[k] % 10 * 3), ref TmpArray);
                    ComPort.Write(TmpArray, 0, TmpArray.Length);
                    Thread.Sleep(200);
                    if (ComPort.BytesToRead > 0)
                    {
                        read_buffer = new byte[ComPort.BytesToRead];
                        read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            for (int w = 0; w < (cc01_gp_num[k] % 10); w++)
                            {
                                cc01_prtb[k, w + index * 10].Address = (ushort)(read_buffer[3 + w * 6] << 8 | read_buffer[4 + w * 6]);
                                cc01_prtb[k, w + index * 10].DataContent = (ushort)(read_buffer[5 + w * 6] << 8 | read_buffer[6 + w * 6]);
                                cc01_prtb[k, w + index * 10].Attribute = (ushort)(read_buffer[7 + w * 6] << 8 | read_buffer[8 + w * 6]);
                            }
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                        }
                    }
                }
                // Advances once per group, whether or not that group's reads succeeded.
                progressBar1.PerformStep();
            }


            /* Final step */
            retry_count = 0;
            while (true)
            {
                // Function 0x06 writes the value 0x08 to register 0x2010. The echoed reply is 8
                // bytes: address, function, register, value and CRC.
                Global.fun.BuildMessage(0xff, 0x06, 0x2010, 0x08, ref TmpArray);
                ComPort.Write(TmpArray, 0, TmpArray.Length);
                Thread.Sleep(200);

                if (ComPort.BytesToRead > 0)
                {
                    read_buffer = new byte[ComPort.BytesToRead];
                    read_length = ComPort.Read(read_buffer, 0, read_buffer.Length);
                    if (read_length < 8)
                    {
                        MessageBox.Show("STEP6 cc01 read length is wrong");
                        ComPort.Close();
                        cc01_ok_bt.Enabled = true;
                        return;
                    }
                    if((read_buffer[1] & 0x80) == 0)
                    {
                        if (Global.fun.CheckResponse(read_buffer) == true)
                        {
                            progressBar1.PerformStep();
                        }
                        else
                        {
                            MessageBox.Show("cc01_fun.CheckResponse error");
                        }
                        break;
                    }
                    else
                    {
                        if (retry_count >= 5)
                        {
                            retry_count = 0;
                            ComPort.Close();
                            MessageBox.Show("There is something wrong when communicating CC01");
                            cc01_ok_bt.Enabled = true;
                            return;
                        }
                        retry_count++;
                    }
                }
                else
                {
                    MessageBox.Show("Final step read error");
                    ComPort.Close();
                    cc01_ok_bt.Enabled = true;
                    return;
                }
            }

            // Shows the info box, fills the grid from cc01_prtb, then closes the port and this
            // form.
            pr_frm.VFD_Info_gb.Visible = true;
            cc01_LoadGridView();
            ComPort.Close();
            cc01_ok_bt.Enabled = true;
            this.Close();  
        }

        private void cc01_help_Click(object sender, EventArgs e)
        {
            Global.fun.Open_Help_File(this, 20);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a port combo, five settings combos each disabled with one fixed
        /// item (RTU, 19200, 8, N, 2), and a progress bar. It also adds the OK button wired to
        /// button1_Click and the help button wired to cc01_help_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cc01));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cc01_com_cb = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cc01_stopbit_cb = new System.Windows.Forms.ComboBox();
            this.cc01_parity_cb = new System.Windows.Forms.ComboBox();
            this.cc01_databit_cb = new System.Windows.Forms.ComboBox();
            this.cc01_baudrate_cb = new System.Windows.Forms.ComboBox();
            this.cc01_protocol_cb = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cc01_ok_bt = new System.Windows.Forms.Button();
            this.cc01_help = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cc01_com_cb);
            this.groupBox1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(5, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(98, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Com Port";
            // 
            // cc01_com_cb
            // 
            this.cc01_com_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cc01_com_cb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cc01_com_cb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cc01_com_cb.FormattingEnabled = true;
            this.cc01_com_cb.Location = new System.Drawing.Point(6, 18);
            this.cc01_com_cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_com_cb.Name = "cc01_com_cb";
            this.cc01_com_cb.Size = new System.Drawing.Size(83, 23);
            this.cc01_com_cb.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cc01_stopbit_cb);
            this.groupBox2.Controls.Add(this.cc01_parity_cb);
            this.groupBox2.Controls.Add(this.cc01_databit_cb);
            this.groupBox2.Controls.Add(this.cc01_baudrate_cb);
            this.groupBox2.Controls.Add(this.cc01_protocol_cb);
            this.groupBox2.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(106, 4);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(381, 51);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Baudrate and Protocol";
            // 
            // cc01_stopbit_cb
            // 
            this.cc01_stopbit_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cc01_stopbit_cb.Enabled = false;
            this.cc01_stopbit_cb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cc01_stopbit_cb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cc01_stopbit_cb.FormattingEnabled = true;
            this.cc01_stopbit_cb.Items.AddRange(new object[] {
            "2"});
            this.cc01_stopbit_cb.Location = new System.Drawing.Point(308, 18);
            this.cc01_stopbit_cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_stopbit_cb.Name = "cc01_stopbit_cb";
            this.cc01_stopbit_cb.Size = new System.Drawing.Size(69, 23);
            this.cc01_stopbit_cb.TabIndex = 4;
            // 
            // cc01_parity_cb
            // 
            this.cc01_parity_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cc01_parity_cb.Enabled = false;
            this.cc01_parity_cb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cc01_parity_cb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cc01_parity_cb.FormattingEnabled = true;
            this.cc01_parity_cb.Items.AddRange(new object[] {
            "N"});
            this.cc01_parity_cb.Location = new System.Drawing.Point(231, 18);
            this.cc01_parity_cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_parity_cb.Name = "cc01_parity_cb";
            this.cc01_parity_cb.Size = new System.Drawing.Size(69, 23);
            this.cc01_parity_cb.TabIndex = 3;
            // 
            // cc01_databit_cb
            // 
            this.cc01_databit_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cc01_databit_cb.Enabled = false;
            this.cc01_databit_cb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cc01_databit_cb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cc01_databit_cb.FormattingEnabled = true;
            this.cc01_databit_cb.Items.AddRange(new object[] {
            "8"});
            this.cc01_databit_cb.Location = new System.Drawing.Point(156, 18);
            this.cc01_databit_cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_databit_cb.Name = "cc01_databit_cb";
            this.cc01_databit_cb.Size = new System.Drawing.Size(69, 23);
            this.cc01_databit_cb.TabIndex = 3;
            // 
            // cc01_baudrate_cb
            // 
            this.cc01_baudrate_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cc01_baudrate_cb.Enabled = false;
            this.cc01_baudrate_cb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cc01_baudrate_cb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cc01_baudrate_cb.FormattingEnabled = true;
            this.cc01_baudrate_cb.Items.AddRange(new object[] {
            "19200"});
            this.cc01_baudrate_cb.Location = new System.Drawing.Point(82, 18);
            this.cc01_baudrate_cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_baudrate_cb.Name = "cc01_baudrate_cb";
            this.cc01_baudrate_cb.Size = new System.Drawing.Size(69, 23);
            this.cc01_baudrate_cb.TabIndex = 3;
            // 
            // cc01_protocol_cb
            // 
            this.cc01_protocol_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cc01_protocol_cb.Enabled = false;
            this.cc01_protocol_cb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cc01_protocol_cb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cc01_protocol_cb.FormattingEnabled = true;
            this.cc01_protocol_cb.Items.AddRange(new object[] {
            "RTU"});
            this.cc01_protocol_cb.Location = new System.Drawing.Point(7, 18);
            this.cc01_protocol_cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_protocol_cb.Name = "cc01_protocol_cb";
            this.cc01_protocol_cb.Size = new System.Drawing.Size(69, 23);
            this.cc01_protocol_cb.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(5, 63);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(366, 22);
            this.progressBar1.TabIndex = 2;
            // 
            // cc01_ok_bt
            // 
            this.cc01_ok_bt.Location = new System.Drawing.Point(384, 61);
            this.cc01_ok_bt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cc01_ok_bt.Name = "cc01_ok_bt";
            this.cc01_ok_bt.Size = new System.Drawing.Size(99, 33);
            this.cc01_ok_bt.TabIndex = 3;
            this.cc01_ok_bt.Text = "OK";
            this.cc01_ok_bt.UseVisualStyleBackColor = true;
            this.cc01_ok_bt.Click += new System.EventHandler(this.button1_Click);
            // 
            // cc01_help
            // 
            this.cc01_help.Image = ((System.Drawing.Image)(resources.GetObject("cc01_help.Image")));
            this.cc01_help.Location = new System.Drawing.Point(489, 12);
            this.cc01_help.Name = "cc01_help";
            this.cc01_help.Size = new System.Drawing.Size(29, 30);
            this.cc01_help.TabIndex = 13;
            this.cc01_help.UseVisualStyleBackColor = true;
            this.cc01_help.Click += new System.EventHandler(this.cc01_help_Click);
            // 
            // cc01
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(520, 97);
            this.Controls.Add(this.cc01_help);
            this.Controls.Add(this.cc01_ok_bt);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cc01";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Read Keypad Table";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }        
}
