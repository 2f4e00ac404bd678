using System;
using System.IO;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The drive firmware window: picks the firmware file, starting in the folder last used.
    /// </summary>
    public partial class VFD_Upgrade : Form
    {
        public VFD_Upgrade()
        {
            InitializeComponent();
        }

        private void vfdup_open_bt_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.InitialDirectory = Global.vfdup_lastPath;
                fileDialog.Filter = "All files (*.*)|*.*";
                fileDialog.RestoreDirectory = true;
                if (fileDialog.ShowDialog() != DialogResult.OK)
                    return;
                // The folder is kept in Global and in the user settings, so the next dialog starts there.
                Global.vfdup_lastPath = Path.GetDirectoryName(fileDialog.FileName);
                Properties.Settings.Default.vfdup_lastPath = Global.vfdup_lastPath;
                vfdup_listbox.Items.Clear();
                vfdup_listbox.Items.Add("Selected file is " + fileDialog.FileName);
                vfdup_listbox.Items.Add("Size: " + new FileInfo(fileDialog.FileName).Length + " bytes");
            }
        }
    }
}
