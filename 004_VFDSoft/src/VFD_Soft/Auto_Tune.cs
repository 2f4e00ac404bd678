using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// Auto Detect of the connection dialog that opens it.
    /// </summary>
    public partial class Auto_Tune : Form
    {
        private Com_Port com_port = null;

        public Auto_Tune(Com_Port owner)
        {
            com_port = owner;
            InitializeComponent();
        }
    }
}
