/*
 * Lets the user pick a serial (USB or RS-485) or Ethernet link to a drive, then opens and prepares
 * that link before the main form uses it. The serial path goes COM_PR_Set, then
 * COM_Send_Init_Command, then ComPort_Connect: it configures Global.ComPort, proves a drive
 * answers a Modbus diagnostic echo, reads the control-board type into Global.VFD_Model_ID, moves
 * the port to a faster rate, and loads parameters through Form1. The Ethernet path,
 * Network_Connect, pings the drive, opens a Modbus TCP client and a local UDP socket, tells the
 * drive where to send UDP data, then runs Form1's table loads. Both paths share state in Global,
 * ConnSetting and Properties.Settings.Default, and both leave Form1's receive thread running on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WindowsEthernet;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace VFD_Soft
{
    public partial class Com_Port : Form
    {
        /// <summary>
        /// Names from SerialPort.GetPortNames with duplicates removed; the first entry is the
        /// default selection when the form opens.
        /// </summary>
        private string[] ArrayComPortsNames = null;

        /// <summary>
        /// Interfaces found when Ethernet is chosen. Indices match Network_cbo items one to one,
        /// because the combo is filled from this list in the same order.
        /// Network_cbo_SelectionChangeCommitted and Network_Connect rely on that match.
        /// </summary>
        private List<NetworkInterface_Simple> listNetInterface;

        /// <summary>
        /// Framing selector for the control-board version queries. ASCII and RTU go out on
        /// Global.ComPort, and TCP goes through ConnSetting.tcpConnector. COM_Send_Init_Command
        /// only ever picks ASCII or RTU.
        /// </summary>
        public enum Protocol
        {
            ASCII,
            RTU,
            TCP
        }
        /// <summary>
        /// The caller must be a Form1. The `as` cast leaves frm1 null otherwise, and most connect
        /// paths call into frm1.
        /// </summary>
        public Com_Port(Form callingForm)
        {
            frm1 = callingForm as Form1;

            InitializeComponent();
            
            // Port names are read once, when the form is built. Ports plugged in later do not
            // appear until the form is opened again.
            ArrayComPortsNames = System.IO.Ports.SerialPort.GetPortNames();
            ArrayComPortsNames = ArrayComPortsNames.Distinct().ToArray();

            // Serial is the starting connection type. protocol_cbo_SelectedIndexChanged switches
            // it to Ethernet when that protocol is picked.
            ConnSetting.ConnectType = ConnectType.Com;
            
            for (int i = 0; i < cboPorts.Items.Count; i++)
            {
                cboPorts.Items.RemoveAt(i);
            }

            foreach (string PortName in ArrayComPortsNames)
            {
                cboPorts.Items.Add(PortName);
            }
            
            // With no ports, cboPorts shows "none" and the three buttons that would open a port
            // are disabled, so nothing can try to open a nonexistent port.
            if(cboPorts.Items.Count != 0)
            {
                cboPorts.Text = ArrayComPortsNames[0];
            }
            else
            {
                cboPorts.Text = "none";
                btnComplete.Enabled = false;
                btnAutoTune.Enabled = false;
                btnComTest.Enabled = false;
            }

            // Load restores the saved settings after InitializeComponent has built the controls.
            // Closed stores the chosen port name.
            this.Closed += new EventHandler(Com_Port_Closed);
            this.Load += new EventHandler(Com_Port_Load);
        }

        /// <summary>
        /// Quick link check. It configures the port, sends the echo command with a 50 ms wait, and
        /// on failure reconfigures and tries once more after 100 ms. fault_lbl then shows OK
        /// (green) or Fault (red). Refresh repaints it at once, because the handler blocks the UI
        /// thread while it works.
        /// </summary>
        private void btnComTest_Click(object sender, EventArgs e)
        {
            if(cboPorts.Items.Count > 0)
            {
                try
                {
                    COM_PR_Set();
                    if (COM_Send_Init_Command(ASCII_RTU_cbo.Text, 50) == true)
                    {
                        fault_lbl.Text = "OK";
                        fault_lbl.BackColor = System.Drawing.Color.Chartreuse;
                    }
                    else
                    {
                        // The retry calls COM_PR_Set again, so the port is reinitialised before
                        // the second attempt. COM_Send_Init_Command closes the port when nothing
                        // came back.
                        Thread.Sleep(100);
                        COM_PR_Set();
                        if(COM_Send_Init_Command(ASCII_RTU_cbo.Text, 50) == true)
                        {
                            fault_lbl.Text = "OK";
                            fault_lbl.BackColor = System.Drawing.Color.Chartreuse;

                        }
                        else
                        {
                            fault_lbl.Text = "Fault";
                            fault_lbl.BackColor = System.Drawing.Color.Red;
                        }  
                    }
                    
                    fault_lbl.Visible = true;
                    fault_lbl.Refresh();


                }
                catch (Exception ex)
                {
                    // Any exception, such as a port in use, closes the port before the fault
                    // dialog is shown, so a later attempt can open it again.
                    Global.ComPort.Close();
                    if (Global.fun.COM_Fault_Message(Global.ComPort, 2, ex) == DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            else
            {
                cboPorts.Text = "none";
            }
        }

        /// <summary>
        /// Runs the chosen connect path and closes the dialog. On Ethernet the dialog closes
        /// whether Network_Connect succeeds or fails, since Network_Connect has already shown its
        /// own message. An exception shows its text and leaves the dialog open. Any other protocol
        /// text does nothing.
        /// </summary>
        private void btnComplete_Click(object sender, EventArgs e)
        {
            try
            {
                if (protocol_cbo.Text == "USB" || protocol_cbo.Text == "Serial")
                {
                    ComPort_Connect();
                    this.Close();
                }
                else if (protocol_cbo.Text == "Ethernet")
                {
                    if (Network_Connect())
                    {
                        /*If function is run successfully "Network_Connect" will return true (not 0) */
                        this.Close();
                    }
                    else
                    {
                        this.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Swaps which panel is visible and sets ConnSetting.ConnectType to match. USB keeps the
        /// port and ID fields but disables baud, data bits, parity and stop bits. Serial enables
        /// them again. Ethernet disables Auto Detect and rebuilds the interface list. Com_Port_Load
        /// also lands here, because setting protocol_cbo.Text on a drop-down list selects the
        /// matching item.
        /// </summary>
        private void protocol_cbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (protocol_cbo.Text == "USB" || protocol_cbo.Text == "Serial")
            {
                ConnSetting.ConnectType = ConnectType.Com;

                IP_panel.Visible = false;
                Com_panel.Visible = true;
                btnAutoTune.Enabled = true;
                this.Text = "Com Port";
                if (protocol_cbo.Text == "USB")
                {
                    cboBaudRate.Enabled = false;
                    cboDataBits.Enabled = false;
                    cboParity.Enabled = false;
                    cboStopBits.Enabled = false;
                }
                else
                {
                    cboBaudRate.Enabled = true;
                    cboDataBits.Enabled = true;
                    cboParity.Enabled = true;
                    cboStopBits.Enabled = true;
                }

            }
            else
            {
                ConnSetting.ConnectType = ConnectType.Ethernet;
                // The combo and listNetInterface are rebuilt together on every switch to Ethernet,
                // so their indices stay in step.
                Network_cbo.Items.Clear();

                IP_panel.Visible = true;
                Com_panel.Visible = false;
                btnAutoTune.Enabled = false;
                this.Text = "Ethernet";
                WindowsEthernetController wc = new WindowsEthernetController();
                listNetInterface = wc.GetEthernetInterface();
                foreach (var item in listNetInterface)
                {
                    Network_cbo.Items.Add(item.Name);
                }

                // Selecting index 0 raises SelectedIndexChanged on Network_cbo, which fills
                // cboPCIP for that interface. Setting Text to the saved network name then selects
                // that item if it is in the list, and refills cboPCIP.
                if (Network_cbo.Items.Count >= 1)
                    Network_cbo.SelectedIndex = 0;
                Network_cbo.Text = Properties.Settings.Default.NetworkName;
            }

        }

        /// <summary>
        /// Opens the Auto_Tune window when the ID is at most 255 and the timeout parses as an
        /// unsigned 32-bit value. For example, ID "256" shows the VFD ID error instead. Auto_Tune
        /// gets this form so it can reach the public port fields, and Global.Auto_Tune_flag is set
        /// after the window is shown.
        /// </summary>
        private void btnAutoTune_Click(object sender, EventArgs e)
        {
            if((Convert.ToInt32(VFD_ID.Text) <= 255) && (Convert.ToUInt32(timeout_tbx.Text) < UInt32.MaxValue))
            {
                Auto_Tune auto_tune = new Auto_Tune(this);
                auto_tune.Show();
                auto_tune.Refresh();

                Global.Auto_Tune_flag = true;
            }
            else
            {
                string message = String.Empty;
                string caption = String.Empty;
                if (Convert.ToInt32(VFD_ID.Text) > 255)
                {
                    message = "VFD ID exceed the value of range";
                    caption = "VFD ID ERROR";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Convert.ToUInt32(timeout_tbx.Text) > UInt32.MaxValue)
                {
                    message = "Time Out exceed the value of range";
                    caption = "Time Out ERROR";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// Opens help entry 1 through the shared helper, the same one button2 on the Ethernet panel
        /// uses.
        /// </summary>
        private void com_port_help_Click(object sender, EventArgs e)
        {
            Global.fun.Open_Help_File(this, 1);
        }


        /// <summary>
        /// Wired to both SelectedIndexChanged and SelectionChangeCommitted, so code-driven and user
        /// changes both refill the PC IP list. It lists the addresses of the selected interface in
        /// listNetInterface order and preselects the first one, which Network_Connect uses as the
        /// local address.
        /// </summary>
        private void Network_cbo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cboPCIP.Items.Clear();
            foreach (string item in listNetInterface[Network_cbo.SelectedIndex].IP)
            {
                cboPCIP.Items.Add(item);
            }
            if (cboPCIP.Items.Count >= 1)
                cboPCIP.SelectedIndex = 0;
        }

        /// <summary>
        /// Set only in the constructor. Every call into the main form goes through it: Send_Data,
        /// the receive thread, table loads and button state.
        /// </summary>
        private Form1 frm1 = null;


        /// <summary>
        /// Runs the whole Ethernet connect sequence and returns true only if every step passes.
        /// Most failures show a message first. Steps: check subnet, ping, open Modbus TCP, bind
        /// UDP, read the board type, program the drive's UDP target, request high speed, start
        /// receiving, load the tables and parameters, save settings, check the firmware. The
        /// entry-into-high-speed step only warns on failure and does not stop the sequence.
        /// </summary>
        private bool Network_Connect()
        {
            // The local endpoint uses port 0, so the system picks the source port while the TCP
            // client is still bound to the chosen interface address.
            string local_ip = listNetInterface[Network_cbo.SelectedIndex].IP[cboPCIP.SelectedIndex];
            IPEndPoint ep = new IPEndPoint(IPAddress.Parse(local_ip), 0);

            string[] ip_str = local_ip.Split('.');
            if (EIPIP_text1.Text != ip_str[0] || EIPIP_text2.Text != ip_str[1] || EIPIP_text3.Text != ip_str[2])
            {
                string message = "Please check PC & EIP IP address";
                string caption = "Error";
                DialogResult message_result = MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Any client left from an earlier connect is closed before it is replaced, so its
            // socket is not kept open.
            if (ConnSetting.tcpClient != null)
            {
                ConnSetting.tcpClient.Close();
            }

            #region Ping VFD
            string remoteIp = EIPIP_text1.Text + "." + EIPIP_text2.Text + "." + EIPIP_text3.Text + "." + EIPIP_text4.Text;
            Ping pingSender = new Ping();
            PingReply reply = null;
            // Up to six pings (i runs from 5 down to 0), each waiting up to 1000 ms. The label
            // counts down, and DoEvents repaints it while the UI thread is blocked. The loop stops
            // at the first Success.
            for (int i = 5; 0 <= i; i--)
            {
                lbFindCardStatus.Text = "Finding Card..." + i.ToString();
                Application.DoEvents();
                reply = pingSender.Send(remoteIp, 1000);
                if (reply == null)
                    continue;
                if (reply.Status == IPStatus.Success)
                    break;

            }
            // After the loop, only a Success reply lets the sequence go on. No reply or any other
            // status gives the same "can't find" message and returns false.
            if (reply != null)
            {
                if (reply.Status != IPStatus.Success)
                {
                    MessageBox.Show("Can't Find EIP Card", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                    
                }
            }
            else
            {
                MessageBox.Show("Can't Find EIP Card", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            #endregion

            if (reply != null)
            {
                if (reply.Status == IPStatus.Success)
                {
                    lbFindCardStatus.Text = "";
                    Application.DoEvents();
                }
            }

            // Connects to port 502, the standard Modbus TCP port. The 300 ms read and write limits
            // keep a silent drive from blocking the caller for long.
            ConnSetting.tcpClient = new TcpClient(ep);
            ConnSetting.tcpClient.Connect(remoteIp, 502);
            ConnSetting.tcpStream = ConnSetting.tcpClient.GetStream();
            ConnSetting.tcpStream.WriteTimeout = 300;
            ConnSetting.tcpStream.ReadTimeout = 300;

            #region UDP
            IPAddress ipAddress = IPAddress.Parse(local_ip);
            // The UDP socket binds to the PC address on the port shown in the read-only
            // PCPort_text. The same port number is later written to the drive by Set_EIP_UDP_Port.
            IPEndPoint ip_remote = new IPEndPoint(ipAddress, ushort.Parse(PCPort_text.Text));
            Socket socket_udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // If the bind fails, for example because the port is in use, the new socket is closed,
            // udpConnector is left as it was and connecting continues.
            if (SafeBindSocket(socket_udp, ip_remote))
            {
                ConnSetting.udpConnector = socket_udp;
            }
            else
            {
                socket_udp.Close();
            }
            #endregion

            VFD_Soft.DataMapper.VFD_Type vfdType;
            // The board type read here is reused for the firmware check at the end. The call also
            // sets Global.VFD_Model_ID through Mapping_Controll_Board_Version.
            if (!Get_Controll_board_Version(Protocol.TCP, out vfdType))
            {
                MessageBox.Show("Get Control Board Version Failed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Sends the drive the PC's UDP port and IPv4 address. This runs after the socket bind,
            // so the port the drive is given is already in use locally when the bind succeeded.
            if (!Set_EIP_UDP_Basic(local_ip))
            {
                MessageBox.Show("Init Fail", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;

            }

            if (!Network_EnterMNTR_HighSpeed())
            {
                MessageBox.Show("Enter HighSpeed Fail", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The receive thread starts before Form1's Ethernet traffic begins, so replies to the
            // next command and to the table loads have a reader.
            StartReceive();

            // Progress runs from 1 to 400 across the table and parameter loads. The completion
            // counters and the channel error flag are reset so that values from an earlier connect
            // don't carry over.
            connect_progressBar.Minimum = 1;
            connect_progressBar.Step = 1;
            connect_progressBar.Maximum = 400;
            frm1.DataTbItem_compelete = 0;
            frm1.DataTbItem_compelete_wizard = 0;
            frm1.Load_MNTR_Channel_error = false;

            // After this Ethernet command, wait_for_ready(true) must report the drive ready before
            // any table is loaded. If it does not, the method returns false and shows no message
            // of its own.
            frm1.Send_Data_Ethernet(255, 121, new byte[] { 0, 1 });
            if (!frm1.wait_for_ready(true))
            {
                return false;
            }

            // Monitor channels, fault table and warning table load in that order, each advancing
            // the shared progress bar. The first failure stops the sequence with "Init Fail".
            if (!frm1.Load_MNTR_Channel(connect_progressBar))
            {
                MessageBox.Show("Init Fail", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!frm1.Load_FaultTable(connect_progressBar))
            {
                MessageBox.Show("Init Fail", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (!frm1.Load_WarningTable(connect_progressBar))
            {
                MessageBox.Show("Init Fail", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Trasmit_Step is set to 3 just before the parameter load that uses the same progress
            // bar.
            frm1.Trasmit_Step = 3;
            frm1.VFD_Load_Parameter_Connect(connect_progressBar, null, 0, false);

            Global.pr_manager_frm.Pr_Manager_Button_Init();
            Global.scope_frm.RUN_btn.Enabled = true;
            // Settings are stored before the firmware check, so a drive rejected by that check
            // still leaves its protocol, IP octets and network name remembered, and
            // Global.Connect_Status already says connected.
            Properties.Settings.Default.Protocol = protocol_cbo.Text;

            Properties.Settings.Default.EIPIP_text1 = EIPIP_text1.Text;
            Properties.Settings.Default.EIPIP_text2 = EIPIP_text2.Text;
            Properties.Settings.Default.EIPIP_text3 = EIPIP_text3.Text;
            Properties.Settings.Default.EIPIP_text4 = EIPIP_text4.Text;
            Properties.Settings.Default.NetworkName = Network_cbo.Text;
            Global.Connect_Status = protocol_cbo.Text;

            // Runs after the parameter load and reads frm1.prtb. A mismatch returns false before
            // Form1_Button_Init, so the main form's buttons are not set up for an unsupported
            // drive.
            if (!CheckFwVerIsMatch_WithoutGlobalVer(frm1.prtb, vfdType))
            {
                return false;
            }


            frm1.Form1_Button_Init();


            return true;
        }

        private bool Set_EIP_UDP_Basic(string ip)
        {
            string[] myIP = ip.Split('.');
            ushort firstIPData = (ushort)((Convert.ToUInt16(myIP[0], 10) << 8) + Convert.ToUInt16(myIP[1], 10));
            ushort secondIPData = (ushort)((Convert.ToUInt16(myIP[2], 10) << 8) + Convert.ToUInt16(myIP[3], 10));


            if (!Set_EIP_UDP_Port())
                return false;

            if (!Set_First_EIP_UDP_IP(firstIPData))
                return false;

            if (!Set_Second_EIP_UDP_IP(secondIPData))
                return false;

            return true;
        }

        /// <summary>
        /// Modbus function 6 (write single register) to register 50 with the UDP port number from
        /// PCPort_text. Success means only that Recv reported Pass; the reply content is not
        /// examined.
        /// </summary>
        private bool Set_EIP_UDP_Port()
        {

            Connector.Status status;
            byte[] modbusRecv;
            byte[] sendBytes = Connector.ModbusBasic.BuildPacket(0, 6, 50, ushort.Parse(PCPort_text.Text));

            ConnSetting.tcpConnector.Send(sendBytes);
            status = ConnSetting.tcpConnector.Recv(out modbusRecv);
            if (status != Connector.Status.Pass)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the first two octets of the PC address, packed by Set_EIP_UDP_Basic, to register
        /// 51 with function 6. Returns false when Recv does not report Pass.
        /// </summary>
        private bool Set_First_EIP_UDP_IP(ushort firstIPDataForRegister)
        {

            Connector.Status status;
            byte[] modbusRecv;
            byte[] sendBytes = Connector.ModbusBasic.BuildPacket(0, 6, 51, firstIPDataForRegister);


            ConnSetting.tcpConnector.Send(sendBytes);
            status = ConnSetting.tcpConnector.Recv(out modbusRecv);
            if (status != Connector.Status.Pass)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the last two octets to register 52. Together with registers 50 and 51 this gives
        /// the drive a full UDP destination.
        /// </summary>
        private bool Set_Second_EIP_UDP_IP(ushort secondIPDataForRegister)
        {

            Connector.Status status;
            byte[] modbusRecv;
            byte[] sendBytes = Connector.ModbusBasic.BuildPacket(0, 6, 52, secondIPDataForRegister);

            ConnSetting.tcpConnector.Send(sendBytes);
            status = ConnSetting.tcpConnector.Recv(out modbusRecv);
            if (status != Connector.Status.Pass)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends command 112 (0x70, the same value the serial path sends to enter monitor mode)
        /// through Form1, then waits for a reply. Only a Pass status with exactly 6 bytes counts as
        /// success.
        /// </summary>
        private bool Network_EnterMNTR_HighSpeed()
        {
            frm1.Send_Data(255, 112, 0, 0);
            Connector.TCPConnector tc = new Connector.TCPConnector();
            byte[] recvByte = null;
            Connector.Status status = tc.Recv(out recvByte);
            if (status == Connector.Status.Pass)
            {
                if (recvByte.Length == 6)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Any bind exception, such as the port already being taken, becomes false, so the caller
        /// decides what to do with the socket.
        /// </summary>
        private bool SafeBindSocket(Socket socket, IPEndPoint ip)
        {
            try
            {
                socket.Bind(ip);
                return true;
            }
            catch (Exception)
            {

                return false;
            }
            
        }

        /// <summary>
        /// Restores the last saved values into the controls and resizes the form. Parity 0, 1 and 2
        /// map to NONE, ODD and EVEN, and stop bits 1 and 2 to their labels. Other stored numbers
        /// leave the combo unchanged. Setting protocol_cbo.Text also runs
        /// protocol_cbo_SelectedIndexChanged, which shows the matching panel.
        /// </summary>
        private void Com_Port_Load(object sender, EventArgs e)
        {
            Global.fun.Form_Resize(this);
            VFD_ID.Text = Properties.Settings.Default.VFD_ID;
            cboPorts.Text = Properties.Settings.Default.PortName;
            ASCII_RTU_cbo.Text = Properties.Settings.Default.ASCII_RTU;
            protocol_cbo.Text = Properties.Settings.Default.Protocol;
            cboBaudRate.Text = Properties.Settings.Default.BaudRate.ToString();
            cboDataBits.Text = Properties.Settings.Default.DataBits.ToString();
            if (Properties.Settings.Default.Parity == 0)
            {
                cboParity.Text = "NONE";
            }
            else if (Properties.Settings.Default.Parity == 1)
            {
                cboParity.Text = "ODD";
            }
            else if (Properties.Settings.Default.Parity == 2)
            {
                cboParity.Text = "EVEN";
            }

            if (Properties.Settings.Default.StopBits == 1)
            {
                cboStopBits.Text = "1 Stop bits";
            }
            else if (Properties.Settings.Default.StopBits == 2)
            {
                cboStopBits.Text = "2 Stop bits";
            }

            EIPIP_text1.Text = Properties.Settings.Default.EIPIP_text1;
            EIPIP_text2.Text = Properties.Settings.Default.EIPIP_text2;
            EIPIP_text3.Text = Properties.Settings.Default.EIPIP_text3;
            EIPIP_text4.Text = Properties.Settings.Default.EIPIP_text4;

            // Both flags are cleared on every open. ComPort_Connect therefore always probes the
            // port again instead of trusting a link from an earlier session.
            Global.comport_exist = false;
            Global.communication_flag = false;
        }

        /// <summary>
        /// Stores the port name on every close, even when no connection was made.
        /// </summary>
        private void Com_Port_Closed(object sender, EventArgs e)
        {
            Properties.Settings.Default.PortName = cboPorts.Text;
        }

        #region "COM Port Init"
		/*************************************************************************/
		/* Comminucation Port Functions                                          */
		/*************************************************************************/
        public void COM_PR_Set()
        {
            // Copies the UI choices into Global.com_parameter, then has the shared helper
            // configure Global.ComPort from it. Stop bits default to 2 unless the text is exactly
            // "1 Stop bits". Parity defaults to 2 unless it is exactly NONE (0) or ODD (1).
            Global.com_parameter.VFD_ID = VFD_ID.Text;
            Global.com_parameter.PortName = cboPorts.Text;
            Global.com_parameter.protocol = ASCII_RTU_cbo.Text;
            Global.com_parameter.BaudRate = Convert.ToInt32(cboBaudRate.Text);
            Global.com_parameter.DataBits = Convert.ToInt16(cboDataBits.Text);
            if (string.Compare(cboStopBits.Text, "1 Stop bits", false) == 0)
            {
                Global.com_parameter.StopBits = 1;
            }
            else
            {
                Global.com_parameter.StopBits = 2;
            }

            if (string.Compare(cboParity.Text, "NONE", false) == 0)
            {
                Global.com_parameter.Parity = 0;
            }
            else if (string.Compare(cboParity.Text, "ODD", false) == 0)
            {
                Global.com_parameter.Parity = 1;
            }
            else
            {
                Global.com_parameter.Parity = 2;
            }
            Global.fun.COM_Port_Init(Global.com_parameter);
        }

        /// <summary>
        /// Sends a Modbus function 8 echo request with the values 0x1234 and 0x1234 and checks that
        /// they come back. On a reply it also queries the control-board type. It returns
        /// Global.comport_exist. The port stays open when any bytes arrived and is closed when none
        /// did.
        /// </summary>
        public bool COM_Send_Init_Command(string protocol, int sleep_time)
        {
            Protocol _protocol = Protocol.RTU;
            Global.comport_exist = false;
            Global.ComPort.Open();
            if (string.Compare(protocol, "ASCII", false) == 0)
            {
                // ASCII frame text for address FF, function 08 and data 1234 1234. The send buffer
                // is five bytes longer than this text, and GetLRC fills it through ref.
                string tx_str = "FF0812341234";
                byte[] send_data = new byte[tx_str.Length + 5];
                if (string.Compare(VFD_ID.Text, "FF", false) == 0)
                {
                    Global.fun.GetLRC(tx_str, ref send_data);
                }
                else
                {
                    // The decimal ID becomes two lowercase hex digits, so ID "10" gives "0a" and
                    // the frame text "0a0812341234".
                    string strNumber = VFD_ID.Text;
                    int intVal = int.Parse(strNumber);
                    string hexVal = intVal.ToString("x02");
                    tx_str = hexVal + "0812341234";
                    Global.fun.GetLRC(tx_str, ref send_data);
                }
                Global.ComPort.WriteTimeout = 100;
                Global.ComPort.Write(send_data, 0, send_data.Length);
            }
            else
            {
                if (Convert.ToByte(VFD_ID.Text) < 255)
                {
                    if (Convert.ToByte(VFD_ID.Text) == 255)
                    {
                        frm1.Send_Data(255, 8, 0x1234, 0x1234);
                    }
                    else
                    {
                        frm1.Send_Data(Convert.ToByte(VFD_ID.Text), 8, 0x1234, 0x1234);
                    }
                }
                else
                {
                    frm1.Send_Data(255, 8, 0x1234, 0x1234);
                }
            }
            // Fixed wait for the reply. The caller picks it: 50 ms from the COM Test button, 100
            // ms from ComPort_Connect. Only bytes that arrived in that time are read.
            System.Threading.Thread.Sleep(sleep_time);
            if (Global.ComPort.BytesToRead > 0)
            {
                byte[] rx_data = new byte[Global.ComPort.BytesToRead];
                int bytes_read = 0, bytes_remain = 0;
                // Reads into a buffer sized to what was pending. Each pass adds the count just
                // read, and the loop ends when Read returns 0 as the remaining space reaches zero.
                while ((bytes_remain = Global.ComPort.Read(rx_data, bytes_read, (rx_data.Length - bytes_read))) > 0)
                {
                    bytes_read += bytes_remain;
                }
                
                if (string.Compare(protocol, "ASCII", false) == 0)
                {
                    string receive_str = Encoding.ASCII.GetString(rx_data);
                    // The ASCII reply is accepted if its text contains the echoed function and
                    // data anywhere. The address and LRC are not checked.
                    if (receive_str.Contains("0812341234") == true)
                    {
                        Global.comport_exist = true;
                        _protocol = Protocol.ASCII;
                    }
                }
                else if (string.Compare(protocol, "RTU", false) == 0)
                {
                    // An RTU echo is 8 bytes: address, function, 0x12 0x34, 0x12 0x34, then a
                    // 2-byte CRC. Only that length with the echoed bytes at positions 2 to 5
                    // counts as found.
                    if (bytes_read == 8)
                    {
                        if ((rx_data[2] == 0x12) && (rx_data[3] == 0x34) && (rx_data[4] == 0x12) && (rx_data[5] == 0x34))
                        {
                            Global.comport_exist = true;
                            _protocol = Protocol.RTU;
                        }
                    }
                }
                else
                {
                    Global.fun.COM_Fault_Message(Global.ComPort, 0, null);
                }
                // Runs whenever any reply arrived, even one that failed the echo test, and then
                // uses the RTU framing. This sets Global.VFD_Model_ID, which ComPort_Connect uses
                // for its later branches.
                Check_Controll_board_Version(_protocol);
            }
            else
            {
                Global.ComPort.Close();
            }
            
            return Global.comport_exist;
        }

        /// <summary>
        /// Finishes a serial connection. It probes the port if needed, sets the reply timeout, and
        /// for model 255 puts the drive at 38400 baud with 8N1 and protocol value 13. It then
        /// starts Form1's receive thread, enters monitor mode, raises the port speed by model,
        /// handshakes, loads parameters and checks firmware. The final message and button set-up
        /// depend on Global.VFD_init_flag, version_match and new_version.
        /// </summary>
        private void ComPort_Connect()
        {

            string warning_message = "VFD initialization failed.  Please check COM port or VFD power";
            string warning_caption = "VFD INIT";

            // A link already proved by COM Test is reused. Otherwise the port is configured and
            // the echo is tried twice, 100 ms apart. If both fail, comport_exist stays false and
            // the last branch shows the general warning.
            if (Global.comport_exist == false)
            {
                COM_PR_Set();
                try
                {
                    if (COM_Send_Init_Command(this.ASCII_RTU_cbo.Text, 100) == false)
                    {
                        Thread.Sleep(100);
                        COM_Send_Init_Command(this.ASCII_RTU_cbo.Text, 100);
                    }
                }
                catch (Exception ex)
                {
                    Global.ComPort.Close();
                    // After a port exception the method returns when the fault dialog is closed
                    // with OK; any other result continues with the port closed.
                    if (Global.fun.COM_Fault_Message(Global.ComPort, 2, ex) == DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            // Any value that parses as an unsigned 32-bit number is taken as the reply timeout.
            // Text that does not parse throws here instead of reaching the 500 default.
            if (Convert.ToUInt32(timeout_tbx.Text) < UInt32.MaxValue)
            {
                Global.com_port_timeout = Convert.ToUInt32(timeout_tbx.Text);
            }
            else
            {
                Global.com_port_timeout = 500;
            }


            if ((Global.comport_exist == true) && (Global.ComPort.IsOpen == true))
            {
                // Model 255 is the only type that gets its own serial settings read and, where
                // needed, rewritten. Registers 0x0901 and 0x0904 are read back first into
                // Global.Original_Baudrate and Global.Original_Protocol.
                if (Global.VFD_Model_ID == 255)
                {

                    string tx_data;
                    byte[] send_data;
                    if (Global.com_parameter.protocol == "ASCII")
                    {

                        tx_data = "FF0309010001";
                        send_data = new byte[tx_data.Length + 5];
                        Global.fun.GetLRC(tx_data, ref send_data);
                        Global.ComPort.WriteTimeout = 100;
                        Global.ComPort.Write(send_data, 0, send_data.Length);
                    }
                    else
                    {
                        frm1.Send_Data(255, 3, 0x0901, 1);
                    }

                    System.Threading.Thread.Sleep(100);
                    if (Global.ComPort.BytesToRead >= 1)
                    {
                        byte[] ini_data = new byte[Global.ComPort.BytesToRead];
                        int bytes_read = 0, bytes_remain = 0;
                        while ((bytes_remain = Global.ComPort.Read(ini_data, bytes_read, (ini_data.Length - bytes_read))) > 0)
                        {
                            bytes_read += bytes_remain;
                        }
                        if (Global.com_parameter.protocol == "ASCII")
                        {
                            string ini_str = Encoding.Default.GetString(ini_data);
                            // A Modbus ASCII read reply looks like ":FF0302XXXX..." with ':' at 0,
                            // address at 1-2, function at 3-4 and byte count at 5-6. Characters 7
                            // to 10 are the first register as four hex digits.
                            Global.Original_Baudrate = ushort.Parse(ini_str.Substring(7, 4), System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            // In the RTU reply, bytes 3 and 4 are the register high and low byte.
                            // For example, 0x01 and 0x80 give 384.
                            Global.Original_Baudrate = (((uint)ini_data[3]) << 8 | ini_data[4]);
                        }
                    }

                    if (Global.com_parameter.protocol == "ASCII")
                    {
                        tx_data = "FF0309040001";
                        send_data = new byte[tx_data.Length + 5];
                        Global.fun.GetLRC(tx_data, ref send_data);
                        Global.ComPort.WriteTimeout = 100;
                        Global.ComPort.Write(send_data, 0, send_data.Length);
                    }
                    else
                    {
                        frm1.Send_Data(255, 3, 0x0904, 1);
                    }

                    System.Threading.Thread.Sleep(100);
                    if (Global.ComPort.BytesToRead >= 1)
                    {
                        byte[] ini_data = new byte[Global.ComPort.BytesToRead];
                        int bytes_read = 0, bytes_remain = 0;
                        while ((bytes_remain = Global.ComPort.Read(ini_data, bytes_read, (ini_data.Length - bytes_read))) > 0)
                        {
                            bytes_read += bytes_remain;
                        }
                        if (Global.com_parameter.protocol == "ASCII")
                        {
                            string ini_str = Encoding.Default.GetString(ini_data);
                            Global.Original_Protocol = ushort.Parse(ini_str.Substring(7, 4), System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            Global.Original_Protocol = (((uint)ini_data[3]) << 8 | ini_data[4]);
                        }

                        // Only a protocol value other than 13 is rewritten, with function 6
                        // writing 0x0D (13) to 0x0904. A value already at 13 sends nothing.
                        if (Global.Original_Protocol != 13)
                        {
                            if (Global.com_parameter.protocol == "ASCII")
                            {
                                tx_data = "FF060904000D";
                                send_data = new byte[tx_data.Length + 5];
                                Global.fun.GetLRC(tx_data, ref send_data);
                                Global.ComPort.WriteTimeout = 100;
                                Global.ComPort.Write(send_data, 0, send_data.Length);
                            }
                            else
                            {
                                frm1.Send_Data(255, 6, 0x0904, 0x0D);
                            }

                            System.Threading.Thread.Sleep(100);
                        }
                        System.Console.WriteLine(Global.Original_Protocol.ToString());
                    }
                    System.Threading.Thread.Sleep(100);
                    // The local port switches to 8N1 before the baud-rate write, so the write
                    // below goes out in that format.
                    Global.ComPort.DataBits = 8;
                    Global.ComPort.Parity = System.IO.Ports.Parity.None;
                    Global.ComPort.StopBits = System.IO.Ports.StopBits.One;
                    // 0x0180 is 384, the value this check compares against. The local port moves
                    // to 38400 only if some reply arrived after the write; otherwise it keeps its
                    // current rate.
                    if (Global.Original_Baudrate != 384)
                    {
                        int bytes_read = 0, bytes_remain = 0;

                        frm1.Send_Data(255, 6, 0x0901, 0x0180);

                        System.Threading.Thread.Sleep(100);
                        if (Global.ComPort.BytesToRead >= 1)
                        {
                            byte[] rx_data = new byte[Global.ComPort.BytesToRead];
                            while ((bytes_remain = Global.ComPort.Read(rx_data, bytes_read, (rx_data.Length - bytes_read))) > 0)
                            {
                                bytes_read += bytes_remain;
                            }

                            Global.ComPort.BaudRate = 38400;
                        }
                    }
                }

                #region Start Receive Thread
                // The receive thread is a top-priority background thread, so it does not keep the
                // process alive. Both buffers are discarded after it starts, so leftover bytes
                // from the probe steps are not parsed as replies.
                frm1.receiving = true;
                frm1.receive_thread = new Thread(new ThreadStart(frm1.DoReceive));
                frm1.receive_thread.IsBackground = true;
                frm1.receive_thread.Priority = ThreadPriority.Highest;
                frm1.receive_thread_status = 1;
                frm1.receive_thread.Start();
                Global.ComPort.DiscardOutBuffer();
                Global.ComPort.DiscardInBuffer();
                #endregion

                #region Enter Monitor mode
                // Model 255 skips the monitor-mode command. The other models get 0x70 in whichever
                // framing the user chose.
                if (Global.VFD_Model_ID != 255)
                {
                    if (ASCII_RTU_cbo.Text == "RTU")
                    {
                        this.frm1.Send_Data(255, 0x70, 0, 0);
                    }
                    else
                    {
                        string tx_data = "FF7000000000";
                        byte[] send_data = new byte[tx_data.Length + 5];
                        Global.fun.GetLRC(tx_data, ref send_data);
                        Global.ComPort.WriteTimeout = 100;
                        Global.ComPort.Write(send_data, 0, send_data.Length);
                    }
                }
                #endregion

                System.Threading.Thread.Sleep(100);
                // DTR and RTS are turned on after the monitor-mode command, just before the speed
                // change.
                Global.ComPort.DtrEnable = true;
                Global.ComPort.RtsEnable = true;
                #region Set Comminication Port format

                // The new speed depends on the model read earlier: 0 or 3 give 921600, any other
                // model except 255 gives 625000, and 255 stays at 38400. The port is set to 8N1 in
                // every case.
                if ((Global.VFD_Model_ID == 0) || Global.VFD_Model_ID == 3)
                {
                    Global.ComPort.BaudRate = 921600;
                }
                else if (Global.VFD_Model_ID != 255)
                {
                    Global.ComPort.BaudRate = 625000;
                }
                else
                {
                    Global.ComPort.BaudRate = 38400;
                }

                Global.ComPort.DataBits = 8;
                Global.ComPort.Parity = System.IO.Ports.Parity.None;
                Global.ComPort.StopBits = System.IO.Ports.StopBits.One;

                #endregion

                
                // This handshake uses different data (0x1234, 0x5678) from the probe.
                // wait_for_ready(false) decides whether the drive is ready at the new speed.
                this.frm1.Send_Data(255, 0x8, 0x1234, 0x5678); //send handshaking command

                if (!frm1.wait_for_ready(false))
                {
                    warning_message = "VFD initail fail. Please check VFD communication protocol";
                    warning_caption = "VFD INITAIL";
                    DialogResult message_result = MessageBox.Show(warning_message, warning_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (message_result == DialogResult.OK)
                    {
                        // A failed handshake stops the receive thread, closes the port and clears
                        // VFD_init_flag, but only when the message box returns OK.
                        frm1.receiving = false;
                        frm1.receive_thread_status = 1;
                        frm1.receive_thread.Abort();
                        Global.ComPort.Close();
                        Global.VFD_init_flag = false;
                    }
                }
                else
                {
                    Global.VFD_init_flag = true;

                    /*------Save VFD_ID, COMMPort and protocol in Config file-----*/
                    Properties.Settings.Default.VFD_ID = VFD_ID.Text;
                    // Settings are saved only after a good handshake. Parity and stop bits are
                    // stored as numbers that Com_Port_Load maps back to the combo texts.
                    Properties.Settings.Default.PortName = cboPorts.Text;
                    Properties.Settings.Default.ASCII_RTU = ASCII_RTU_cbo.Text;
                    Properties.Settings.Default.Protocol = protocol_cbo.Text;
                    Properties.Settings.Default.BaudRate = Convert.ToInt32(cboBaudRate.Text);
                    Properties.Settings.Default.DataBits = Convert.ToInt32(cboDataBits.Text);
                    if (string.Compare(cboParity.Text, "NONE", false) == 0)
                    {
                        Properties.Settings.Default.Parity = 0;
                    }
                    else if (string.Compare(cboParity.Text, "ODD", false) == 0)
                    {
                        Properties.Settings.Default.Parity = 1;
                    }
                    else if (string.Compare(cboParity.Text, "EVEN", false) == 0)
                    {
                        Properties.Settings.Default.Parity = 2;
                    }

                    if (string.Compare(cboStopBits.Text, "1 Stop bits", false) == 0)
                    {
                        Properties.Settings.Default.StopBits = 1;
                    }
                    else if (string.Compare(cboStopBits.Text, "2 Stop bits", false) == 0)
                    {
                        Properties.Settings.Default.StopBits = 2;
                    }


                    // The same 1 to 400 progress range is used as on Ethernet. The channel load
                    // runs before the parameter load.
                    connect_progressBar.Minimum = 1;
                    connect_progressBar.Step = 1;
                    connect_progressBar.Maximum = 400;
                    frm1.DataTbItem_compelete = 0;
                    frm1.DataTbItem_compelete_wizard = 0;
                    frm1.Load_Channel_Parameter(connect_progressBar);

                    frm1.VFD_Load_Parameter_Connect(connect_progressBar, null, 0, false);

                    // The bar is set to its maximum and then to one below it, so it ends at 399.
                    connect_progressBar.Value = connect_progressBar.Maximum;
                    connect_progressBar.Value = connect_progressBar.Maximum - 1;

                    //version check!
                    #region [version check]

                    Global.version_match = false;
                    // Both version flags and the first 20 tree-view header flags are reset before
                    // CheckFwVerIsMatch sets the flags again for this drive.
                    Global.new_version = false;
                    for (int i = 0; i < 20; i++)
                    {
                        frm1.cbheader_treeviewtb[i] = false;
                    }

                    CheckFwVerIsMatch();

                    #endregion
                }



                // There are three outcomes. A supported version enables the managers and the main
                // form buttons. A newer-than-known firmware shows the download notice. Any other
                // mismatch shows the unsupported message. Both mismatch branches call SetForm1Btn.
                if (Global.VFD_init_flag && Global.version_match)
                {
                    Global.Connect_Status = protocol_cbo.Text;
                    Global.pr_manager_frm.Pr_Manager_Button_Init();
                    Global.scope_frm.RUN_btn.Enabled = true;
                    this.frm1.Form1_Button_Init();
                }
                else if (Global.new_version == true)
                {
                    Global.new_version = false;
                    warning_message = "GSoft2 does not support connected drive model/rev";
                    warning_message += System.Environment.NewLine;
                    warning_message += "Please download the new version of GSoft2 that will support this new drive firmware at www.ZalsaTra.com/pn/GSoft2";
                    warning_caption = "VFD Init"; 
                    MessageBox.Show(warning_message, warning_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.frm1.SetForm1Btn();
                }
                else if (Global.VFD_init_flag && Global.version_match == false)
                {
                    warning_message = "GSoft2 does not support connected drive model/rev";
                    warning_caption = "VFD Init";
                    MessageBox.Show(warning_message, warning_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.frm1.SetForm1Btn();
                }

            }
            else
            {
                MessageBox.Show(warning_message, warning_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Drains whatever Global.ComPort holds right now into an array sized to BytesToRead.
        /// Returns null when nothing is pending, which callers treat as no reply.
        /// </summary>
        public byte[] ReceiveByCom()
        {
            /*------------Receving start----------*/
            /****************************************************************/

            byte[] rx_data = null;
            if (Global.ComPort.BytesToRead > 0)
            {
                rx_data = new byte[Global.ComPort.BytesToRead];
                int bytes_read = 0, bytes_remain = 0;
                while ((bytes_remain = Global.ComPort.Read(rx_data, bytes_read, (rx_data.Length - bytes_read))) > 0)
                {
                    bytes_read += bytes_remain;
                }
            }
            return rx_data;

            /****************************************************************/
            /*------------Receving end----------*/
        }

        /// <summary>
        /// Turns a Modbus ASCII frame into raw bytes, two hex characters per byte, starting after
        /// the leading ':'. The result is half the input length. For example, ":FF0304..." gives
        /// 0xFF, 0x03, 0x04, and so on.
        /// </summary>
        private byte[] ASCII_To_RTU(byte[] asciiArray)
        {
            byte[] rtuArray = new byte[asciiArray.Length / 2];
            System.Text.ASCIIEncoding asciiEncode = new System.Text.ASCIIEncoding();
            string asciiStr = asciiEncode.GetString(asciiArray);
            for (int i = 0; i < rtuArray.Length; i++)
            {
                try
                {
                    /*Cannot convert ':' to rtu. Otherwise it will be error. ':' is no LRC in ASCII. LRC: '\r\n'*/
                    rtuArray[i] = Convert.ToByte(asciiStr.Substring((i * 2) + 1, 2), 16);
                }
                catch
                {
                    // A pair that is not hex, or that runs past the end, such as the trailing CR
                    // and LF, becomes 0 instead of throwing.
                    rtuArray[i] = 0;
                }

            }
            return rtuArray;
        }

        /// <summary>
        /// Sets Global.version_match and Global.new_version from the firmware word in frm1.prtb. A
        /// release string is scaled by 10 to the power of bits 8-9 of the entry's Attribute; for
        /// example "1.10" with those bits equal to 2 gives 110, which must equal DataContent. A
        /// value of 900 or more is accepted without a lookup.
        /// </summary>
        private void CheckFwVerIsMatch()
        {
            ushort getVerFlag;
            // The drive's data map must be selected first, because VerGroupIndex, VerMemberIndex
            // and Release_FW depend on Global.VFD_Model_ID.
            DataMap.SetDriveDataMapValue(Global.VFD_Model_ID);
            if (frm1.prtb[DataMap.VerGroupIndex, DataMap.VerMemberIndex].DataContent < 900)
            {
                for (int i = 0; i < DataMap.FW_String_end; i++)
                {
                    getVerFlag = Convert.ToUInt16( Convert.ToDouble(DataMap.Release_FW[i]) * Math.Pow(10, (((frm1.prtb[DataMap.VerGroupIndex, DataMap.VerMemberIndex].Attribute & 0x0300) >> 8))));
                    if (((ushort)frm1.prtb[DataMap.VerGroupIndex, DataMap.VerMemberIndex].DataContent) == getVerFlag)
                    {
                        Global.version_match = true;
                        break;
                    }  
                }
                // With no exact match, a value above the last scaled release marks the firmware as
                // newer than known and clears VFD_init_flag. A value at or below it leaves
                // new_version false.
                if(Global.version_match == false)
                {
                    getVerFlag = Convert.ToUInt16(Convert.ToDouble(DataMap.Release_FW[(DataMap.FW_String_end - 1)]) * Math.Pow(10, (((frm1.prtb[DataMap.VerGroupIndex, DataMap.VerMemberIndex].Attribute & 0x0300) >> 8))));
                    if(frm1.prtb[DataMap.VerGroupIndex, DataMap.VerMemberIndex].DataContent > getVerFlag)
                    {
                        Global.new_version = true;
                        Global.VFD_init_flag = false;
                    }

                }
            }
            else
            {
                Global.version_match = true;
                Global.VFD_init_flag = true;
            }

            System.Console.WriteLine("Global.VFD_Model_ID: " + Global.VFD_Model_ID.ToString());
        }

        /// <summary>
        /// Firmware check used by the Ethernet path that does not touch the global version flags. A
        /// version of 9.0 or more is accepted at once. Otherwise it must equal an entry in the
        /// release list for this drive type exactly, as a double. Any rejection shows its own
        /// message and returns false.
        /// </summary>
        private bool CheckFwVerIsMatch_WithoutGlobalVer(ParameterTable[,] prtb, VFD_Soft.DataMapper.VFD_Type vfdType)
        {
            VFD_Soft.DataMapper.FWVersion_DataMapper dm = new DataMapper.FWVersion_DataMapper();

            double fwVersion = dm.Get_FW_Version(prtb, vfdType);

            double fwVersion_Infinity = 9.0;
            if (fwVersion >= fwVersion_Infinity)
            {
                return true;
            }

            var VFD_FW_Version = dm.DriveReleaseFw;
            double[] getReleaseFw_List = VFD_FW_Version[vfdType];
            foreach (double data in getReleaseFw_List)
            {
                if (fwVersion == data)
                {
                    return true;
                }

            }

            /*Check Max version*/
            // Last() is treated as the newest release, so each DriveReleaseFw list must be in
            // ascending order. Above it the user gets the download hint, and below it only the
            // unsupported message.
            if (fwVersion > getReleaseFw_List.Last())
            {
                string warning_message = "GSoft2 does not support connected drive model/rev";
                warning_message += System.Environment.NewLine;
                warning_message += "Please download the new version of GSoft2 that will support this new drive firmware at www.ZalsaTra.com/pn/GSoft2";
                string warning_caption = "VFD Init";
                MessageBox.Show(warning_message, warning_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                string warning_message = "GSoft2 does not support connected drive model/rev";
                string warning_caption = "VFD Init";
                MessageBox.Show(warning_message, warning_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Starts Form1's top-priority background receive thread. Unlike the serial path, it does
        /// not discard any buffers.
        /// </summary>
        private void StartReceive()
        {
            this.frm1.receiving = true;
            this.frm1.receive_thread = new Thread(new ThreadStart(frm1.DoReceive));
            this.frm1.receive_thread.IsBackground = true;
            this.frm1.receive_thread.Priority = ThreadPriority.Highest;
            this.frm1.receive_thread_status = 1;
            this.frm1.receive_thread.Start();
        }

        /// <summary>
        /// The serial paths return false only when the reply is missing or too short after 50 ms;
        /// they do not check its content otherwise.
        /// </summary>
        public bool Check_Controll_board_Version(Protocol input)
        {
            // Reads two registers from 0x2110 with address FF. The board-type byte is taken at
            // index 3, which is the first data byte after address, function and byte count in both
            // the decoded ASCII reply and the RTU reply.
            if (input == Protocol.ASCII)
            {
                string tx_data = "FF0321100002";
                byte[] send_data = new byte[tx_data.Length + 5];
                Global.fun.GetLRC(tx_data, ref send_data);
                Global.ComPort.Write(send_data, 0, send_data.Length);
                System.Threading.Thread.Sleep(50);

                byte[] ini_data = ReceiveByCom();
                // An ASCII reply shorter than 9 characters cannot hold the first data byte after
                // decoding, so it is treated as no reply.
                if (ini_data == null || ini_data.Length < 9)
                {
                    return false;
                }
                byte[] ascii = ASCII_To_RTU(ini_data);

                Mapping_Controll_Board_Version(ascii[3]);
            }
            else if (input == Protocol.RTU)
            {
                frm1.Send_Data(255, 3, 0x2110, 2);
                System.Threading.Thread.Sleep(50);

                byte[] ini_data = ReceiveByCom();
                if (ini_data == null || ini_data.Length < 4)
                {
                    return false;
                }

                Mapping_Controll_Board_Version(ini_data[3]);
            }
            else if(input == Protocol.TCP)
            {

                // The TCP path needs a client from Network_Connect. The six-byte request is the
                // same read and is sent through ConnSetting.tcpConnector. Only a Pass status whose
                // reply byte 1 is 0x03 maps the board type and returns true.
                if(ConnSetting.tcpClient == null)
                {
                    return false;
                }
                byte[] modbusSend = new byte[] { 0xff ,0x03 ,0x21 ,0x10 ,0x00 ,0x02 };
                ConnSetting.tcpConnector.Send(modbusSend);
                byte[] modbusRecv;
                var status = ConnSetting.tcpConnector.Recv(out modbusRecv);
                if(status == Connector.Status.Pass)
                {
                    if(modbusRecv.Length >= 3)
                    {
                        if(modbusRecv[1] == 0x03)
                        {
                            Mapping_Controll_Board_Version(modbusRecv[3]);
                            return true;
                        }
                    }
                }
                return false;
            }
            // Reached after an ASCII or RTU reply has been mapped, since the TCP branch always
            // returns earlier.
            return true;
        }

        /// <summary>
        /// Same query as Check_Controll_board_Version, but it also casts the board byte to VFD_Type
        /// for the caller and returns true only when a reply was mapped. Every failure path sets
        /// vfdType to the same fallback value, so the out value always has a value.
        /// </summary>
        public bool Get_Controll_board_Version(Protocol input, out VFD_Soft.DataMapper.VFD_Type vfdType)
        {
            if (input == Protocol.ASCII)
            {
                string tx_data = "FF0321100002";
                byte[] send_data = new byte[tx_data.Length + 5];
                Global.fun.GetLRC(tx_data, ref send_data);
                Global.ComPort.Write(send_data, 0, send_data.Length);
                System.Threading.Thread.Sleep(50);

                byte[] ini_data = ReceiveByCom();
                if (ini_data == null || ini_data.Length < 9)
                {
                    vfdType = VFD_Soft.DataMapper.VFD_Type.GS20;
                    return false;
                }
                byte[] ascii = ASCII_To_RTU(ini_data);

                vfdType = (VFD_Soft.DataMapper.VFD_Type)ascii[3];
                Mapping_Controll_Board_Version(ascii[3]);
                return true;
            }
            else if (input == Protocol.RTU)
            {
                frm1.Send_Data(255, 3, 0x2110, 2);
                System.Threading.Thread.Sleep(50);

                byte[] ini_data = ReceiveByCom();
                if (ini_data == null || ini_data.Length < 4)
                {
                    vfdType = VFD_Soft.DataMapper.VFD_Type.GS20;
                    return false;
                }

                vfdType = (VFD_Soft.DataMapper.VFD_Type)ini_data[3];
                Mapping_Controll_Board_Version(ini_data[3]);
                return true;
            }
            else if (input == Protocol.TCP)
            {

                if (ConnSetting.tcpClient == null)
                {
                    vfdType = VFD_Soft.DataMapper.VFD_Type.GS20;
                    return false;
                }
                byte[] modbusSend = new byte[] { 0xff, 0x03, 0x21, 0x10, 0x00, 0x02 };
                ConnSetting.tcpConnector.Send(modbusSend);
                byte[] modbusRecv;
                var status = ConnSetting.tcpConnector.Recv(out modbusRecv);
                if (status == Connector.Status.Pass)
                {
                    if (modbusRecv.Length >= 3)
                    {
                        if (modbusRecv[1] == 0x03)
                        {
                            vfdType = (VFD_Soft.DataMapper.VFD_Type)modbusRecv[3];
                            Mapping_Controll_Board_Version(modbusRecv[3]);
                            return true;
                        }
                    }
                }
            }

            vfdType = VFD_Soft.DataMapper.VFD_Type.GS20;
            return false;
        }

        /// <summary>
        /// Mapping Controll_Board_Version.
        /// </summary>
        public void Mapping_Controll_Board_Version(byte input)
        {
            // Maps the board byte to Global.VFD_Model_ID. Four named VFD_Type values give 0, 1,
            // 255 and 4, and any other byte gives 2. ComPort_Connect later picks framing steps and
            // baud rate from this number.
            if (input == (byte)VFD_Soft.DataMapper.VFD_Type.GS4)
            {
                Global.VFD_Model_ID = 0;
            }
            else if (input == (byte)VFD_Soft.DataMapper.VFD_Type.GS20)
            {
                Global.VFD_Model_ID = 1;
            }
            else if (input == (byte)VFD_Soft.DataMapper.VFD_Type.Model255)
            {
                Global.VFD_Model_ID = 255;
            }
            else if (input == (byte)VFD_Soft.DataMapper.VFD_Type.GS30)
            {
                Global.VFD_Model_ID = 4;
            }
            else
            {
                Global.VFD_Model_ID = 2;
            }
        }
        #endregion

        private void Com_Port_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only when the dialog closes after communication started over Ethernet. It fills
            // the progress bar, then reports access mode from parameter entry [9, 74]: 1 gives the
            // read-only notice, and any other value gives the read/write notice.
            if (Global.communication_flag && ConnSetting.ConnectType == ConnectType.Ethernet)
            {
                connect_progressBar.Value = connect_progressBar.Maximum;
                if (frm1.prtb[9, 74].DataContent == 1)
                {
                    MessageBox.Show("Connection is READ-ONLY, for Write access, change P9.74 to 0 or 2.");
                }
                else
                {
                    MessageBox.Show("Connected in Read/Write mode.");
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The Ethernet panel's help button opens the same help entry as the serial panel's.
            Global.fun.Open_Help_File(this, 1);
        }
    }
}
