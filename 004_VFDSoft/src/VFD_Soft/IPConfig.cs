using System;
using System.Windows.Forms;

namespace VFD_Soft
{
    /// <summary>
    /// The communication card's address settings, opened while connected. It reads P9.00, then
    /// the 13 address registers from P9.48 (GS4) or P9.75 (the others) at that station address,
    /// through the IP_Config_Flag branch of Form1.DecodeModbus, and shows them.
    /// </summary>
    public partial class IPConfig : Form
    {
        private Form1 frm1 = null;

        public IPConfig(Form1 callingForm)
        {
            frm1 = callingForm;
            InitializeComponent();
            this.Load += new EventHandler(IPConfig_Load);
        }

        private void IPConfig_Load(object sender, EventArgs e)
        {
            // Polling is held off while the settings are read, so that their replies are the
            // ones DecodeModbus takes with IP_Config_Flag set.
            bool polling = frm1.Stop_Transfer();

            int first = (Global.VFD_Model_ID == 0) ? 0x30 : 0x4B;
            if (Read(0xff, 0x0900, 1))
                Read((byte)frm1.prtb[9, 0].DataContent, (UInt16)(0x0900 + first), 13);

            if (polling)
            {
                frm1.Start_Transfer();
            }

            ip_tbx.Text = Address(first);
            subnet_tbx.Text = Address(first + 2);
            gateway_tbx.Text = Address(first + 4);
            dns1_tbx.Text = Address(first + 6);
            dns2_tbx.Text = Address(first + 8);
        }

        private bool Read(byte unit, UInt16 address, UInt16 count)
        {
            Global.IP_Config_Flag = true;
            frm1.Send_Data(unit, 0x03, address, count);
            return frm1.wait_for_ready(true);
        }

        /// <summary>The IPv4 address in P9.(index) (octets 1-2) and P9.(index + 1) (octets 3-4).</summary>
        private string Address(int index)
        {
            int high = (int)frm1.prtb[9, index].DataContent, low = (int)frm1.prtb[9, index + 1].DataContent;
            return (high >> 8) + "." + (high & 0xff) + "." + (low >> 8) + "." + (low & 0xff);
        }
    }
}
