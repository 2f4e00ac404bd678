using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The monitor screen. Form1 creates the one instance and starts timer1 when it shows it.
    /// </summary>
    public partial class Variable_Monitor : Form
    {
        private Form1 frm1 = null;

        public Variable_Monitor(Form1 callingForm)
        {
            frm1 = callingForm;
            InitializeComponent();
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
