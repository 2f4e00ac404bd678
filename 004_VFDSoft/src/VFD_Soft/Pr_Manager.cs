using System;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The parameter manager: the drive's and a file's parameter groups in the tree, the selected
    /// group's parameters in the grid. Form1 creates the one instance and shows it again and again.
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

        private void Pr_Manager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only hidden, so Form1's single instance stays usable.
            e.Cancel = true;
            this.Hide();
        }
    }
}
