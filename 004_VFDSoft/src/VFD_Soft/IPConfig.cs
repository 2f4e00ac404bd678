using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The communication card's address settings, opened while connected.
    /// </summary>
    public partial class IPConfig : Form
    {
        private Form1 frm1 = null;

        public IPConfig(Form1 callingForm)
        {
            frm1 = callingForm;
            InitializeComponent();
        }
    }
}
