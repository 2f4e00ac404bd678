using System;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The fault history that Form1 records (Global.ErrorRecord_tb), opened from the Scope.
    /// </summary>
    public partial class ErrorRecord : Form
    {
        public ErrorRecord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the recorded faults: number, code, description and time.
        /// </summary>
        public void UpdateErrRecord()
        {
            Global.blErrRecordUpdate = false;
            ErrRecord_lv.BeginUpdate();
            ErrRecord_lv.Items.Clear();
            for (int i = 0; i < Global.ErrorRecord_IndexCnt; i++)
            {
                Global.ErrorRecordTable rec = Global.ErrorRecord_tb[i];
                ErrRecord_lv.Items.Add(new ListViewItem(new[] {
                    rec.Error_No.ToString(), rec.Error_Code.ToString(), rec.Error_Description, rec.Error_Time }));
            }
            ErrRecord_lv.EndUpdate();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Global.blErrRecordUpdate)
                UpdateErrRecord();
        }

        private void ErrorRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only hidden, so the Scope's instance opens again.
            e.Cancel = true;
            timer1.Stop();
            this.Hide();
        }
    }
}
