/*
 * Fills the name and version labels from the product name and the Version setting, after
 * InitializeComponent has created them.
 */
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            name_lbl.Text = Application.ProductName;
            version_lbl.Text = "Version " + Properties.Settings.Default.Version;
        }
    }
}
