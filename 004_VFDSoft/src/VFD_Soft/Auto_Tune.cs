using System;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// Auto Detect of the connection dialog that opens it. It walks every port, framing and line
    /// setting that the dialog's combos offer, sends the dialog's echo probe for each, and leaves
    /// the combos on the first combination the drive answers.
    /// </summary>
    public partial class Auto_Tune : Form
    {
        private Com_Port com_port = null;

        public Auto_Tune(Com_Port owner)
        {
            com_port = owner;
            InitializeComponent();
            // Com_Port shows and paints this form first; the search starts once it is on screen.
            this.Shown += new EventHandler(Auto_Tune_Shown);
        }

        private void Auto_Tune_Shown(object sender, EventArgs e)
        {
            if (Detect() == false)
            {
                Global.fun.COM_Fault_Message(Global.ComPort, 1, null);
            }
            // Not Close: Mono ignores it while another modal form, the Com_Port dialog, is active.
            this.Dispose();
        }

        /// <summary>
        /// Tries the combinations in the order of the combos' items, starting from the user's
        /// selection and stop bits changing fastest. On an answer the port stays open with
        /// comport_exist set, as after COM Test; with none, the combos get back the user's selection.
        /// </summary>
        private bool Detect()
        {
            ComboBox[] combos = { com_port.cboPorts, com_port.ASCII_RTU_cbo, com_port.cboBaudRate,
                                  com_port.cboDataBits, com_port.cboParity, com_port.cboStopBits };
            int[] selected = new int[combos.Length];
            int total = 1;
            for (int i = 0; i < combos.Length; i++)
            {
                selected[i] = combos[i].SelectedIndex;
                total *= combos[i].Items.Count;
            }
            com_port.connect_progressBar.Maximum = total;

            for (int n = 0; n < total; n++)
            {
                int rest = n;
                for (int i = combos.Length - 1; i >= 0; i--)
                {
                    combos[i].SelectedIndex = (Math.Max(selected[i], 0) + rest) % combos[i].Items.Count;
                    rest /= combos[i].Items.Count;
                }
                status_lbl.Text = com_port.cboPorts.Text + "  " + com_port.ASCII_RTU_cbo.Text + "  " + com_port.cboBaudRate.Text + ", "
                    + com_port.cboDataBits.Text + ", " + com_port.cboParity.Text + ", " + com_port.cboStopBits.Text;
                status_lbl.Refresh();
                com_port.connect_progressBar.Value = n + 1;
                com_port.connect_progressBar.Refresh();

                try
                {
                    com_port.COM_PR_Set();
                    if (com_port.COM_Send_Init_Command(com_port.ASCII_RTU_cbo.Text, 50) == true)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    // A port that can't be opened, or a reply cut short, counts as no answer.
                    Global.ComPort.Close();
                }
            }

            for (int i = 0; i < combos.Length; i++)
            {
                combos[i].SelectedIndex = selected[i];
            }
            return false;
        }
    }
}
