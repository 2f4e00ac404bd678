using System;
using System.IO;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The communication card firmware window: picks the firmware file, starting in the folder last used.
    /// </summary>
    public partial class Network_Card_Upgrade : Form
    {
        public Network_Card_Upgrade(Form1 callingForm)
        {
            InitializeComponent();
        }

        private void ncu_open_bt_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.InitialDirectory = Global.ncu_lastPath;
                fileDialog.Filter = "All files (*.*)|*.*";
                fileDialog.RestoreDirectory = true;
                if (fileDialog.ShowDialog() != DialogResult.OK)
                    return;
                // The folder is kept in Global and in the user settings, so the next dialog starts there.
                Global.ncu_lastPath = Path.GetDirectoryName(fileDialog.FileName);
                Properties.Settings.Default.ncu_lastPath = Global.ncu_lastPath;
                ncu_listbox.Items.Clear();
                ncu_listbox.Items.Add("Selected file is " + fileDialog.FileName);
                ncu_listbox.Items.Add("Size: " + new FileInfo(fileDialog.FileName).Length + " bytes");
            }
        }
    }
}
