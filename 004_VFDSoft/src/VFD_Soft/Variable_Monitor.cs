using System;
using System.Reflection;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The monitor screen. Form1 creates the one instance and starts timer1 when it shows it.
    /// It lists the register blocks that DoTransfer polls and Form1's A..._Process methods store:
    /// 0x2102-0x210B, 0x2207-0x220E, 0x2210-0x2219, 0x2226-0x222F and 0x2230.
    /// </summary>
    public partial class Variable_Monitor : Form
    {
        public Variable_Monitor(Form1 callingForm)
        {
            InitializeComponent();
            UpdateMonitor();
        }

        /// <summary>
        /// One row per register, named by its field (A_2102 is register 0x2102), in address order.
        /// </summary>
        private void UpdateMonitor()
        {
            object[] blocks = { Global.variable_monitor_2102_to_210B, Global.variable_monitor_2207_to_220E,
                                Global.variable_monitor_2210_to_2219, Global.variable_monitor_2226_to_222F,
                                Global.variable_monitor_2230 };
            int row = 0;
            monitor_lv.BeginUpdate();
            foreach (object block in blocks)
            {
                FieldInfo[] fields = block.GetType().GetFields();
                string[] names = new string[fields.Length];
                for (int i = 0; i < fields.Length; i++)
                {
                    names[i] = fields[i].Name;
                }
                Array.Sort(names, fields);
                foreach (FieldInfo field in fields)
                {
                    ushort value = (ushort)field.GetValue(block);
                    if (row == monitor_lv.Items.Count)
                    {
                        monitor_lv.Items.Add(new ListViewItem(new[] { field.Name.Substring(2) + "H", "", "" }));
                    }
                    monitor_lv.Items[row].SubItems[1].Text = value.ToString();
                    monitor_lv.Items[row].SubItems[2].Text = value.ToString("X4");
                    row++;
                }
            }
            monitor_lv.EndUpdate();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateMonitor();
        }

        private void Variable_Monitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only hidden, so Form1's single instance opens again.
            e.Cancel = true;
            timer1.Stop();
            this.Hide();
        }
    }
}
