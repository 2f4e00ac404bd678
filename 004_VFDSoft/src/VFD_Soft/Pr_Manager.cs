using System;
using System.Drawing;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The parameter manager: the drive's and a file's parameter groups in the tree, the selected
    /// group's parameters in the grid. Form1 creates the one instance and shows it again and again.
    /// Rows of drive parameters carry their address (group in the high byte) in Tag; rows that cc01
    /// fills from a keypad's table carry none and are not written.
    /// </summary>
    public partial class Pr_Manager : Form
    {
        private Form1 frm1 = null;

        public Pr_Manager(Form1 callingForm)
        {
            frm1 = callingForm;
            InitializeComponent();
        }

        /// <summary>
        /// After a connect: the buttons that talk to the drive, which SetForm1Btn disables again.
        /// </summary>
        public void Pr_Manager_Button_Init()
        {
            vfd_rd_btn.Enabled = true;
            vfd_wr_all_btn.Enabled = true;
            compare_vfd_btn.Enabled = true;
            pr_wizard_btn.Enabled = true;
        }

        /// <summary>
        /// Runs one of Form1's parameter loads with the Load_Pr dialog: the whole table when page is
        /// -1, else that wizard page. DoTransfer is stopped first, since its poll replies would be
        /// decoded as load replies, and started again afterwards as the scope's StopScopeMode does.
        /// </summary>
        private bool LoadFromDrive(int page)
        {
            frm1.Stop_Transfer();
            Load_Pr load_frm = new Load_Pr();
            load_frm.Show(this);
            load_frm.Refresh();
            bool retv;
            if (page < 0)
            {
                retv = frm1.VFD_Load_Parameter(load_frm.progressBar1, load_frm.progressBar2, 0, false);
            }
            else
            {
                retv = frm1.VFD_Load_Parameter_Wizard(load_frm.progressBar1, load_frm.progressBar2, 0, page);
            }
            load_frm.Close();
            if (Global.communication_flag == true)
            {
                frm1.Start_Transfer();
            }
            return retv;
        }

        private void vfd_rd_btn_Click(object sender, EventArgs e)
        {
            if (!LoadFromDrive(-1))
            {
                return;
            }
            VFD_Info_gb.Visible = false;
            pr_treeView.SelectedNode = null;
            pr_treeView.Nodes[0].Nodes.Clear();
            for (int g = 0; g < Global.Prgpnum; g++)
            {
                pr_treeView.Nodes[0].Nodes.Add(g.ToString("00") + " " + Global.pr_group_description[g].Trim());
            }
            pr_treeView.Nodes[0].Expand();
            if (Global.Prgpnum > 0)
            {
                pr_treeView.SelectedNode = pr_treeView.Nodes[0].Nodes[0];
            }
        }

        private void pr_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent != pr_treeView.Nodes[0])
            {
                return;
            }
            Global.Pr_treeview_idx = e.Node.Index;
            int count = frm1.group_number[e.Node.Index];
            byte[,] list = new byte[count, 2];
            for (int i = 0; i < count; i++)
            {
                list[i, 0] = (byte)e.Node.Index;
                list[i, 1] = (byte)i;
            }
            ShowParameters(list);
        }

        /// <summary>
        /// The wizard: its pages (Global.Pr_wizard_name) in the list; choosing one loads it.
        /// </summary>
        private void pr_wizard_btn_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            listBox1.Items.AddRange(Global.Pr_wizard_name);
            listBox1.SelectedIndex = 0;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int page = listBox1.SelectedIndex;
            if (page < 0 || Global.communication_flag == false)
            {
                return;
            }
            if (LoadFromDrive(page))
            {
                pr_treeView.SelectedNode = null;
                ShowParameters(frm1.GS_Wizard_Pr_tmp);
            }
        }

        private void keypad_table_btn_Click(object sender, EventArgs e)
        {
            new cc01(this).ShowDialog(this);
        }

        /// <summary>
        /// One row per {group, parameter} of the list, laid out as cc01 lays out a keypad's table.
        /// </summary>
        private void ShowParameters(byte[,] list)
        {
            PrdataGridView.Rows.Clear();
            for (int n = 0; n < list.GetLength(0); n++)
            {
                int row = PrdataGridView.Rows.Add(new string[9]);
                PrdataGridView.Rows[row].Tag = (ushort)(list[n, 0] << 8 | list[n, 1]);
                UpdateRow(PrdataGridView.Rows[row]);
            }
        }

        /// <summary>
        /// Shows a value as the drive holds it: signed for attribute 0x80, with the decimals of bits
        /// 8-9.
        /// </summary>
        private static string ValueText(ParameterTable pr, double raw)
        {
            if ((pr.Attribute & 0x80) != 0)
            {
                raw = (short)raw;
            }
            return Global.fun.n_digit_show((byte)((pr.Attribute & 0x300) >> 8), raw, true);
        }

        /// <summary>
        /// The option string Form1 read for the value (Data_table, "item:text"), if it has one.
        /// </summary>
        private static string OptionText(string[] options, ParameterTable pr)
        {
            int item = (pr.Attribute & 0x80) != 0 ? (short)pr.DataContent - Math.Max((short)pr.DataMin, (short)-127) : (int)pr.DataContent;
            if (options == null || item < 0 || item >= options.Length || options[item] == null)
            {
                return null;
            }
            return options[item].Trim();
        }

        private void UpdateRow(DataGridViewRow row)
        {
            ushort address = (ushort)row.Tag;
            int g = address >> 8, i = address & 0xff;
            ParameterTable pr = frm1.prtb[g, i];
            row.Cells[0].Value = g.ToString("00") + "." + i.ToString("00");
            row.Cells[1].Value = g.ToString("X02") + i.ToString("X02") + "H";
            row.Cells[2].Value = pr.PrDescription == null ? "" : pr.PrDescription.Trim();
            row.Cells[3].Value = pr.DataUint == null ? "" : pr.DataUint.Trim();
            string option = OptionText(frm1.Data_table[100 * g + i], pr);
            if (option == null)
            {
                option = ValueText(pr, pr.DataContent);
            }
            row.Cells[4].Value = option;
            row.Cells[5].Value = ValueText(pr, pr.DataDefault);
            row.Cells[6].Value = ValueText(pr, pr.DataMin);
            row.Cells[7].Value = ValueText(pr, pr.DataMax);
            row.Cells[8].Value = pr.ReadOnly ? "Read-Only" : "Writable";
        }

        private void PrdataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow row = PrdataGridView.Rows[e.RowIndex];
            // Only the value of a drive parameter that may be written, one write at a time.
            if (row.Tag == null || e.ColumnIndex != 4 || Global.communication_flag == false || Pr_timer.Enabled
                || frm1.prtb[(ushort)row.Tag >> 8, (ushort)row.Tag & 0xff].ReadOnly)
            {
                e.Cancel = true;
                return;
            }
            Global.pr_change.pr_row_index = (byte)e.RowIndex;
            Global.pr_change.pr_cell_value = Convert.ToString(row.Cells[4].Value);
        }

        /// <summary>
        /// Writes the edited value through DoTransfer (Parameter_GridView_WR_flag) and reads the
        /// parameter back (Parameter_GridView_RD_flag); Pr_timer waits for both and reports the
        /// write as the keypad's value box does (kp_value_tb_KeyPress).
        /// </summary>
        private void PrdataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = PrdataGridView.Rows[e.RowIndex];
            string text = Convert.ToString(row.Cells[4].Value);
            Global.pr_change.pr_value_changed = text != Global.pr_change.pr_cell_value;
            if (row.Tag == null || Global.pr_change.pr_value_changed == false)
            {
                return;
            }
            ushort address = (ushort)row.Tag;
            ParameterTable pr = frm1.prtb[address >> 8, address & 0xff];
            double value;
            if (!Global.fun.Ckeck_input(1, text) || !double.TryParse(text, out value))
            {
                UpdateRow(row);
                return;
            }
            Global.Parameter_GridView_Address = address;
            Global.Parameter_GridView_Value = (ushort)(int)Math.Round(value * Math.Pow(10.0, (pr.Attribute & 0x300) >> 8));
            lock (Global.Parameter_GridView_WRLocker)
            {
                Global.VFD_write_error = false;
                Global.Parameter_GridView_WR_flag = true;
            }
            lock (Global.Parameter_GridView_RDLocker)
            {
                Global.Parameter_GridView_RD_flag = true;
            }
            Pr_timer.Start();
        }

        private void Pr_timer_Tick(object sender, EventArgs e)
        {
            if (Global.communication_flag == false)
            {
                Pr_timer.Stop();
                return;
            }
            if (Global.Parameter_GridView_WR_flag || Global.Parameter_GridView_RD_flag)
            {
                return;
            }
            Pr_timer.Stop();
            if (Global.VFD_write_error)
            {
                message_lbl.Text = "Parameter write failed";
                message_lbl.ForeColor = Color.Red;
            }
            else
            {
                message_lbl.Text = "Parameter write successfully";
                message_lbl.ForeColor = Color.Green;
            }
            foreach (DataGridViewRow row in PrdataGridView.Rows)
            {
                if (row.Tag != null && (ushort)row.Tag == Global.Parameter_GridView_Address)
                {
                    UpdateRow(row);
                }
            }
        }

        private void Pr_Manager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only hidden, so Form1's single instance stays usable.
            e.Cancel = true;
            this.Hide();
        }
    }
}
