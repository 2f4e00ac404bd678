/*
 * Runs the main window of a drive-configuration tool and the serial or TCP link behind it.
 * Send_Data frames a Modbus-style request for the chosen link, and a receive loop (DoReceive)
 * reads replies and passes them to DecodeModbus. DecodeModbus routes each reply by its function
 * code and by shared step fields (start_loadpr, loadpr_step, Trasmit_Step, PrRd_Step) into the
 * parameter, fault, warning and monitor tables, then sets receive_complete. Every request is
 * paired with wait_for_ready, which spins on that flag, so only one request can be outstanding at
 * a time. After connecting, DoTransfer loops on a background thread serving button flags and
 * cycling monitor reads. A UI timer counts silent intervals and tears the link down through
 * SetForm1Btn.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Globalization;
using System.IO.Ports;

using VFD_Soft.MNTR;
using PacketOperation;


namespace VFD_Soft
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Loop flag for DoReceive. Clearing it stops the receive loop; the Recv helpers also clear
        /// it when the port or socket is gone.
        /// </summary>
        public bool receiving;
        /// <summary>
        /// Set when the scope's monitor thread takes over. While it is set, Send_Data leaves
        /// receive_complete alone and the watchdog timer stops counting.
        /// </summary>
        public bool monitor;
        /// <summary>
        /// Loop flag for DoTransfer. Form1_Button_Init and Start_Transfer set it, and clearing it
        /// stops the loop after its current pass.
        /// </summary>
        public bool transfer;

        /// <summary>
        /// Element slot that the next step-4 parameter reply is written to; DecodeModbus increments
        /// it after each such reply.
        /// </summary>
        public UInt16 PrElmIdx = 0;
        /// <summary>
        /// Next slot for a fault or warning description and, after a table read, the number stored;
        /// the loaders reset these counts.
        /// </summary>
        public UInt16 FaulttbReadCount = 0;
        public UInt16 WarningtbReadCount = 0;
        /// <summary>
        /// Set by the 0x74 reply that ends the row list; the row loaders stop on it.
        /// </summary>
        public Boolean RowNumberExceed = false;
        /// <summary>
        /// Set by a 0x83 exception reply. Both the fault-table loop and the warning-table loop end
        /// on it.
        /// </summary>
        public Boolean FaultRowNumberExceed = false;
        /// <summary>
        /// Element count per parameter group, indexed by group and filled during loadpr_step 3.
        /// </summary>
        public Byte[] group_number = new Byte[20];
        public Byte[] xl_group_number = new Byte[20];
        /// <summary>
        /// Parameter table indexed [group, element] with up to 20 groups of 100 elements; the drive
        /// address of an entry is group * 256 + element.
        /// </summary>
        public ParameterTable[,] prtb = new ParameterTable[20, 100];
        public ParameterTable[,] xls_prtb = new ParameterTable[20, 100];
        public ParameterTable[,] save_prtb = new ParameterTable[20, 100];
        public ParameterTable[,] rating_prtb = new ParameterTable[20, 100];
        /// <summary>
        /// Option strings per parameter, stored in row 100 * group + element; each row is sized to
        /// the option range when it is loaded.
        /// </summary>
        public string[][] Data_table = new string[1600][];
        public string[][] xls_Data_table = new string[1600][];
        public Boolean[] cbheader_treeviewtb = new Boolean[20];
        public Boolean[] file_cbheader_treeviewtb = new Boolean[20];
        /// <summary>
        /// Low byte of A_2118 from the previous poll and from the current one. A new error record
        /// is made only when they differ and the new value is nonzero.
        /// </summary>
        public int Error_code_old = 0;
        public int Error_code_now = 0;

        /// <summary>
        /// This variable sets when DoReceive() call it back.
        /// Send_Data() uses it to determine if command transfer is
        /// finished.
        /// </summary>
        public bool receive_complete = false;

        public Thread receive_thread;   // receive thread for Recv()
        public Thread transfer_thread;  // transfer thread for Send()
        public Thread monitor_thread;   // monitor thread for Send()
        /// <summary>
        /// Selects the parameter-loading branch of DecodeModbus. The handshake echo sets it, and it
        /// is cleared when a load ends.
        /// </summary>
        public bool start_loadpr = false;
    	/// <summary>
    	/// While loading, it tells DecodeModbus what a read reply holds: 1 is the lock and factory
    	/// bits, 2 the group count, 3 group info, 4 one parameter, and 5 one option string.
    	/// </summary>
    	public byte loadpr_step = 0;
    	/// <summary>
    	/// Outside loading, 1 means fault table, 2 warning table, 3 to 8 the monitor block
    	/// requested last, and 0 means read replies are dropped.
    	/// </summary>
    	public byte Trasmit_Step = 0;
        /// <summary>
        /// Set to 1 while a single grid read is waiting. Its reply is filed to prtb before any
        /// Trasmit_Step handling.
        /// </summary>
        public byte PrRd_Step = 0;
        /// <summary>
        /// Nonzero once the matching thread has been started. SetForm1Btn and frm1_release_resource
        /// stop only the threads whose status is nonzero.
        /// </summary>
        public byte transfer_thread_status = 0;
        public byte receive_thread_status = 0;
        public byte monitor_thread_status = 0;
        /// <summary>
        /// Group slot for step-4 replies, advanced by the load methods.
        /// </summary>
        public byte PrGpIdx = 0;
        /// <summary>
        /// Set to 1 after a full option-string load done while parameters were unlocked. This lets
        /// later loads skip reading the strings.
        /// </summary>
        public byte DataTbItem_compelete = 0;
        /// <summary>
        /// One bit per wizard page whose option strings have been read.
        /// </summary>
        public byte DataTbItem_compelete_wizard = 0;
        /// <summary>
        /// Current Data_table row, and the next slot in it for step-5 replies.
        /// </summary>
        public UInt16 DataTbIdx = 0;
        public UInt16 DataTbItem = 0;
        /// <summary>
        /// Option range of the parameter being read, after clamping.
        /// </summary>
        public ushort DataTbItemMax = 0;
        public short DataTbItemMin = 0;
        /// <summary>
        /// Option number that DecodeModbus puts in front of the stored string.
        /// </summary>
        public short DataTbItemNo = 0;
        public byte DataTbFst = 0;
        /// <summary>
        /// Bit 3 of the status high byte, so the value is 0 or 8; nonzero means parameters are
        /// locked. The old copy holds a previous value.
        /// </summary>
        public byte lock_parameter = 0;
        public byte lock_parameter_old = 0;
        /// <summary>
        /// Bits 5 and 6 of the low byte of 0x2101: the value last read, the value used by the
        /// current load, and the value used by the last full load.
        /// </summary>
        public byte FactoryAndAdvance_pr = 0;
        public byte FactoryAndAdvance_pr_now = 0;
        public byte FactoryAndAdvance_pr_old = 0;
        /*Scope Cbo initial */
        public Byte Address_one_cbo_address_page = 0;
        /// <summary>
        /// Address page and address for each scope channel. Change_Channel_setting uses these when
        /// it gets index 255.
        /// </summary>
        public UInt16 Address_one_cbo_address = 0;
        public Byte Address_two_cbo_address_page = 0;
        public UInt16 Address_two_cbo_address = 0;
        public Byte Address_three_cbo_address_page = 0;
        public UInt16 Address_three_cbo_address = 0;
        public Byte Address_four_cbo_address_page = 0;
        public UInt16 Address_four_cbo_address = 0;
        /// <summary>
        /// To avoid receive thread and transfer thread modifying
        /// Global.connect_Sta at the same time.
        /// </summary> 
        public object DoReceive_WDTLocker = new object();

        uint fPreviousExecutionState;

        /// <summary>
        /// Buffer that BuildMessage fills for each serial request. It is shared, so serial sends
        /// must not overlap.
        /// </summary>
        private byte[] monitor_message = new byte[8];
        /// <summary>
        /// Group and element pairs for the current wizard page, with their entry count;
        /// UpdatePrWizardInfo sets both.
        /// </summary>
        public Byte[,] GS_Wizard_Pr_tmp = null;
        public int index_tmpmax;

        /// <summary>
        /// Form size taken after InitializeComponent, used as the base for the resize ratios.
        /// </summary>
        public float Form_height, Form_width;

        /// <summary>
        /// Handles routine-task packets on TCP. Send_Data calls it before every Ethernet request,
        /// and DoNetworkRecv lets it decode each reply first.
        /// </summary>
        private MNTR_TCP_RoutineTask MNTR_TCP_RoutineTask = new MNTR_TCP_RoutineTask();
        /// <summary>
        /// Status the routine task reported at the last Ethernet send; SetForm1Btn resets it to
        /// None.
        /// </summary>
        public MNTR_Status mntr_origin_status = MNTR_Status.NoAck;


        /// <summary>
        /// Set by the 0xF4 reply. Load_MNTR_Channel returns false once it is set.
        /// </summary>
        public Boolean Load_MNTR_Channel_error = false;

        /// <summary>
        /// Stopwatch for wait_for_ready. The two longs hold the start time and the current time of
        /// a wait, in microseconds.
        /// </summary>
        Stopwatch mystopwatch = new Stopwatch();
        long _timerIntervalInMicroSec_start = 0, _timerIntervalInMicroSec_end = 0;

        public Form1()
        {
            // InitializeComponent builds the controls before anything below reads Width and Height
            // or hands the form to Global.fun.
            InitializeComponent();

            // continuous | system required | display required
            fPreviousExecutionState = NativeMethods.SetThreadExecutionState(0x80000003);
            // SetThreadExecutionState returns the previous state, and zero means the call failed.
            // The program still starts; only a warning is shown.
            if (fPreviousExecutionState == 0)
                MessageBox.Show("Can not prevent computer from going into sleep mode");

            // The child forms are created once here and kept in Global for the whole run. The
            // buttons below only show, restore or focus them, and frm1_release_resource disposes
            // the scope and parameter forms at exit.
            Global.pr_manager_frm = new Pr_Manager(this);
            Global.scope_frm = new Scope(this);
            Global.variablemonitor_frm = new Variable_Monitor(this);

            // The High priority class applies to the whole process, with every thread included.
            Process myProcess = Process.GetCurrentProcess();
            myProcess.PriorityClass = ProcessPriorityClass.High;

          

            // FormClosing is wired here so the exit prompt can cancel the close; Load applies the
            // initial scaling.
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);

            this.Load += new EventHandler(Form1_Load);

            // Last-used folders are copied from saved settings into Global, where the firmware and
            // file forms read them. The block below then replaces them.
            Global.vfdup_lastPath = Properties.Settings.Default.vfdup_lastPath;
            Global.kpu_lastPath = Properties.Settings.Default.kpu_lastPath;
            Global.ncu_lastPath = Properties.Settings.Default.ncu_lastPath;

        
            // On a 32-bit OS, three settings get fixed default folders before being copied into
            // Global.
            if (Environment.Is64BitOperatingSystem == false)
            {
                Properties.Settings.Default.xls_lastPath = "C:\\Program Files\\ZalsaTra\\GSoft2\\Configuration Files";
                Properties.Settings.Default.scope_jpg_lastPath = "C:\\Program Files\\ZalsaTra\\GSoft2\\";
                Properties.Settings.Default.scope_wave_lastPath = "C:\\Program Files\\ZalsaTra\\GSoft2\\";
            }
            Global.xls_lastPath = Properties.Settings.Default.xls_lastPath;
            Global.scope_lastPath = Properties.Settings.Default.scope_lastPath;
            Global.scope_jpg_lastPath = Properties.Settings.Default.scope_jpg_lastPath;
            Global.scope_wave_lastPath = Properties.Settings.Default.scope_wave_lastPath;

            // Per-user folder under the Documents folder (SpecialFolder.Personal), named with the
            // saved Version setting so each version keeps its own files. It is created only when
            // missing.
            string _userfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) 
                + @"\ZalsaTra\GSoft2 v" + Properties.Settings.Default.Version;

            if (!Directory.Exists(_userfolder))
            {
                Directory.CreateDirectory(_userfolder);
            }

            // Every last-path setting and its Global copy end up pointing at this folder,
            // overriding the values loaded above. The settings are written to disk only in
            // Form1_FormClosing, when the user confirms exit.
            Properties.Settings.Default.vfdup_lastPath = _userfolder;
            Global.vfdup_lastPath = _userfolder;

            Properties.Settings.Default.kpu_lastPath = _userfolder;
            Global.kpu_lastPath = _userfolder;

            Properties.Settings.Default.ncu_lastPath = _userfolder;
            Global.ncu_lastPath = _userfolder;

            Properties.Settings.Default.xls_lastPath = _userfolder;
            Global.xls_lastPath = _userfolder;

            Properties.Settings.Default.scope_lastPath = _userfolder;
            Global.scope_lastPath = _userfolder;

            Properties.Settings.Default.scope_jpg_lastPath = _userfolder;
            Global.scope_jpg_lastPath = _userfolder;

            Properties.Settings.Default.scope_wave_lastPath = _userfolder;
            Global.scope_wave_lastPath = _userfolder;

            // Invariant culture keeps number parsing and formatting on this thread independent of
            // regional settings, for example '.' as the decimal separator. Only the thread running
            // the constructor is affected.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Global.fun.SetTag(this);
            // The starting size is the base for the ratios computed in Form_Resize.
            Form_width = this.Width;
            Form_height = this.Height;
        }

        /// <summary>
        /// Applies the scaling once the form is loaded and its controls have their designed sizes.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            //resize form1.
            Global.fun.Form_Resize(this);
        }


        #region "Form Function"

        /// <summary>
        /// Shuts everything down on exit. It stops the watchdog and parameter timers, ends each
        /// running worker thread, releases the scope and disposes the child forms. For model ID 255
        /// it writes the saved baud rate and protocol back to the device before closing the serial
        /// port.
        /// </summary>
        private void frm1_release_resource()
        {
            DoRecvWatchDogTimer.Stop();
            Global.pr_manager_frm.Pr_timer.Stop();

            // Each worker is first asked to leave its loop by clearing its flag, given 100 ms,
            // then aborted. A status still at 0 means that thread was never started and is left
            // alone.
            if (transfer_thread_status != 0)
            {
                transfer = false;
                Thread.Sleep(100);
                transfer_thread.Abort();
            }
            if (receive_thread_status != 0)
            {
                receiving = false;
                Thread.Sleep(100);
                receive_thread.Abort();
            }
            if (monitor_thread_status != 0)
            {
                monitor = false;
                Thread.Sleep(100);
                monitor_thread.Abort();
            }
            // The scope releases its own resources before its form is disposed.
            Global.scope_frm.resource_release();

            Global.scope_frm.Dispose();
            Global.scope_frm.Close();
            Global.pr_manager_frm.Dispose();
            Global.pr_manager_frm.Close();

            //Restore the original communication speed.
            if (Global.VFD_Model_ID == 255)
            {
                // For model ID 255, a closed port is reopened at 38400 baud, 8 data bits, no
                // parity and one stop bit. If opening fails, cleanup ends here and the final close
                // below is skipped.
                if (!(Global.ComPort.IsOpen))
                {
                    try
                    {
                        Global.ComPort.BaudRate = (38400);
                        Global.ComPort.DataBits = 8;
                        Global.ComPort.Parity = Parity.None;
                        Global.ComPort.StopBits = StopBits.One;
                        Global.ComPort.Open();
                    }
                    catch (Exception)
                    {
                        GC.Collect();
                        return;
                    }
                }
                // Writes the saved baud-rate value to register 0x0901 at the current speed. After
                // a 100 ms pause, any reply bytes are read out so they do not remain in the port
                // buffer.
                Send_Data(255, 0x06, 0x0901, (ushort)Global.Original_Baudrate);

                int r, recv = 0;
                Byte[] recvbuff = new Byte[Global.ComPort.BytesToRead];
                Thread.Sleep(100);
                if (!(Global.ComPort.BytesToRead < 1))
                {
                    while ((r = Global.ComPort.Read(recvbuff, recv, (recvbuff.Length - recv))) > 0)
                    {
                        recv += r;
                    }
                }
                // The port is closed and reopened at Original_Baudrate times 100, so a stored 96
                // gives 9600 baud. A stored 0 keeps the previous rate.
                Global.ComPort.Close();
                Thread.Sleep(100);

                if (Global.Original_Baudrate != 0)
                {
                    Global.ComPort.BaudRate = (int)(Global.Original_Baudrate * 100);
                }
                Global.ComPort.DataBits = 8;
                Global.ComPort.Parity = Parity.None;
                Global.ComPort.StopBits = StopBits.One;
                Global.ComPort.Open();


                // The saved protocol value goes to register 0x0904 at the restored speed, and the
                // reply is drained the same way.
                Send_Data(255, 0x06, 0x0904, (ushort)Global.Original_Protocol);

                Thread.Sleep(100);
                if (!(Global.ComPort.BytesToRead < 1))
                {
                    while ((r = Global.ComPort.Read(recvbuff, recv, (recvbuff.Length - recv))) > 0)
                    {
                        recv += r;
                    }
                    Console.WriteLine(Global.Original_Protocol.ToString());
                }
            }

            // Closes the port if either path left it open.
            if (Global.ComPort.IsOpen)
            {
                Global.ComPort.Close();
            }


            GC.Collect();
        }

        /// <summary>
        /// Settings are saved and resources released only when the user confirms. Cancel sets
        /// e.Cancel, so the form stays open with its threads untouched.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {

            DialogResult dlgResult = MessageBox.Show("Are you sure to exit the program", "Exit",
                                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.OK)
            {
                Properties.Settings.Default.Save();
               frm1_release_resource();
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Every time we send messages to VFD, we need to use
        /// this function to ensure that VFD finishes it job
        /// before we can send next message.
        /// </summary>
        public bool wait_for_ready(Boolean msg_show)
        {
            // recv stays true unless the loop below times out.
            Boolean recv = true;
            // The limit is compared with elapsed microseconds derived from Global._microSecPerTick
            // below.
            UInt32 timeout_10us = 500000;//5 sec for timeout

            // The start stamp is taken from the current elapsed ticks rather than from zero, so
            // the measured interval covers only this wait, whatever the stopwatch held before.
            mystopwatch.Start();
            _timerIntervalInMicroSec_start = (long)((((double)mystopwatch.ElapsedTicks) * Global._microSecPerTick));

            // Spins without sleeping until DecodeModbus sets receive_complete. Nothing here clears
            // the flag, so Send_Data or the caller must clear it before the request goes out;
            // otherwise the wait returns at once.
            while (receive_complete == false)
            {
                _timerIntervalInMicroSec_end = (long)((((double)mystopwatch.ElapsedTicks) * Global._microSecPerTick));
                // On timeout the stamps are cleared, the stopwatch stops and false is returned;
                // the caller decides whether to retry.
                if ((_timerIntervalInMicroSec_end - _timerIntervalInMicroSec_start) > timeout_10us)
                {
                    _timerIntervalInMicroSec_start = 0;
                    _timerIntervalInMicroSec_end = 0;
                    mystopwatch.Stop();
                    recv = false;
                    break;
                }
            }

            if (!recv)
            {
                // Retry loops pass false here and show their own message only after several failed
                // attempts.
                if (msg_show)
                {
                    MessageBox.Show("VFD communicate Error, Please stop connection and re-connect again",
                                "Communication Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    
                }
            }
            return recv;
        }


        /// <summary>
        /// Single entry point for requests. It picks the serial or Ethernet path from
        /// ConnSetting.ConnectType, and any failure becomes a one-time message plus a UI teardown
        /// instead of reaching the caller.
        /// </summary>
        public void Send_Data(byte DevNo, byte command, UInt16 address, UInt16 length)
        {
            try
            {
                // While monitor is set the flag is not cleared, so a request sent then does not
                // make wait_for_ready wait for a new reply.
                if (monitor == false)
                {
                    receive_complete = false;
                }
                if (ConnSetting.ConnectType == ConnectType.Com)
                {
                    Send_Data_Comport(DevNo, command, address, length);
                }
                else if (ConnSetting.ConnectType == ConnectType.Ethernet)
                {
                    // On Ethernet, a 15-register read (function 0x03, count 0x0f), the shape of
                    // every parameter read here, is sent as function 99 with count 1.
                    // DoNetworkRecv turns function 99 in the reply back into 0x03, so DecodeModbus
                    // handles it like a normal read.
                    if ((command == 0x03) && (length == 0x0f))
                    {
                        command = 99;
                        length = 1;
                    }


                    // DoRoutingTask runs before every Ethernet request. Its status is recorded in
                    // mntr_origin_status, and the request is sent whatever that status is.
                    MNTR_Status mntr_status = MNTR_TCP_RoutineTask.DoRoutingTask();
                    if ((mntr_status == MNTR_Status.HighSpeed) || (mntr_status == MNTR_Status.TaskNotReady))
                    {
                        mntr_origin_status = mntr_status;
                        Send_Data_Ethernet(DevNo, command, address, length);
                    }
                    else
                    {
                        mntr_origin_status = mntr_status;
                        Send_Data_Ethernet(DevNo, command, address, length);
                    }

                    // After the send, a LowSpeed status while connected is thrown as an exception,
                    // so the catch below reports it and tears the connection down.
                    if (Global.communication_flag)
                    {
                        if (mntr_status == MNTR_Status.LowSpeed)
                        {
                            throw new System.Exception("MNTR Low Speed, Stop Communication");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exception_flag limits the message to the first failure. On Ethernet the flag is
                // set here and the TCP stream, client and UDP connector are closed; the flag stays
                // set until Form1_Button_Init clears it on the next connection.
                if (Global.Exception_flag == false)
                {
                    if (ConnSetting.ConnectType == ConnectType.Com)
                    {
                        Global.fun.COM_Fault_Message(Global.ComPort, 4, ex);

                    }
                    else if (ConnSetting.ConnectType == ConnectType.Ethernet)
                    {

                        Global.Exception_flag = true;

                        MessageBox.Show(ex.Message, "Ethernet Error", MessageBoxButtons.OK);


                        ConnSetting.tcpStream.Close();
                        ConnSetting.tcpClient.Close();
                        ConnSetting.udpConnector.Close();

                    }
                   
                }

            
                // Send_Data can run on worker threads, so the UI teardown is posted with
                // BeginInvoke. It is skipped once communication_flag is false, which SetForm1Btn
                // sets first.
                if (Global.communication_flag == true)
                {
                    this.BeginInvoke(new SetForm1BtnCallback(SetForm1Btn));
                }
   
            }
        }

        /// <summary>
        /// Packs the device, the function, then the address and count as big-endian 16-bit values
        /// into six bytes. Device 0xFF, function 0x03, address 0x2116 and count 10 give FF 03 21 16
        /// 00 0A, which are handed to tcpConnector.Send as they are.
        /// </summary>
        public void Send_Data_Ethernet(byte DevNo, byte command, UInt16 address, UInt16 length)
        {
            byte[] mb_packet = new byte[6];


            mb_packet[0] = DevNo;
            mb_packet[1] = command;
            mb_packet[2] = (byte)((address >> 8));
            mb_packet[3] = (byte)((address & 0xff));
            mb_packet[4] = (byte)((length >> 8));
            mb_packet[5] = (byte)((length & 0xff));

            ConnSetting.tcpConnector.Send(mb_packet);
        }
        /// <summary>
        /// Builds a Modbus TCP frame and writes it straight to tcpStream. Bytes 0 to 4 stay zero,
        /// byte 5 counts the device and function bytes plus the data, byte 6 is the device, byte 7
        /// the function, and the data follows. Four data bytes give a 12-byte frame with 6 in byte
        /// 5. Only one length byte is written, so the data must stay within 253 bytes. This
        /// overload clears receive_complete itself because it does not go through Send_Data.
        /// </summary>
        public void Send_Data_Ethernet(byte DevNo, byte command, byte[] data)
        {
            byte[] mb_packet = new byte[data.Length + 8];

            receive_complete = false;

            mb_packet[5] = (byte)(data.Length + 2); // length
            mb_packet[6] = DevNo;
            mb_packet[7] = command;
            Array.Copy(data, 0, mb_packet, 8, data.Length);
            ConnSetting.tcpStream.Write(mb_packet, 0, mb_packet.Length);
        }

        /// <summary>
        /// Send modbus command.
        /// </summary>
        /// <param name="DevNo">Device NO.</param>
        /// <param name="command">03 is read, 06 is write.</param>
        /// <param name="address">Register address.</param>
        /// <param name="length">Register content.</param>
        private void Send_Data_Comport(byte DevNo, byte command, UInt16 address, UInt16 length)
        {
            // BuildMessage fills the shared monitor_message buffer. If the port is closed, nothing
            // is written and no error is raised, so the caller's wait_for_ready times out.
            Global.fun.BuildMessage(DevNo, command, address, length, ref monitor_message);
            
            if (Global.ComPort.IsOpen)
                Global.ComPort.Write(monitor_message, 0, monitor_message.Length);

        }





        //monitor_frm uses
        public void A2116_to_A211F_Process(byte[] buffer)
        {
            // Null replies, and replies shorter than 23 bytes (3 header bytes plus ten 16-bit
            // registers), are ignored. Register n sits big-endian at buffer[3 + 2n], so bytes 0x01
            // 0x2C give 300.
            if(buffer != null)
            {
                if(buffer.Length < 23)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            
            Global.monitor_address.A_2116 = (ushort)(buffer[3] << 8 | buffer[4]);
            Global.monitor_address.A_2117 = (ushort)(buffer[5] << 8 | buffer[6]);
            Global.monitor_address.A_2118 = (ushort)(buffer[7] << 8 | buffer[8]);
            Global.monitor_address.A_2119 = (ushort)(buffer[9] << 8 | buffer[10]);
            Global.monitor_address.A_211A = (ushort)(buffer[11] << 8 | buffer[12]);
            Global.monitor_address.A_211B = (ushort)(buffer[13] << 8 | buffer[14]);
            Global.monitor_address.A_211C = (ushort)(buffer[15] << 8 | buffer[16]);
            Global.monitor_address.A_211D = (ushort)(buffer[17] << 8 | buffer[18]);
            Global.monitor_address.A_211E = (ushort)(buffer[19] << 8 | buffer[20]);
            Global.monitor_address.A_211F = (ushort)(buffer[21] << 8 | buffer[22]);
            // VFD_status takes the low byte of A_2119 (buffer[10]). lock_parameter takes bit 3 of
            // its high byte (buffer[9]), giving 0 or 8.
            Global.VFD_status = buffer[10];
            // inverter enable/disable to edit parameter (1 = edit prohibited)
            lock_parameter = (byte)(buffer[9] & 0x08);
            // The error code is the low byte of A_2118. A record is added only when the code is
            // nonzero and differs from the previous poll, so a code that stays active is logged
            // once, while the sequence 5, 0, 5 is logged twice.
            Error_code_now = (Global.monitor_address.A_2118 & 0x00ff);
            if ((Error_code_now != Error_code_old) && (Error_code_now !=0))
            {
                // Below the limit, the count grows and the new record takes the next slot. When
                // the table is full, entries shift down one so the oldest is dropped and the new
                // one goes in the last slot: a limit of 3 holding codes 7, 9, 12 becomes 9, 12, 4
                // after code 4 arrives. The shift moves code, description and time but leaves each
                // slot's Error_No.
                if (Global.ErrorRecord_IndexCnt < Global.ErroeRecordNumMax)
                {
                    Global.ErrorRecord_IndexCnt++;

                }
                else  
                {
                    for (int i = 0; i < (Global.ErroeRecordNumMax - 1); i++)
                    {
                        Global.ErrorRecord_tb[i].Error_Code = Global.ErrorRecord_tb[i + 1].Error_Code;
                        Global.ErrorRecord_tb[i].Error_Description = Global.ErrorRecord_tb[i + 1].Error_Description;
                        Global.ErrorRecord_tb[i].Error_Time = Global.ErrorRecord_tb[i + 1].Error_Time;
                    }
                }
                Global.ErrorRecord_tb[Global.ErrorRecord_IndexCnt - 1].Error_No = (UInt16)(Global.ErrorRecord_IndexCnt - 1);
                Global.ErrorRecord_tb[Global.ErrorRecord_IndexCnt - 1].Error_Code = Error_code_now;
                // faultTb is indexed directly by the code, so it needs an entry for every code
                // from 1 to 255.
                Global.ErrorRecord_tb[Global.ErrorRecord_IndexCnt - 1].Error_Description = Global.faultTb[Error_code_now].FaultDescription;
                Global.ErrorRecord_tb[Global.ErrorRecord_IndexCnt - 1].Error_Time = DateTime.Now.ToString();
                Global.blErrRecordUpdate = true;
            }
            // Updated on every decoded poll, zero included, so a fault that clears and returns is
            // logged again.
            Error_code_old = Error_code_now;
	    }

        //scope_frm uses
        public void A2210_to_A2219_Process(byte[] buffer)
        {
            // Same 23-byte rule and register layout as A2116_to_A211F_Process.
            if (buffer != null)
            {
                if (buffer.Length < 23)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            Global.variable_monitor_2210_to_2219.A_2210 = (ushort)(buffer[3] << 8 | buffer[4]);
            Global.variable_monitor_2210_to_2219.A_2211 = (ushort)(buffer[5] << 8 | buffer[6]);
            Global.variable_monitor_2210_to_2219.A_2212 = (ushort)(buffer[7] << 8 | buffer[8]);
            Global.variable_monitor_2210_to_2219.A_2213 = (ushort)(buffer[9] << 8 | buffer[10]);
            Global.variable_monitor_2210_to_2219.A_2214 = (ushort)(buffer[11] << 8 | buffer[12]);
            Global.variable_monitor_2210_to_2219.A_2215 = (ushort)(buffer[13] << 8 | buffer[14]);
            Global.variable_monitor_2210_to_2219.A_2216 = (ushort)(buffer[15] << 8 | buffer[16]);
            Global.variable_monitor_2210_to_2219.A_2217 = (ushort)(buffer[17] << 8 | buffer[18]);
            Global.variable_monitor_2210_to_2219.A_2218 = (ushort)(buffer[19] << 8 | buffer[20]);
            Global.variable_monitor_2210_to_2219.A_2219 = (ushort)(buffer[21] << 8 | buffer[22]);

            // The first two registers also drive the scope form's upper and lower readouts. These
            // calls run on whatever thread is running DoReceive.
            Global.scope_frm.SetUpperLed(Global.variable_monitor_2210_to_2219.A_2210);
            Global.scope_frm.SetLowerLed(Global.variable_monitor_2210_to_2219.A_2211);
        }
        //scope_frm uses
        public void A2102_to_A210B_Process(byte[] buffer)
        {
            // Same 23-byte rule and register layout as the other ten-register blocks.
            if (buffer != null)
            {
                if (buffer.Length < 23)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            Global.variable_monitor_2102_to_210B.A_2102 = (ushort)(buffer[3] << 8 | buffer[4]);
            Global.variable_monitor_2102_to_210B.A_2103 = (ushort)(buffer[5] << 8 | buffer[6]);
            Global.variable_monitor_2102_to_210B.A_2104 = (ushort)(buffer[7] << 8 | buffer[8]);
            Global.variable_monitor_2102_to_210B.A_2105 = (ushort)(buffer[9] << 8 | buffer[10]);
            Global.variable_monitor_2102_to_210B.A_2106 = (ushort)(buffer[11] << 8 | buffer[12]);
            Global.variable_monitor_2102_to_210B.A_2107 = (ushort)(buffer[13] << 8 | buffer[14]);
            Global.variable_monitor_2102_to_210B.A_2108 = (ushort)(buffer[15] << 8 | buffer[16]);
            Global.variable_monitor_2102_to_210B.A_2109 = (ushort)(buffer[17] << 8 | buffer[18]);
            Global.variable_monitor_2102_to_210B.A_210A = (ushort)(buffer[19] << 8 | buffer[20]);
            Global.variable_monitor_2102_to_210B.A_210B = (ushort)(buffer[21] << 8 | buffer[22]);
        }

        /// <summary>
        /// This block holds eight registers, so the minimum length is 3 + 16 = 19 bytes.
        /// </summary>
        public void A2207_to_A220E_Process(byte[] buffer)
        {
            if (buffer != null)
            {
                if (buffer.Length < 19)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            Global.variable_monitor_2207_to_220E.A_2207 = (ushort)(buffer[3] << 8 | buffer[4]);
            Global.variable_monitor_2207_to_220E.A_2208 = (ushort)(buffer[5] << 8 | buffer[6]);
            Global.variable_monitor_2207_to_220E.A_2209 = (ushort)(buffer[7] << 8 | buffer[8]);
            Global.variable_monitor_2207_to_220E.A_220A = (ushort)(buffer[9] << 8 | buffer[10]);
            Global.variable_monitor_2207_to_220E.A_220B = (ushort)(buffer[11] << 8 | buffer[12]);
            Global.variable_monitor_2207_to_220E.A_220C = (ushort)(buffer[13] << 8 | buffer[14]);
            Global.variable_monitor_2207_to_220E.A_220D = (ushort)(buffer[15] << 8 | buffer[16]);
            Global.variable_monitor_2207_to_220E.A_220E = (ushort)(buffer[17] << 8 | buffer[18]);
        }

        /// <summary>
        /// Ten registers, so the same 23-byte minimum applies.
        /// </summary>
        public void A2226_to_A222F_Process(byte[] buffer)
        {
            if (buffer != null)
            {
                if (buffer.Length < 23)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            Global.variable_monitor_2226_to_222F.A_2226 = (ushort)(buffer[3] << 8 | buffer[4]);
            Global.variable_monitor_2226_to_222F.A_2227 = (ushort)(buffer[5] << 8 | buffer[6]);
            Global.variable_monitor_2226_to_222F.A_2228 = (ushort)(buffer[7] << 8 | buffer[8]);
            Global.variable_monitor_2226_to_222F.A_2229 = (ushort)(buffer[9] << 8 | buffer[10]);
            Global.variable_monitor_2226_to_222F.A_222A = (ushort)(buffer[11] << 8 | buffer[12]);
            Global.variable_monitor_2226_to_222F.A_222B = (ushort)(buffer[13] << 8 | buffer[14]);
            Global.variable_monitor_2226_to_222F.A_222C = (ushort)(buffer[15] << 8 | buffer[16]);
            Global.variable_monitor_2226_to_222F.A_222D = (ushort)(buffer[17] << 8 | buffer[18]);
            Global.variable_monitor_2226_to_222F.A_222E = (ushort)(buffer[19] << 8 | buffer[20]);
            Global.variable_monitor_2226_to_222F.A_222F = (ushort)(buffer[21] << 8 | buffer[22]);
        }

        /// <summary>
        /// A single register needs 3 + 2 = 5 bytes.
        /// </summary>
        public void A2230_Process(byte[] buffer)
        {
            if (buffer != null)
            {
                if (buffer.Length < 5)
                {
                    return;
                }
            }
            else
            {
                return;
            }


            Global.variable_monitor_2230.A_2230 = (ushort)(buffer[3] << 8 | buffer[4]);
        }

        /// <summary>
        /// This function is called by Form1 object when Recv() occurs.
        /// </summary>
        public void DoReceive()
        {
            // Loops until receiving is cleared, by SetForm1Btn, by the scope switch in
            // DecodeModbus, or by the Recv helpers when the link is gone. Each pass sleeps 5 ms,
            // then handles whatever has arrived.
            while (receiving == true)
            {
                try
                {
                    if (ConnSetting.ConnectType == ConnectType.Com)
                    {
                        Thread.Sleep(5);
                        DoComportRecv();
                    }
                    else if (ConnSetting.ConnectType == ConnectType.Ethernet)
                    {
                        Thread.Sleep(5);
                        DoNetworkRecv();
                    }
                }
                catch (System.Exception ex)
                {
                    // The abort check comes first, so a thread aborted by SetForm1Btn or
                    // frm1_release_resource leaves without showing an error.
                    if (ex is ThreadAbortException)
                        return; // When Abort() is called, exit immediately.


                    // As in Send_Data, only the first failure shows a message and closes the
                    // network objects.
                    if (Global.Exception_flag == false)
                    {

                        if (ConnSetting.ConnectType == ConnectType.Com)
                        {

                            Global.fun.COM_Fault_Message(Global.ComPort, 4, ex);
                        }
                        else if (ConnSetting.ConnectType == ConnectType.Ethernet)
                        {

                            Global.Exception_flag = true;
                            MessageBox.Show(ex.Message, "Ethernet Error", MessageBoxButtons.OK);


                            ConnSetting.tcpStream.Close();
                            ConnSetting.tcpClient.Close();
                            ConnSetting.udpConnector.Close();

                        }
                        
                    }



                    // A failure while connected posts the UI teardown to the UI thread.
                    if (Global.communication_flag == true)
                    {
                        this.BeginInvoke(new SetForm1BtnCallback(SetForm1Btn));
                    }

                    
                }
            }
        }

        /// <summary>
        /// Name of this function is in technical error.
        /// 
        /// !!Warning
        /// Success of comunication between VFD and VFD-Soft 
        /// DOES NOT mean the correctness of packet content.
        /// If you want to guarantee the correctness, 
        /// we follow modbus packet to compare it to some constants.
        /// 
        /// Handles the response received over Ethernet.
        /// </summary>
        private void DoNetworkRecv()
        {
            Byte[] _buffer;

            // A dropped connection clears receiving, so DoReceive stops after this pass.
            if (ConnSetting.tcpClient.Connected == false) receiving = false;

            // Fewer than 5 waiting bytes means no reply is ready yet; the check is repeated on the
            // next 5 ms pass.
            if (ConnSetting.tcpClient.Available < 5) return;

            // Read from stream, waiting untill 'response to packet type 99' or 'TCP close'.
            Connector.Status recvStatus = ConnSetting.tcpConnector.Recv(out _buffer);
            // Any status other than Pass drops this attempt silently, leaving wait_for_ready to
            // time out.
            if (recvStatus != Connector.Status.Pass) return;

            // Check modbus response is 3(or MNTR) or others or routing packet.
            if (_buffer[1] == 99) // MNTR routing
            {
                // Function 99 is the Ethernet form of the 15-register read from Send_Data, so it
                // is relabelled 0x03 before decoding.
                _buffer[1] = 3;
            }

            // Routine-task packets are consumed by DecodeRoutinePacket. Only packets it reports as
            // NotDecode reach DecodeModbus, as a copy of the buffer.
            MNTR_TCP_RoutineTask.MNTR_Routine_Decode_Status decode_status = MNTR_TCP_RoutineTask.DecodeRoutinePacket(_buffer);

            if (decode_status == MNTR_TCP_RoutineTask.MNTR_Routine_Decode_Status.NotDecode)
            {// no PRM Ack packet and normal modbus response(address=(0x01/0x02/0x07))
                DecodeModbus(_buffer.ToArray());
            }
        }

        // Named it ComRecv() because it is on comport, but the packet is still modbus packet.
        // This function is called in DoReceive().
        private void DoComportRecv()
        {
            // A closed port ends the receive loop.
            if (!(Global.ComPort.IsOpen))
            {
                receiving = false;
                return;
            }

            // Reads all bytes waiting now as one chunk. If CheckResponse rejects the chunk, those
            // bytes are discarded and are not joined with bytes that arrive later.
            if ((Global.ComPort.BytesToRead > 0))
            {
                Byte[] RecvBuf = new Byte[Global.ComPort.BytesToRead];
                Global.ComPort.Read(RecvBuf, 0, RecvBuf.Length);

                // Cut the first byte CA ot the array
                if (Global.VFD_Model_ID != 255)
                {
                    RecvBuf = RecvBuf.Skip(1).Take(RecvBuf.Length - 1).ToArray();
                }

                // After CheckResponse passes, the two trailing check bytes are cut, so
                // DecodeModbus sees only the device, function and payload; an 8-byte frame becomes
                // 6 bytes.
                if (Global.fun.CheckResponse(RecvBuf))
                {
                    DecodeModbus(RecvBuf.Skip(0).Take(RecvBuf.Length - 2).ToArray());
                }
            }
        }

        /// <summary>
        /// This function determines what just been received, 
        /// and then persue later operations.
        /// *Control block
        /// </summary>
        private void DecodeModbus(Byte[] buffer)
        {
            // Modes are tested in a fixed order: copy-write, then IP config, then normal traffic
            // or parameter loading according to start_loadpr, and only one branch handles a reply.
            // Whatever the branch, the end of the method resets the watchdog count and sets
            // receive_complete, so even an unrecognized reply ends the current wait.
            if (Global.VFD_Copy_Write_Flag)
            {
                // During copy-write, only a write echo from device 0xFF whose value low byte
                // (buffer[5]) is 3 is acted on. It clears the flag and raises
                // VFD_Copy_Write_Start.
                if ((buffer[0] == 0xFF) && (buffer[1] == 0x06))
                {
                    if (buffer[5] == 0x03)
                    {
                        Global.VFD_Copy_Write_Flag = false;
                        Global.VFD_Copy_Write_Start = true;
                    }
                }
            }
            else if(Global.IP_Config_Flag == true)
            {
                // The first reply of any kind clears IP_Config_Flag, so each IP-config read must
                // set it again.
                Global.IP_Config_Flag = false;
                // A function 0x03 reply whose device byte equals the value held in prtb[9, 0]
                // carries 13 registers (3 + 26 = 29 bytes). They are stored into group 9 at
                // elements 0x30 to 0x3c for model ID 0, or 0x4b to 0x57 otherwise.
                if( buffer[0] == (byte)prtb[9, 0].DataContent && buffer[1] == 0x03)
                {
                    if(Global.VFD_Model_ID == 0)
                    {
                        //GS2 Series
                        prtb[9, 0x30].DataContent = (ushort)((buffer[3] << 8) | buffer[4]); // IP a1a2
                        prtb[9, 0x31].DataContent = (ushort)((buffer[5] << 8) | buffer[6]); // IP a3a4
                        prtb[9, 0x32].DataContent = (ushort)((buffer[7] << 8) | buffer[8]); // Sub a1a2
                        prtb[9, 0x33].DataContent = (ushort)((buffer[9] << 8) | buffer[10]); // Sub a3a4
                        prtb[9, 0x34].DataContent = (ushort)((buffer[11] << 8) | buffer[12]); // Gateway a1a2
                        prtb[9, 0x35].DataContent = (ushort)((buffer[13] << 8) | buffer[14]); // Gateway a3a4
                        prtb[9, 0x36].DataContent = (ushort)((buffer[15] << 8) | buffer[16]); // DNS server 1(a1a2)
                        prtb[9, 0x37].DataContent = (ushort)((buffer[17] << 8) | buffer[18]); // DNS server 1(a3a4)
                        prtb[9, 0x38].DataContent = (ushort)((buffer[19] << 8) | buffer[20]); // DNS server 2(a1a2)
                        prtb[9, 0x39].DataContent = (ushort)((buffer[21] << 8) | buffer[22]); // DNS server 2(a3a4)
                        prtb[9, 0x3a].DataContent = (ushort)((buffer[23] << 8) | buffer[24]); // Data 1 (a1a2)
                        prtb[9, 0x3b].DataContent = (ushort)((buffer[25] << 8) | buffer[26]); // Data 1 (a3a4)
                        prtb[9, 0x3c].DataContent = (ushort)((buffer[27] << 8) | buffer[28]); // Data 2 (a1a2)
                    }
                    else
                    {
                        //GS3 Series
                        prtb[9, 0x4b].DataContent = (ushort)((buffer[3] << 8) | buffer[4]); // IP a1a2
                        prtb[9, 0x4c].DataContent = (ushort)((buffer[5] << 8) | buffer[6]); // IP a3a4
                        prtb[9, 0x4d].DataContent = (ushort)((buffer[7] << 8) | buffer[8]); // Sub a1a2
                        prtb[9, 0x4e].DataContent = (ushort)((buffer[9] << 8) | buffer[10]); // Sub a3a4
                        prtb[9, 0x4f].DataContent = (ushort)((buffer[11] << 8) | buffer[12]); // Gateway a1a2
                        prtb[9, 0x50].DataContent = (ushort)((buffer[13] << 8) | buffer[14]); // Gateway a3a4
                        prtb[9, 0x51].DataContent = (ushort)((buffer[15] << 8) | buffer[16]); // DNS server 1(a1a2)
                        prtb[9, 0x52].DataContent = (ushort)((buffer[17] << 8) | buffer[18]); // DNS server 1(a3a4)
                        prtb[9, 0x53].DataContent = (ushort)((buffer[19] << 8) | buffer[20]); // DNS server 2(a1a2)
                        prtb[9, 0x54].DataContent = (ushort)((buffer[21] << 8) | buffer[22]); // DNS server 2(a3a4)
                        prtb[9, 0x55].DataContent = (ushort)((buffer[23] << 8) | buffer[24]); // Data 1 (a1a2)
                        prtb[9, 0x56].DataContent = (ushort)((buffer[25] << 8) | buffer[26]); // Data 1 (a3a4)
                        prtb[9, 0x57].DataContent = (ushort)((buffer[27] << 8) | buffer[28]); // Data 2 (a1a2)
                    }
                }
                else if ( (buffer[0] == 0xFF) && (buffer[1] == 0x03) )
                {
                    // A one-register reply from device 0xFF (byte count 2) updates prtb[9, 0]
                    // itself.
                    if ( buffer[2] == 0x02 )
                    {
                        prtb[9, 0x0].DataContent = (ushort)((buffer[3] << 8) | buffer[4]);
                    }
                }
            }
            else if (start_loadpr == false)
            {
                // A diagnostic echo with data 12 34 56 78 only resets the watchdog count. The echo
                // of 12 34 12 34 sent by the load methods is matched further down and starts
                // parameter loading.
                if ((buffer[0] == 0xFF) && (buffer[1] == 0x08) && (buffer[2] == 0x12) &&
                    (buffer[3] == 0x34) && (buffer[4] == 0x56) && (buffer[5] == 0x78))
                {
                    lock (DoReceive_WDTLocker)
                    {
                        Global.DoReceive_error_count = 0;
                    }
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0x74))
                {
                    // A reply with 00 00 FF in bytes 2 to 4 ends the row list. Any other row reply
                    // is copied into sMntrPrAtr at slot MntrPrCnt, which then moves up one.
                    if ((buffer[2] == 0x00) && (buffer[3] == 0x00) && (buffer[4] == 0xFF))
                    {
                        RowNumberExceed = true;
                    }
                    else
                    { // For convenience, we directly cut out values using fixed offset.
                        // Layout: row number in byte 2, address big-endian in bytes 3 and 4, page
                        // in byte 5, 25 description characters in bytes 6 to 30, and data type in
                        // byte 31, so the reply needs at least 32 bytes.
                        Global.sMntrPrAtr[(Global.MntrPrCnt)].RowNumber = buffer[2];
                        Global.sMntrPrAtr[(Global.MntrPrCnt)].Address = (UInt16)((buffer[3] << 8) | buffer[4]);
                        Global.sMntrPrAtr[(Global.MntrPrCnt)].AddressPage = buffer[5];
                        Global.sMntrPrAtr[(Global.MntrPrCnt)].ParameterDescription = System.Text.Encoding.ASCII.GetString(buffer).Substring(6, 25);
                        Global.sMntrPrAtr[(Global.MntrPrCnt)].DataType = buffer[31];

                        Global.MntrPrCnt++;
                    }
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0xF4))
                {
                    // The 0xF4 reply makes Load_MNTR_Channel stop and return false.
                    Load_MNTR_Channel_error = true;
                    Console.WriteLine("0xF4");
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0x03))
                {
                    // Read replies are routed by state. A pending grid read (PrRd_Step 1) comes
                    // first; otherwise Trasmit_Step names the request sent last, and step 0 or any
                    // unlisted value drops the data.
                    if (PrRd_Step == 1)
                    {
                        // The grid-read flag is cleared here rather than in DoTransfer, so
                        // DoTransfer resends the read on every pass until this reply arrives.
                        Global.Parameter_GridView_RD_flag = false;
                        PrRd_Step = 0;
                        // Parameter_GridView_Address holds the group in its high byte and the
                        // element in its low byte, so 0x0305 updates prtb[3, 5].
                        Byte P_idx = (Byte)((Global.Parameter_GridView_Address & 0xff00) >> 8);
                        Byte E_idx = (Byte)(Global.Parameter_GridView_Address & 0xff);
                        prtb[P_idx, E_idx].DataContent = (UInt16)((UInt16)(buffer[3] << 8) | buffer[4]);
                        Console.WriteLine("Write Value recieve: " + prtb[P_idx, E_idx].DataContent.ToString());
                        // The 15-register block holds content, max, min, attribute and default in
                        // buffer 3 to 12, 16 description bytes in 13 to 28, and 4 unit characters
                        // in 29 to 32, so the reply is 33 bytes.
                        prtb[P_idx, E_idx].DataMax = (UInt16)((UInt16)(buffer[5] << 8) | buffer[6]);
                        prtb[P_idx, E_idx].DataMin = (UInt16)((UInt16)(buffer[7] << 8) | buffer[8]);
                        prtb[P_idx, E_idx].Attribute = (UInt16)((UInt16)(buffer[9] << 8) | buffer[10]);
                        prtb[P_idx, E_idx].DataDefault = (UInt16)((UInt16)(buffer[11] << 8) | buffer[12]);

                        prtb[P_idx, E_idx].PrDescription = BytesOperation.ParseBytesToString(buffer.Skip(13).Take(16).ToArray());

                        prtb[P_idx, E_idx].DataUint = System.Text.Encoding.ASCII.GetString(buffer).Substring(29, 4);
                        // Attribute bits 8 and 9 give the decimal places, bit 3 marks read-only,
                        // and bit 1 marks run-settable. Attribute 0x020A gives 2 decimal places,
                        // read-only and run-settable.
                        prtb[P_idx, E_idx].DecimalPoint = (byte)((UInt16)(prtb[P_idx, E_idx].Attribute & 0x300) >> 8);
                        if ((prtb[P_idx, E_idx].Attribute & 0x8) != 0)
                            prtb[P_idx, E_idx].ReadOnly = true;
                        else
                            prtb[P_idx, E_idx].ReadOnly = false;
                        if ((prtb[P_idx, E_idx].Attribute & 0x2) != 0)
                            prtb[P_idx, E_idx].RunSet = true;
                        else
                            prtb[P_idx, E_idx].RunSet = false;
                    }
                    else if (Trasmit_Step == 1)
                    {
                        // Fault and warning descriptions fill the slot given by their read count.
                        // The loaders reset the counts before each table read.
                        Global.faultTb[FaulttbReadCount].FaultDescription = BytesOperation.ParseBytesToString(buffer.Skip(3).ToArray());
                        FaulttbReadCount++;
                    }
                    else if (Trasmit_Step == 2)
                    {
                        Global.warningTb[WarningtbReadCount].WarningDescription = BytesOperation.ParseBytesToString(buffer.Skip(3).ToArray());
                        WarningtbReadCount++;
                    }
                    else if (Trasmit_Step == 3)
                    {
                        // Steps 3 to 8 name the monitor block DoTransfer requested last, because
                        // DoTransfer advances Trasmit_Step before sending; a reply at step 4 is
                        // the 0x2116 block.
                        A2230_Process(buffer);
                    }
                    else if (Trasmit_Step == 4)
                    {
                        A2116_to_A211F_Process(buffer);
                    }
                    else if (Trasmit_Step == 5)
                    {
                        A2210_to_A2219_Process(buffer);
                    }
                    else if (Trasmit_Step == 6)
                    {
                        A2102_to_A210B_Process(buffer);
                    }
                    else if (Trasmit_Step == 7)
                    {
                        A2207_to_A220E_Process(buffer);
                    }
                    else if (Trasmit_Step == 8)
                    {
                        A2226_to_A222F_Process(buffer);
                    }
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0x83))
                {
                    // Function 0x83 is the exception reply to a read. The fault and warning
                    // loaders take it as the end of their table.
                    FaultRowNumberExceed = true;
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0x08))
                {
                    // The 0x08 echo carrying 12 34 12 34, from the handshake in the load methods,
                    // switches DecodeModbus into the loading branch.
                    if ((buffer[2] == 0x12) && (buffer[4] == 0x12))
                    {
                        if ((buffer[3] == 0x34) && (buffer[5] == 0x34))
                        {
                            start_loadpr = true;
                        }
                    }
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0x75))
                {
                    // Reply to the 0x75 channel setting sent by Change_Channel_setting.
                    Global.scope_parameter_set_flag = true;
                }
                else if ((buffer[0] == 0xFF) && (buffer[1] == 0x71))
                {
                    // Reply to the 0x71 request DoTransfer sends while Scope_Run_flag is set. The
                    // transfer and receive loops are told to stop, and a monitor thread running
                    // scope_frm.DoMonitor at highest priority takes over. With monitor set,
                    // Send_Data no longer clears receive_complete and the watchdog stops counting.
                    transfer = false;
                    receiving = false;
                    monitor = true;
                    monitor_thread = new Thread(Global.scope_frm.DoMonitor);
                    monitor_thread.Priority = ThreadPriority.Highest;

                    // Nonzero statuses make SetForm1Btn and frm1_release_resource stop these
                    // threads later.
                    transfer_thread_status = 3;
                    receive_thread_status = 3;
                    monitor_thread_status = 1;
                    monitor_thread.Start();

                    // SendData_start records this stopwatch's starting point in microseconds.
                    Global.SendDatastopwatch.Start();
                    Global.SendData_start = (long)((((double)Global.SendDatastopwatch.ElapsedTicks) * Global._microSecPerTick));
                    // abort communication threads that don't use anymore
                    transfer_thread.Abort();
                    receive_thread.Abort();
                    Global.DoReceive_error_count = 0;
                }
                else if ((buffer[0] == 0xFF) && ((buffer[1] & 0x80) != 0))
                {
                    // This check comes last, so 0x83 and 0xF4, which also have bit 7 set, keep
                    // their own handling. Any other exception reply from device 0xFF raises
                    // VFD_write_error.
                    Global.VFD_write_error = true;
                }

            }
            else if (start_loadpr == true)
            {
                // While loading, only read replies from device 0xFF are used. They are routed by
                // loadpr_step, which the load methods set before each request.
                if ((buffer[0] == 0xFF) && buffer[1] == 0x03)
                {
                    if (loadpr_step == 1)
                    {
                        // From register 0x2101, bit 3 of the high byte is the lock flag, and bits
                        // 5 and 6 of the low byte are kept as FactoryAndAdvance_pr. A change in
                        // the latter since the last full load forces the option strings to be read
                        // again.
                        lock_parameter = (byte)(buffer[3] & 0x08);
                        FactoryAndAdvance_pr = (byte)(buffer[4] & 0x60);
                    }
                    else if (loadpr_step == 2)
                    {
                        // The group count comes from the low byte of register 0x2001 and bounds
                        // every group loop in the load methods.
                        Global.Prgpnum = buffer[4];
                    }
                    else if ((loadpr_step == 3) && (buffer.Length >= 23))
                    { // Parmeter group info
                        // Step 3 tells its two replies apart by length: the 10-register
                        // description read returns 23 bytes or more, the one-register count read
                        // 5. The description read is sent first, so it is stored before the count
                        // reply increments vfd_group_count, and both land at the same group index.
                        Global.pr_group_description[Global.vfd_group_count] = BytesOperation.ParseBytesToString(buffer.Skip(3).ToArray());
                    }
                    else if ((loadpr_step == 3) && (buffer.Length >= 5))
                    {
                        // The stored count is the register's low byte plus one, so 47 gives 48
                        // elements, read as indices 0 to 47.
                        group_number[Global.vfd_group_count] = (Byte)(buffer[4] + 1);
                        Global.vfd_group_count++;
                    }
                    else if ((loadpr_step == 4) && (buffer.Length >= 33))
                    {
                        // Writes the reply into prtb[PrGpIdx, PrElmIdx], then advances PrElmIdx;
                        // the callers move PrGpIdx and reset or set PrElmIdx. During a reload only
                        // the current value is refreshed, and the limits, description and flags
                        // stay as first loaded.
                        prtb[PrGpIdx, PrElmIdx].DataContent = (UInt16)((UInt16)(buffer[3] << 8) | buffer[4]);
                        if (Global.VFD_PR_Reload_flag == false)
                        {
                            prtb[PrGpIdx, PrElmIdx].DataMax = (UInt16)((UInt16)(buffer[5] << 8) | buffer[6]);
                            prtb[PrGpIdx, PrElmIdx].DataMin = (UInt16)((UInt16)(buffer[7] << 8) | buffer[8]);
                            prtb[PrGpIdx, PrElmIdx].Attribute = (UInt16)((UInt16)(buffer[9] << 8) | buffer[10]);
                            prtb[PrGpIdx, PrElmIdx].DataDefault = (UInt16)((UInt16)(buffer[11] << 8) | buffer[12]);

                            prtb[PrGpIdx, PrElmIdx].PrDescription = BytesOperation.ParseBytesToString(buffer.Skip(13).Take(16).ToArray());

                            prtb[PrGpIdx, PrElmIdx].DataUint = System.Text.Encoding.ASCII.GetString(buffer).Substring(29, 4);
                            prtb[PrGpIdx, PrElmIdx].DecimalPoint = (byte)((UInt16)(prtb[PrGpIdx, PrElmIdx].Attribute & 0x300) >> 8);
                            if ( (prtb[PrGpIdx, PrElmIdx].Attribute & 0x8) != 0 )
                            {
                                prtb[PrGpIdx, PrElmIdx].ReadOnly = true;
                            }
                            else
                            {
                                prtb[PrGpIdx, PrElmIdx].ReadOnly = false;
                            }
                            if ((prtb[PrGpIdx, PrElmIdx].Attribute & 0x2) != 0)
                            {
                                prtb[PrGpIdx, PrElmIdx].RunSet = true;
                            }
                            else
                            {
                                prtb[PrGpIdx, PrElmIdx].RunSet = false;
                            }
                        }
                        PrElmIdx++;
                    }
                    else if ((loadpr_step == 5) && (buffer.Length >= 19))
                    {
                        // Each option string is stored as the number, a colon and the text, using
                        // DataTbItemNo set by the caller before the request, so option -1 is
                        // stored as "-1:" followed by its text. Nothing is stored during a reload.
                        if (Global.VFD_PR_Reload_flag == false)
                        {
                            Data_table[DataTbIdx][DataTbItem] = DataTbItemNo.ToString() + ":" + BytesOperation.ParseBytesToString(buffer.Skip(3).ToArray()); // Remove first 3bytes of packet which is we don't need.
                            DataTbItem++;
                        }
                    }
                }
            }

            // Following resets receive_complete.
            lock (DoReceive_WDTLocker)
            {
                // Every decoded reply, from any branch, counts as a sign of life for the watchdog
                // timer.
                Global.DoReceive_error_count = 0;
            }

            // A flag that is already true means a reply arrived without a request clearing it
            // first, as in monitor mode. The case is only logged.
            if (receive_complete == true)
            {
                Console.WriteLine("recv flag == true before set it");
            }
            receive_complete = true;
        }


        public void Change_Channel_setting(byte ChNo , int index)
        {
            // Builds the 0x75 request for one scope channel. The address field carries the channel
            // number in its high byte and the address page in its low byte, and the count field
            // carries the register address; channel 2 on page 1 at 0x2116 sends 0x0201 and 0x2116.
            UInt16 command_high_pa = 0;
            UInt16 command_low_add = 0;
            // Index 255 takes the address entered in the scope's combo fields for that channel.
            // Any other index selects an sMntrPrAtr entry loaded by the 0x74 row reads. With index
            // 255 and a channel outside 1 to 4, zeros are sent.
            if (index == 255)
            {
                if (ChNo == 1)
                {
                    command_high_pa = (ushort)((ushort)ChNo << 8 | Address_one_cbo_address_page);
                    command_low_add = Address_one_cbo_address;
                }
                else if (ChNo == 2)
                {
                    command_high_pa = (ushort)((ushort)ChNo << 8 | Address_two_cbo_address_page);
                    command_low_add = Address_two_cbo_address;
                }
                else if (ChNo == 3)
                {
                    command_high_pa = (ushort)((ushort)ChNo << 8 | Address_three_cbo_address_page);
                    command_low_add = Address_three_cbo_address;
                }
                else if (ChNo == 4)
                {
                    command_high_pa = (ushort)((ushort)ChNo << 8 | Address_four_cbo_address_page);
                    command_low_add = Address_four_cbo_address;
                }
            }
            else
            {
                command_high_pa = (ushort)((ushort)ChNo << 8 | Global.sMntrPrAtr[index].AddressPage);
                command_low_add = Global.sMntrPrAtr[index].Address;
            }
            Send_Data(0xff, 0x75, command_high_pa, command_low_add);//monitor
        }

        /// <summary>
        /// Stops DoTransfer while a form reads the drive itself, since its poll replies would be
        /// decoded as that form's replies. Returns whether it was running.
        /// </summary>
        public bool Stop_Transfer()
        {
            // Join blocks until DoTransfer finishes its current pass, which can include a full
            // wait_for_ready timeout. Calling this from the transfer thread itself would never
            // return.
            bool polling = transfer_thread != null && transfer_thread.IsAlive;
            transfer = false;
            if (transfer_thread != null)
            {
                transfer_thread.Join();
            }
            return polling;
        }

        /// <summary>
        /// Starts DoTransfer again after Stop_Transfer.
        /// </summary>
        public void Start_Transfer()
        {
            // transfer is set before the thread starts, so the loop condition holds at once. The
            // loop also needs Global.communication_flag, so it does nothing while disconnected.
            // There is no check for a loop that is already running, so call this only after
            // Stop_Transfer.
            transfer = true;
            transfer_thread = new Thread(this.DoTransfer);
            transfer_thread.IsBackground = true;
            transfer_thread_status = 1;
            transfer_thread.Start();
        }

        /// <summary>
        /// When the transfer_thread is created, 
        /// this function is first called.
        /// *Control block
        /// </summary>
        public void DoTransfer()
        {


            // Each pass serves the first pending item in a fixed order: scope start, drive
            // buttons, keypad and grid writes, grid read, jog, frequency command, channel changes,
            // then the next monitor block. One request is sent per pass and wait_for_ready(false)
            // follows it, so a timeout only delays the loop without showing a message.
            while ((transfer == true) && (Global.communication_flag == true))
            {
                if ( Global.Scope_Run_flag == true )
                {
                    // Sent on every pass while Scope_Run_flag is set. The 0x71 reply in
                    // DecodeModbus ends this loop and starts the monitor thread.
                    Send_Data(0xff, 0x71, 0x0000, 0);
                }
                else if (Global.btnRun_flag == true)
                {
                    // Button writes go to register 0x2000, or 0x2002 for reset, with the value
                    // tied to that button. Each flag is cleared under its own locker after the
                    // send, so each press is sent once.
                    Send_Data(0xff, 0x06, 0x2000, 2);
                    lock (Global.btnRunLocker)
                    {
                        Global.btnRun_flag = false;
                    }
                }
                else if (Global.btnStop_flag == true)
                {
                    Send_Data(0xff, 0x06, 0x2000, 1);
                    lock (Global.btnStopLocker)
                    {
                        Global.btnStop_flag = false;
                    }
                }
                else if (Global.btnReset_flag == true)
                {
                    Send_Data(0xff, 0x06, 0x2002, 2);
                    lock (Global.btnResetLocker)
                    {
                        Global.btnReset_flag = false;
                    }
                }
                else if (Global.btnFwd_flag == true)
                {
                    Send_Data(0xff, 0x06, 0x2000, 16);
                    lock (Global.btnFwdLocker)
                    {
                        Global.btnFwd_flag = false;
                    }
                }
                else if (Global.btnRev_flag == true)
                {
                    Send_Data(0xff, 0x06, 0x2000, 32);
                    lock (Global.btnRevLocker)
                    {
                        Global.btnRev_flag = false;
                    }
                }
                else if (Global.keypad_Parameter_WR_flag == true)
                {
                    // Keypad and grid writes send the address and value stored in Global next to
                    // the flag, so those values must be in place before the flag is raised.
                    Send_Data(0xff, 0x06, Global.keypad_Parameter_Address, Global.keypad_Parameter_Value);
                    lock (Global.keypad_Parameter_WRLocker)
                    {
                        Global.keypad_Parameter_WR_flag = false;
                    }
                }
                else if (Global.Parameter_GridView_WR_flag == true)
                {
                    Send_Data(0xff, 0x06, Global.Parameter_GridView_Address, Global.Parameter_GridView_Value);
                    lock (Global.Parameter_GridView_WRLocker)
                    {
                        Global.Parameter_GridView_WR_flag = false;
                    }
                    Console.WriteLine("Write send " + Global.Parameter_GridView_Value.ToString());
                }
                else if (Global.Parameter_GridView_RD_flag == true)
                {
                    // Sent as a 15-register read with PrRd_Step set to 1, so DecodeModbus files
                    // the reply into prtb. The flag stays set until that reply clears it.
                    Send_Data(0xff, 0x03, Global.Parameter_GridView_Address, 0x0f);
                    PrRd_Step = 1;

                    Console.WriteLine("Read send " + Global.Parameter_GridView_Address.ToString());
                }
                else if (Global.btnJog_flag == true)
                {
                    Send_Data(0xff, 0x06, 0x2000, 3);
                    lock (Global.btnJogLocker)
                    {
                        Global.btnJog_flag = false;
                    }
                }
                else if (Global.f_cmd_change)
                {
                    // Unlike the button flags, this flag is cleared before f_cmd_value is read. A
                    // new value stored after the clear raises the flag again and is sent on the
                    // next pass.
                    lock (Global.fcmdLocker)
                    {
                        Global.f_cmd_change = false;
                    }
                    Send_Data(0xff, 0x06, 0x2001, Global.f_cmd_value);

                }
                /*monitor*/
                else if (Global.address_one_change)
                {
                    // Channel changes go to Change_Channel_setting with the index chosen in the
                    // scope form.
                    Change_Channel_setting(1, Global.address_one_index);
                    lock (Global.FirstaddressLocker)
                    {
                        Global.address_one_change = false;
                    }
                }
                /*monitor*/
                else if (Global.address_two_change)
                {
                    Change_Channel_setting(2, Global.address_two_index);
                    lock (Global.SecondaddressLocker)
                    {
                        Global.address_two_change = false;
                    }
                }
                /*monitor*/
                else if (Global.address_three_change)
                {
                    Change_Channel_setting(3, Global.address_three_index);
                    lock (Global.ThirdaddressLocker)
                    {
                        Global.address_three_change = false;
                    }
                }
                /*monitor*/
                else if (Global.address_four_change)
                {
                    Change_Channel_setting(4, Global.address_four_index);
                    lock (Global.FourthaddressLocker)
                    {
                        Global.address_four_change = false;
                    }
                }

                else if (Trasmit_Step == 3) // A2230 
                {
                    // Trasmit_Step is moved on before the request, so it names the block the reply
                    // belongs to. The cycle runs 0x2116, 0x2210, 0x2102, 0x2207, 0x2226, 0x2230
                    // and back; each read is ten registers, except 8 for 0x2207 and 1 for 0x2230.
                    // Steps 0 to 2 send nothing here.
                    Trasmit_Step = 4; // A2116 ~ A211F
                    Send_Data(0xff, 0x03, 0x2116, (0x0a));
                }
                else if (Trasmit_Step == 4) // A2116 ~ A211F
                {
                    Trasmit_Step = 5; // A2210 ~ A2219
                    Send_Data(0xff, 0x03, 0x2210, (0x0a));
                }
                else if (Trasmit_Step == 5) // A2210 ~ A2219
                {
                    Trasmit_Step = 6; // A2102 ~ A210B
                    Send_Data(0xff, 0x03, 0x2102, (0x0a));
                }
                else if (Trasmit_Step == 6) // A2102 ~ A210B
                {
                    Trasmit_Step = 7; // A2207 ~ A220E
                    Send_Data(0xff, 0x03, 0x2207, 0x08);
                }
                else if (Trasmit_Step == 7) // A2207 ~ A220E
                {
                    Trasmit_Step = 8; // A2226 ~ A222F
                    Send_Data(0xff, 0x03, 0x2226, (0x0a));
                }
                else if (Trasmit_Step == 8) // A2226 ~ A222F
                {
                    Trasmit_Step = 3; // A2230
                    Send_Data(0xff, 0x03, 0x2230, 0x01);
                }
                // Runs after every pass, even when nothing was sent. In that case receive_complete
                // is usually still true from the last reply, and the call returns at once.
                wait_for_ready(false);
            }
        }
        #endregion

        #region "Connection and PR Manager"

        /// <summary>
        /// keyPad_form_close records whether a keypad window exists. A new one is created only
        /// after the previous one was closed; otherwise the open one gets focus.
        /// </summary>
        private void KeyPad_btn_Click(object sender, EventArgs e)
        {
            if (Global.keyPad_form_close)
            {
                Global.keyPad_form_close = false;
                Global.keypad_frm = new KeyPad(this);
                Global.keypad_frm.Show();
            }
            else
            {
                Global.keypad_frm.Focus();
            }

        }

        private void COM_Port_Form_Init()
        {
            // Resets every load counter, end-of-table flag and start_loadpr before the connection
            // dialog opens, so its loads start from index 0. ShowDialog blocks until the dialog
            // closes.
            Global.MntrPrCnt = 0;

            PrElmIdx = 0;
            PrGpIdx = 0;
            DataTbIdx = 0;
            FaulttbReadCount = 0;
            WarningtbReadCount = 0;
            Global.vfd_group_count = 0;
            RowNumberExceed = false;
            FaultRowNumberExceed = false;
            start_loadpr = false;
            Global.comport_exist = false;
            ErrorRecordInit(); // Clear the error record table when start new connection
            PrManagerInit();
            Com_Port comport_frm = new Com_Port(this);
            comport_frm.ShowDialog();
        }

        /// <summary>
        /// Not only accessed by Send_Data().
        /// But also accessed by receive thread and transfer thread when exception happens.
        /// </summary>
        public void SetForm1Btn()
        {
            // Must run on the UI thread because it touches controls, so worker threads reach it
            // through BeginInvoke. communication_flag is cleared first, so DoTransfer leaves its
            // loop and the error handlers stop posting further teardowns.
            Global.communication_flag = false;

            // Controls return to the disconnected set. The firmware tools and VFD upgrade button
            // are enabled again because they are disabled while connected.
            led1.Value = false;
            pRManagerToolStripMenuItem.Enabled = false;
            keyPadToolStripMenuItem.Enabled = false;
            scopeToolStripMenuItem.Enabled = false;
            KeyPad_btn.Enabled = false;
            scope_btn.Enabled = false;
            IPConfig_bt.Enabled = false;
            toolsToolStripMenuItem.Enabled = true;
            Global.pr_manager_frm.vfd_rd_btn.Enabled = false;
            Global.pr_manager_frm.vfd_wr_all_btn.Enabled = false;
            Global.pr_manager_frm.compare_vfd_btn.Enabled = false;
            Global.pr_manager_frm.pr_wizard_btn.Enabled = false;
            Global.scope_frm.RUN_btn.Enabled = false;
            VFD_up_bt.Enabled = true;

            connect_status_tb.Text = " ";
            connectToolStripMenuItem.Text = "Connect";
            connect_btn.Text = "Connect";
            connect_btn.Image = Properties.Resources.Off_Line;

            // Each running thread gets 100 ms after its flag is cleared before Abort, so this can
            // hold the UI for about 300 ms.
            if (transfer_thread_status != 0)
            {
                transfer = false;
                Thread.Sleep(100);
                transfer_thread.Abort();


            }
            if (receive_thread_status != 0)
            {
                receiving = false;
                Thread.Sleep(100);
                receive_thread.Abort();


            }

            if (monitor_thread_status != 0)
            {
                monitor = false;
                Thread.Sleep(100);
                monitor_thread.Abort();


            }
            if (Global.ComPort.IsOpen)
            {
                Global.ComPort.Close();

            }

            //Just make tcp operator display Low Speed Mode when connect the device again.
            if (ConnSetting.ConnectType == ConnectType.Ethernet)
            {
                mntr_origin_status = MNTR_Status.None;
            }

            // Network objects are closed only when they exist, since a serial connection may never
            // have created them.
            if (ConnSetting.tcpClient != null)
            {
                if (ConnSetting.tcpClient.Connected == true)
                    ConnSetting.tcpClient.Close();
            }

            if (ConnSetting.udpConnector != null)
            {
                ConnSetting.udpConnector.Close();
            }

            // The count starts fresh so the next connection's watchdog begins from zero.
            Global.DoReceive_error_count = 0;

            
        }



        private void connect_btn_Click(object sender, EventArgs e)
        {
            // The button text serves as the connection state: Form1_Button_Init sets it to
            // Disconnect, and SetForm1Btn sets it back to Connect.
            if (connect_btn.Text == "Connect")
            {

                COM_Port_Form_Init();

            }
            else if (connect_btn.Text == "Disconnect")
            {

                // This handler runs on the UI thread, so the posted SetForm1Btn runs only after it
                // returns. The 500 ms sleep and StopHighSpeedMode therefore happen before the
                // threads and sockets are closed.
                this.BeginInvoke(new SetForm1BtnCallback(SetForm1Btn));
                
                Thread.Sleep(500);
                
                MNTR_Cmd mntr_cmd = new MNTR_Cmd();
                mntr_cmd.StopHighSpeedMode();
            }

        }

        private void parameters_btn_Click(object sender, EventArgs e)
        {
            // A hidden form is shown, a minimized one restored, and otherwise it is focused; the
            // same form object is reused on every click.
            if ((Global.pr_manager_frm.Visible == false))
            {
                Global.pr_manager_frm.Show();
            }
            else if(Global.pr_manager_frm.WindowState == FormWindowState.Minimized)
            {
                Global.pr_manager_frm.WindowState = FormWindowState.Normal;
            }
            else
            {
                Global.pr_manager_frm.Focus();
            }
        }

        private void main_frm_exit_btn_Click(object sender, EventArgs e)
        {
           // Close raises FormClosing, which asks the user for confirmation.
           Close();
        }

        private void scope_btn_Click(object sender, EventArgs e)
        {
            if (Global.scope_frm.Visible == false)
            {
               Global.scope_frm.Show();
            }
            else if (Global.scope_frm.WindowState == FormWindowState.Minimized)
            {
                Global.scope_frm.WindowState = FormWindowState.Normal;
            }
            else
            {
                Global.scope_frm.Focus();
            }
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same state test as connect_btn_Click, and case-sensitive. The disconnect path here
            // only posts SetForm1Btn.
            if (String.Compare(this.connect_btn.Text, "Connect", false) == 0)
            {
                COM_Port_Form_Init();
            }
            else
            {
                this.BeginInvoke(new SetForm1BtnCallback(SetForm1Btn));
            }
        }


        private void pRManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike parameters_btn_Click, a minimized form is only focused, not restored.
            if (Global.pr_manager_frm.Visible == false)
            {
                Global.pr_manager_frm.Show();
            }
            else
            {
                Global.pr_manager_frm.Focus();
            }
        }


        private void keyPadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Global.keyPad_form_close)
            {
                Global.keyPad_form_close = false;
                Global.keypad_frm = new KeyPad(this);
                Global.keypad_frm.Show();
            }
            else
            {
                Global.keypad_frm.Focus();
            }
        }


        private void scopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
                // From the menu the scope opens modally, while scope_btn_Click shows it
                // modelessly.
                Global.scope_frm.ShowDialog();
        }

        #endregion

        private void DoRecvWatchDogTimer_Tick(object sender, EventArgs e)
        {
            // Counts ticks while connected and not in monitor mode. Every decoded reply resets the
            // count, so reaching 10 means ten ticks in a row without a reply, about five seconds
            // at this timer's 500 ms interval.
            if ((monitor == false) && (Global.communication_flag == true))
            {
                lock (DoReceive_WDTLocker)
                {
                    Global.DoReceive_error_count++;
                }
                if (Global.DoReceive_error_count >= 10)
                {
                    Global.DoReceive_error_count = 0;

                    // The count is reset before the teardown is posted. The message is skipped
                    // when an exception handler has already reported the failure.
                    this.BeginInvoke(new SetForm1BtnCallback(SetForm1Btn));
                    if (!(Global.Exception_flag))
                    {
                        MessageBox.Show("VFD communication fail(Timer). Please check VFD communication",
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
        }

        private void IPConfig_bt_Click(object sender, EventArgs e)
        {
            IPConfig IP_Config_frm = new IPConfig(this);
            IP_Config_frm.ShowDialog();
        }

        private void VFD_up_bt_Click(object sender, EventArgs e)
        {
            VFD_Upgrade VFD_Up_frm = new VFD_Upgrade();
            VFD_Up_frm.ShowDialog();
        }

        public void Load_Channel_Parameter(ProgressBar gpcnt_pbr)
        {
            // Reads the channel rows (0x74), then the fault table, then the warning table. It
            // leaves Trasmit_Step at 3 so DoTransfer starts the monitor cycle. Each stage ends
            // when the drive signals the end of its list; a timeout returns early with a message
            // and leaves Trasmit_Step at that stage's value.
            FaulttbReadCount = 0;
            WarningtbReadCount = 0;
            UInt16 k;

            if(Global.VFD_Model_ID != 255)
            {
                // Rows are requested from 1 up to 254. The end flag is checked before each send,
                // so the reply that ends the list is noticed on the next pass. Model ID 255 skips
                // the rows and goes straight to the fault table.
                for (k = 0x0001; k < 0xff; k++)
                {
                    if (RowNumberExceed == true)
                    {
                        // Trasmit_Step must be 1 before the first fault read, so DecodeModbus
                        // files 0x03 replies as fault descriptions.
                        Trasmit_Step = 1;
                        break;
                    }

                    //extra communication setting parameters that need to show on GUI
                    Send_Data(0xff, 0x74, 0x0000, k);////0xff = devNum

                    if (!wait_for_ready(true))
                    {
                        return;
                    }
                    gpcnt_pbr.PerformStep();
                }
            }
            else
            {
                Trasmit_Step = 1;
            }

            // Fault descriptions are read ten registers at a time from 0x3200 + k. If 0x3200 to
            // 0x3229 answer and 0x322A gets a 0x83 exception, the flag is seen at k = 0x2B and 42
            // entries are stored.
            for (k = 0x0000; k < 0xff; k++)
            {
                UInt16 ki = (UInt16)(0x3200 + k);
                if (FaultRowNumberExceed == true)
                {
                    Trasmit_Step = 2;
                    FaultRowNumberExceed = false;
                    break;
                }
                Send_Data(0xff, 0x03, ki, 0x0a);////0xff = devNum

                if (!wait_for_ready(true))
                {
                    return;
                }
                gpcnt_pbr.PerformStep();
            }
            // The warning table follows from 0x3300 with Trasmit_Step 2 and the same end rule. Its
            // end sets step 3 and returns; running through all 255 addresses leaves step 2.
            for (k = 0x0000; k < 0xff; k++)
            {
                UInt16 ki = (UInt16)(0x3300 + k);
                if (FaultRowNumberExceed == true)
                {
                    Trasmit_Step = 3;
                    FaultRowNumberExceed = false;
                    return;
                }
                Send_Data(0xff, 0x03, ki, 0x0a);////0xff = devNum

                if (!wait_for_ready(true))
                {
                    return;
                }
                gpcnt_pbr.PerformStep();
            }
        }

        public Boolean Load_MNTR_Channel(ProgressBar gpcnt_pbr)
        {
            // Trasmit_Step 0 keeps DecodeModbus from filing read replies into any table during
            // this scan.
            Trasmit_Step = 0;

            if (Global.VFD_Model_ID != 255)
            {
                // Returns true only when the drive marked the end of the row list, and clears
                // RowNumberExceed for the next scan. A timeout, a 0xF4 error reply, or 254 rows
                // without an end give false. Model ID 255 has no rows and returns true at once.
                for (UInt16 k = 0x0001; k < 0xff; k++)
                {
                    if (RowNumberExceed == true)
                    {
                        RowNumberExceed = false;
                        return true;
                    }

                    //extra communication setting parameters that need to show on GUI
                    Send_Data(0xff, 0x74, 0x0000, k);////0xff = devNum

                    if (!wait_for_ready(true))
                    {
                        return false;
                    }

                    if (Load_MNTR_Channel_error == true)
                    {
                        return false;
                    }

                    gpcnt_pbr.PerformStep();
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        public Boolean Load_FaultTable(ProgressBar gpcnt_pbr)
        {
            // Reads the fault table alone, with the same end rule as Load_Channel_Parameter. True
            // means the table ended with a 0x83 reply and the flag was cleared.
            FaulttbReadCount = 0;
            Trasmit_Step = 1;

            for (UInt16 k = 0x0000; k < 0xff; k++)
            {
                UInt16 ki = (UInt16)(0x3200 + k);
                if (FaultRowNumberExceed == true)
                {
                    FaultRowNumberExceed = false;
                    return true;
                }
                Send_Data(0xff, 0x03, ki, 0x0a);////0xff = devNum

                if (!wait_for_ready(true))
                {
                    return false;
                }
                gpcnt_pbr.PerformStep();
            }
            return false;
        }

        public Boolean Load_WarningTable(ProgressBar gpcnt_pbr)
        {
            // Uses the same FaultRowNumberExceed flag as the fault table, which is why each loader
            // clears it when its table ends.
            WarningtbReadCount = 0;
            Trasmit_Step = 2;

            for (UInt16 k = 0x0000; k < 0xff; k++)
            {
                UInt16 ki = (UInt16)(0x3300 + k);
                if (FaultRowNumberExceed == true)
                {
                    FaultRowNumberExceed = false;
                    return true;
                }
                Send_Data(0xff, 0x03, ki, 0x0a);////0xff = devNum

                if (!wait_for_ready(true))
                {
                    return false;
                }
                gpcnt_pbr.PerformStep();
            }
            return false;
        }

    	public bool VFD_Load_Parameter(ProgressBar gpcnt_pbr, ProgressBar prcnt_pbr, int fun_idx, bool reload)
		{
            // Loads parameters in up to three stages chosen by fun_idx: 0 reads header registers
            // and group layout, 1 reads every parameter, and 2 reads the option strings. Lower
            // stages fall through to higher ones with goto, and true is returned only when the
            // last stage run completes.
            Boolean retv = false;
            int conn_cnt = 0;

            // start_loadpr is cleared so that only the handshake echo below can set it again.
            if (start_loadpr == true)
            {
                start_loadpr = false;
            }

        	// Indices restart at group 0, element 0, where DecodeModbus files the first replies.
        	PrGpIdx = 0;
            PrElmIdx = 0;
            DataTbIdx = 0;
            Global.vfd_group_count = 0;

            //To ensure that VFD works correctly.
            while (true)
            {
                // The handshake echo of 12 34 12 34 sets start_loadpr. It is tried up to 11 times,
                // 100 ms apart. After that a message is shown and start_loadpr stays false, so the
                // method returns false without loading.
                Send_Data(0xff, 0x08, 0x1234, 0x1234);////0xff = devNum
                if (!wait_for_ready(false))
                {
                    Thread.Sleep(100);
                    conn_cnt++;
                    if (conn_cnt > 10)
                    {
                        MessageBox.Show("Load Parameter Fail at the begining!!");
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            if (start_loadpr == true)
			{
                int idx = 0;
                switch (fun_idx)
                {
                    case 0:
                        
                        // Case 0 reads 0x2101 (lock and factory bits), then 0x2001 (group count),
                        // then 0x2101 again. Each read has its own loadpr_step so DecodeModbus
                        // knows what the reply holds.
                        loadpr_step = 1;//case 0
                        Send_Data(0xff, 0x03, 0x2101, 1);//0xff = devNum
                        if (!wait_for_ready(true))
                        {
                            return retv;
                        }
                        loadpr_step = 2;
                        Send_Data(0xff, 0x03, 0x2001, 1);//0xff = devNum
                        if (!wait_for_ready(true))
                        {
                            return retv;
                        }
                        loadpr_step = 1;
                        Send_Data(0xff, 0x03, 0x2101, 1);//0xff = devNum
                        if (!wait_for_ready(true))
                        {
                            return retv;
                        }

                        // For each group, a 10-register read at 0x3100 + idx fetches the
                        // description, and a one-register read at ((Prgpnum + 1) << 8) + idx
                        // fetches the element count. With 13 groups, group 2's count is read at
                        // 0x0E02.
                        loadpr_step = 3;

                        for ( ; idx < Global.Prgpnum; idx++)
                        {
                            Send_Data(0xff, 0x03, (UInt16)(0x3100 + idx), 0xa);
                            if (!wait_for_ready(true))
                            {
                                return retv;
                            }

                            Send_Data(0xff, 0x03, (UInt16)(((Global.Prgpnum + 1) << 8) + idx), 0x1);
                            if (!wait_for_ready(true))
                            {
                                return retv;
                            }
                        }
                        goto case 1;

                    case 1:
                        // Case 1 rereads 0x2101 so FactoryAndAdvance_pr_now reflects the drive
                        // now. It is compared with the value saved at the end of the last full
                        // load.
                        loadpr_step = 1;//parameter group
                        Send_Data(0xff, 0x03, 0x2101, 1);//0xff = devNum
                        if (!wait_for_ready(true))
                        {
                            return retv;
                        }
                        FactoryAndAdvance_pr_now = FactoryAndAdvance_pr;

                        loadpr_step = 4;
                        // In reload mode, VFD_PR_Reload_flag makes DecodeModbus refresh values
                        // only, and read-only parameters are not requested.
                        if (reload == true)
                        {
                            Global.VFD_PR_Reload_flag = true;
                        }

                        // The group bar gets one extra step when case 2 will follow.
                        if (prcnt_pbr != null)
                        {
                            gpcnt_pbr.Minimum = 1;
                            if (((DataTbItem_compelete == 0) || (FactoryAndAdvance_pr_old != FactoryAndAdvance_pr_now)))
                            {
                                gpcnt_pbr.Maximum = (Global.Prgpnum + 1);
                            }
                            else
                            {
                                gpcnt_pbr.Maximum = (Global.Prgpnum);
                            }
                            gpcnt_pbr.Step = 1;
                        }
                        for (idx = 0; idx < Global.Prgpnum; idx++)
                        {
                            if (prcnt_pbr != null)
                            {
                                prcnt_pbr.Value = 1;
                                prcnt_pbr.Minimum = 1;
                                prcnt_pbr.Maximum = (int)(group_number[idx]);
                                prcnt_pbr.Step = 1;
                            }
                            // A parameter's address is group * 256 + element, so group 3, element
                            // 5 is 0x0305; each is read as 15 registers.
                            for (int j = 0; j < (group_number[idx]); j++)
                            {
                                if (reload == true)
                                {
                                    // Read value and maximum only
                                    if (prtb[idx, j].ReadOnly == false)
                                    {
                                        Send_Data(0xff, 0x03, (UInt16)((256 * idx) + j), 0x0F);
                                    }
                                }
                                else
                                {
                                    Send_Data(0xff, 0x03, (UInt16)((256 * idx) + j), 0x0F);
                                }

                                // A missed reply is resent every 50 ms. After more than 10
                                // resends, a message is shown and the load returns false.
                                conn_cnt = 0;
                                while (true)
                                {
                                    if (!wait_for_ready(false))
                                    {
                                        Thread.Sleep(50);
                                        Send_Data(0xff, 0x03, (UInt16)((256 * idx) + j), 0x0F);
                                        conn_cnt++;
                                        if (conn_cnt > 10)
                                        {
                                            MessageBox.Show("Load Parameter Fail at case 1!!");
                                            return retv;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                if (prcnt_pbr != null)
                                {
                                    prcnt_pbr.PerformStep();
                                }
                            }
                            // Moves to the next group; PrElmIdx restarts at 0 for that group's
                            // first reply.
                            PrGpIdx++;
                            PrElmIdx = 0;
                            if (gpcnt_pbr != null)
                            {
                                gpcnt_pbr.PerformStep();
                            }
                        }
                        if (reload == true)
                        {
                            Global.VFD_PR_Reload_flag = false;
                        }

                        // Case 2 is skipped when the option strings were loaded before
                        // (DataTbItem_compelete is 1) and the factory and advance bits are
                        // unchanged since then, so Data_table is reused.
                        if ((DataTbItem_compelete == 0) || (FactoryAndAdvance_pr_old != FactoryAndAdvance_pr_now))
                        { }
                        else
                        {
                            retv = true;
                            break;
                        }
                        goto case 2;

                    case 2:
                        // Case 2 reads option strings for every writable parameter whose attribute
                        // has bit 13 (0x2000) set. A few fixed positions that differ by model ID
                        // are left out.
                        loadpr_step = 5;//extra setting element, contains "string"
                        if (reload == true)
                        {
                            Global.VFD_PR_Reload_flag = true;
                        }

                        int total_element_num = 0;
                        if (prcnt_pbr != null)
                        {
                            prcnt_pbr.Value = 1;
                            prcnt_pbr.Minimum = 1;
                            for (idx = 0; idx < Global.Prgpnum; idx++)
                            {
                                total_element_num = total_element_num + group_number[idx];
                            }
                            prcnt_pbr.Maximum = total_element_num;
                            prcnt_pbr.Step = 1;
                        }
                        for (idx = 0; idx < Global.Prgpnum; idx++)
                        {
                            for (int j = 0; j < (group_number[idx]); j++)
                            {
                                if (((prtb[idx, j].Attribute & 0x2000) != 0) && ((prtb[idx, j].Attribute & 0x8) == 0))
                                {
                                    if (((Global.VFD_Model_ID != 0) && idx == 0 && (j == 0 || j == 2)) ||
                                            (Global.VFD_Model_ID == 0 && ((idx == 0 && j == 98) || (idx == 9 && (j == 8 || j == 42)))))
                                    {}
                                    else
                                    {
                                        // Attribute bit 7 (0x80) marks a signed range, clamped to
                                        // -127 and 127; otherwise the range runs from 0 to max,
                                        // clamped at 255. DataMin's 16 bits are read as signed, so
                                        // 0xFFFD becomes -3, and a range of -3 to 3 gets 7 slots.
                                        if ((prtb[idx, j].Attribute & 0x80) == 0x80)
                                        {
                                            DataTbItemMax = (ushort)prtb[idx, j].DataMax;
                                            DataTbItemMin = (short)prtb[idx, j].DataMin;
                                            if (DataTbItemMax > 127)
                                            {
                                                DataTbItemMax = 127;
                                            }
                                            if (DataTbItemMin < -127)
                                            {
                                                DataTbItemMin = -127;
                                            }
                                            // The row index is 100 * group + element, so group 3,
                                            // element 5 uses row 305. The 1600 rows cover groups 0
                                            // to 15 with elements below 100.
                                            DataTbIdx = (ushort)(100 * idx + j);
                                            Data_table[DataTbIdx] = new String[DataTbItemMax - DataTbItemMin + 1];
                                        }
                                        else
                                        {
                                            DataTbItemMax = (ushort)prtb[idx, j].DataMax;
                                            DataTbItemMin = 0;
                                            if (DataTbItemMax > 255)
                                            {
                                                DataTbItemMax = 255;
                                            }
                                            DataTbIdx = (ushort)(100 * idx + j);
                                            Data_table[DataTbIdx] = new String[DataTbItemMax + 1];
                                        }

                                        // Each option is read as 8 registers at 0x5000 + group *
                                        // 256 + element, with the option number in the high byte
                                        // of the count field and 8 in the low byte. Group 1,
                                        // element 2, option 4 sends 0x5102 and 0x0408; option -1
                                        // gives -248, which as a UInt16 is 0xFF08.
                                        for (int d_idx = DataTbItemMin; d_idx <= DataTbItemMax; d_idx++)
                                        {
                                            // DataTbItemNo is set before the request because
                                            // DecodeModbus uses it as the prefix of the stored
                                            // string.
                                            DataTbItemNo = (short)d_idx;
                                            Send_Data(0xff, 0x03, (UInt16)((256 * idx) + 0x5000 + j), (UInt16)((256 * d_idx) + 0x08));

                                            conn_cnt = 0;
                                            while (true)
                                            {
                                                if (!wait_for_ready(false))
                                                {
                                                    Thread.Sleep(50);
                                                    Send_Data(0xff, 0x03, (UInt16)((256 * idx) + 0x5000 + j), (UInt16)((256 * d_idx) + 0x08));
                                                    conn_cnt++;
                                                    if (conn_cnt > 10)
                                                    {
                                                        MessageBox.Show("Load Parameter Fail at case 2!!");
                                                        return retv;
                                                    }
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                        // DataTbItem restarts at 0 so the next parameter's strings
                                        // fill its row from the first slot.
                                        DataTbItem = 0;
                                    }
                                }
                                if (prcnt_pbr != null)
                                {
                                    prcnt_pbr.PerformStep();
                                }
                            }
                            if (gpcnt_pbr != null)
                            {
                                gpcnt_pbr.PerformStep();
                            }
                        }
                        if (reload == true)
                        {
                            Global.VFD_PR_Reload_flag = false;
                        }
                        // The bits used for this load become the reference for the skip test in
                        // case 1. The strings count as complete only when parameters are not
                        // locked, so a locked drive has them read again on the next load.
                        FactoryAndAdvance_pr_old = FactoryAndAdvance_pr_now;
                        if (lock_parameter == 0)
                        {
                            DataTbItem_compelete = 1;
                        }
                        retv = true;
                        break;
                }
                // Cleared so later replies go back to the normal decoding branch.
                start_loadpr = false;
            }
            return retv;
        }

        public Boolean VFD_Load_Parameter_Connect(ProgressBar gpcnt_pbr, ProgressBar prcnt_pbr, int fun_idx, bool reload)
        {
            // Shorter load used on connection: the same handshake and header reads as case 0 of
            // VFD_Load_Parameter, then only the parameters in a per-model list, with no option
            // strings. Any fun_idx other than 0 does nothing after the handshake and returns
            // false.
            Boolean retv = false;
            int conn_cnt = 0;

            if (start_loadpr == true)
            {
                start_loadpr = false;
            }
            //To ensure that VFD works correctly.
            while (true)
            {
                Send_Data(0xff, 0x08, 0x1234, 0x1234);////0xff = devNum
                if (!wait_for_ready(false))
                {
                    Thread.Sleep(100);
                    conn_cnt++;
                    if (conn_cnt > 10)
                    {
                        MessageBox.Show("Load Parameter Fail at the begining!!");
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            if (start_loadpr == true)
            {
                if (fun_idx == 0)
                {
                int idx = 0;
                loadpr_step = 1;//case 0
                Send_Data(0xff, 0x03, 0x2101, 1);//0xff = devNum
                if (!wait_for_ready(true))
                {
                    return retv;
                }
                loadpr_step = 2;
                Send_Data(0xff, 0x03, 0x2001, 1);//0xff = devNum
                if (!wait_for_ready(true))
                {
                    return retv;
                }
                loadpr_step = 1;
                Send_Data(0xff, 0x03, 0x2101, 1);//0xff = devNum
                if (!wait_for_ready(true))
                {
                    return retv;
                }

                loadpr_step = 3;

                for (; idx < Global.Prgpnum; idx++)
                {
                    Send_Data(0xff, 0x03, (UInt16)(0x3100 + idx), 0xa);
                    if (!wait_for_ready(true))
                    {
                        return retv;
                    }

                    Send_Data(0xff, 0x03, (UInt16)(((Global.Prgpnum + 1) << 8) + idx), 0x1);
                    if (!wait_for_ready(true))
                    {
                        return retv;
                    }
                }

                loadpr_step = 4;//0x04

                // Model IDs 0 and 2 share one list, and every other model uses the other. Each
                // entry is a group and element pair.
                if (Global.VFD_Model_ID == 0 || Global.VFD_Model_ID == 2)
                {
                    for (idx = 0; idx < Global.GS2_GS4_Connect_Pr.GetLength(0); idx++)
                    {
                        // PrGpIdx and PrElmIdx are set from the list before each request, so the
                        // step-4 reply lands in that prtb slot. The increment DecodeModbus makes
                        // afterwards is overwritten by the next entry.
                        PrGpIdx = Global.GS2_GS4_Connect_Pr[idx, 0];
                        PrElmIdx = Global.GS2_GS4_Connect_Pr[idx, 1];

                        if (reload == true)
                        {
                            // Read value and maximum only
                            if (prtb[PrGpIdx, PrElmIdx].ReadOnly == false)
                            {
                                Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                            }
                        }
                        else
                        {
                            Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                        }

                        conn_cnt = 0;
                        while (true)
                        {
                            if (!wait_for_ready(false))
                            {
                                Thread.Sleep(50);
                                Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                                conn_cnt++;
                                if (conn_cnt > 10)
                                {
                                    MessageBox.Show("Load Parameter Fail at case 1!!");
                                    return retv;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (idx = 0; idx < Global.GS_M300_Connect_Pr.GetLength(0); idx++)
                    {
                        PrGpIdx = Global.GS_M300_Connect_Pr[idx, 0];
                        PrElmIdx = Global.GS_M300_Connect_Pr[idx, 1];

                        if (reload == true)
                        {
                            // Read value and maximum only
                            if (prtb[PrGpIdx, PrElmIdx].ReadOnly == false)
                            {
                                Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                            }
                        }
                        else
                        {
                            Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                        }

                        conn_cnt = 0;
                        while (true)
                        {
                            if (!wait_for_ready(false))
                            {
                                Thread.Sleep(50);
                                Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                                conn_cnt++;
                                if (conn_cnt > 10)
                                {
                                    MessageBox.Show("Load Parameter Fail at case 1!!");
                                    return retv;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                retv = true;
                }
                start_loadpr = false;
            }
            return retv;
        }

        public Boolean VFD_Load_Parameter_Wizard(ProgressBar gpcnt_pbr, ProgressBar prcnt_pbr, int fun_idx, int page)
        {
            // Loads the parameters of one wizard page: case 0 reads each listed parameter, and
            // case 1 reads its option strings. Case 1 runs only while the full string load has not
            // completed and this page's bit in DataTbItem_compelete_wizard is clear.
            Boolean retv = false;
            int conn_cnt = 0;

            if (start_loadpr == true)
            {
                start_loadpr = false;
            }
            //To ensure that VFD works correctly.
            while (true)
            {
                Send_Data(0xff, 0x08, 0x1234, 0x1234);////0xff = devNum
                if (!wait_for_ready(false))
                {
                    Thread.Sleep(100);
                    conn_cnt++;
                    if (conn_cnt > 10)
                    {
                        MessageBox.Show("Load Parameter Fail at the begining!!");
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            if (start_loadpr == true)
            {
                switch (fun_idx)
                {
                    case 0:

                        loadpr_step = 4;//pr step
                        // UpdatePrWizardInfo picks the list and its length for the page; for model
                        // IDs 0 and 2, every page uses the same list.
                        UpdatePrWizardInfo(page);
                        if (prcnt_pbr != null)
                        {
                            prcnt_pbr.Value = 1;
                            prcnt_pbr.Minimum = 1;
                            // The page bit is 2 to the power of page, so page 3 tests the value 8.
                            // The bar gets twice the entry count when both cases will run.
                            if((DataTbItem_compelete == 0) && ((DataTbItem_compelete_wizard & (Byte)Math.Pow(2, page)) == 0))
                            {
                                prcnt_pbr.Maximum = index_tmpmax * 2;
                            }
                            else
                            {
                                prcnt_pbr.Maximum = index_tmpmax;
                            }
                            
                            prcnt_pbr.Step = 1;
                        }

                        for (int idx = 0; idx < index_tmpmax; idx++)
                        {
                            {
                                PrGpIdx = GS_Wizard_Pr_tmp[idx, 0];
                                PrElmIdx = GS_Wizard_Pr_tmp[idx, 1];

                                Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);

                                conn_cnt = 0;
                                while (true)
                                {
                                    if (!wait_for_ready(false))
                                    {
                                        Thread.Sleep(50);
                                        Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + PrElmIdx), 0x0F);
                                        conn_cnt++;
                                        if (conn_cnt > 10)
                                        {
                                            MessageBox.Show("Load Parameter Fail at case 1!!");
                                            return retv;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                if (prcnt_pbr != null)
                                {
                                    prcnt_pbr.PerformStep();
                                }
                            }
                        }
                        if ((DataTbItem_compelete == 0) && ((DataTbItem_compelete_wizard & (Byte)Math.Pow(2, page)) == 0))
                        {
                            goto case 1;
                        }
                        else
                        {
                            retv = true;
                            break;
                        }

                    case 1:
                        loadpr_step = 5;//extra setting element, contains "string"

                        for (int idx = 0; idx < index_tmpmax; idx++)
                        {
                            {
                                PrGpIdx = GS_Wizard_Pr_tmp[idx, 0];
                                PrElmIdx = GS_Wizard_Pr_tmp[idx, 1];

                                // Same option-string filter and exclusions as case 2 of
                                // VFD_Load_Parameter, applied to the page's list.
                                if (((prtb[PrGpIdx, PrElmIdx].Attribute & 0x2000) != 0) && ((prtb[PrGpIdx, PrElmIdx].Attribute & 0x8) == 0))
                                {
                                    if (((Global.VFD_Model_ID != 0) && (PrGpIdx == 0) && ((PrElmIdx == 0) || (PrElmIdx == 2))) ||
                                        ((Global.VFD_Model_ID == 0) && ((PrGpIdx == 0 && PrElmIdx == 98) || (PrGpIdx == 9 && (PrElmIdx == 8 || PrElmIdx == 42)))))
                                    {
                                    }
                                    else
                                    {
                                        if ((prtb[PrGpIdx, PrElmIdx].Attribute & 0x80) == 0x80)
                                        {
                                            DataTbItemMax = (ushort)prtb[PrGpIdx, PrElmIdx].DataMax;
                                            DataTbItemMin = (short)prtb[PrGpIdx, PrElmIdx].DataMin;
                                            if (DataTbItemMax > 127)
                                            {
                                                DataTbItemMax = 127;
                                            }
                                            if (DataTbItemMin < -127)
                                            {
                                                DataTbItemMin = -127;
                                            }
                                            DataTbIdx = (ushort)(100 * PrGpIdx + PrElmIdx);
                                            Data_table[DataTbIdx] = new String[DataTbItemMax - DataTbItemMin + 1];
                                        }
                                        else
                                        {
                                            DataTbItemMax = (ushort)prtb[PrGpIdx, PrElmIdx].DataMax;
                                            DataTbItemMin = 0;
                                            if (DataTbItemMax > 255)
                                            {
                                                DataTbItemMax = 255;
                                            }
                                            DataTbIdx = (ushort)(100 * PrGpIdx + PrElmIdx);
                                            Data_table[DataTbIdx] = new String[DataTbItemMax + 1];
                                        }

                                        for (int d_idx = DataTbItemMin; d_idx <= DataTbItemMax; d_idx++)
                                        {
                                            DataTbItemNo = (short)d_idx;
                                            Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + 0x5000 + PrElmIdx), (UInt16)((256 * d_idx) + 0x08));

                                            conn_cnt = 0;
                                            while (true)
                                            {
                                                if (!wait_for_ready(false))
                                                {
                                                    Thread.Sleep(50);
                                                    Send_Data(0xff, 0x03, (UInt16)((256 * (int)(PrGpIdx)) + 0x5000 + PrElmIdx), (UInt16)((256 * d_idx) + 0x08));
                                                    conn_cnt++;
                                                    if (conn_cnt > 10)
                                                    {
                                                        MessageBox.Show("Load Parameter Fail at case 2!!");

                                                        return retv;
                                                    }
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                        DataTbItem = 0;
                                    }
                                }

                                if (prcnt_pbr != null)
                                {
                                    prcnt_pbr.PerformStep();
                                }
                            }
                        }
                        // This page's bit is set after its strings are read, so opening the page
                        // again skips case 1. Pages 0 to 6 fit in the byte.
                        DataTbItem_compelete_wizard = (Byte)(DataTbItem_compelete_wizard | (Byte)Math.Pow(2, page));
                        retv = true;
                        break;
                }
                

                start_loadpr = false;
            }
            return retv;
        }

        private void form1_help_Click(object sender, EventArgs e)
        {
            Global.fun.Open_Help_File(this, 0);
        }
        public void Form1_Button_Init()
        {

            // Called once a connection is set up. It shows the status text and switches the
            // buttons to the connected set. Model ID 255 gets a reduced set without the scope, IP
            // configuration and comm-card buttons.
            connect_status_tb.Text = Global.Connect_Status;
            led1.Value = true;

            if (Global.VFD_Model_ID != 255)
            {
                pRManagerToolStripMenuItem.Enabled = true;
                keyPadToolStripMenuItem.Enabled = true;
                scopeToolStripMenuItem.Enabled = true;
                connectToolStripMenuItem.Text = "Disconnect";
                connect_btn.Text = "Disconnect";
                connect_btn.Image = Properties.Resources.On_Line;
                KeyPad_btn.Enabled = true;
                scope_btn.Enabled = true;
                IPConfig_bt.Enabled = true;
                toolsToolStripMenuItem.Enabled = false;
                VFD_up_bt.Enabled = false;
            }
            else
            {
                //Only disconnect VFD
                pRManagerToolStripMenuItem.Enabled = true;
                keyPadToolStripMenuItem.Enabled = true;
                connectToolStripMenuItem.Text = "Disconnect";
                connect_btn.Text = "Disconnect";
                connect_btn.Image = Properties.Resources.On_Line;
                KeyPad_btn.Enabled = true;
                scope_btn.Enabled = false;
                IPConfig_bt.Enabled = false;
                toolsToolStripMenuItem.Enabled = false;
                VFD_up_bt.Enabled = false;
                ncup1_bt.Enabled = false;
            }
                
            // transfer and communication_flag are both set before the thread starts because
            // DoTransfer loops only while both are true.
            transfer = true;
            // Raise this flag again after initializations are completed upon connection.
            // Note that this flag is used in Send_Data().
            Global.communication_flag = true;

            transfer_thread = new Thread(this.DoTransfer);
            transfer_thread.IsBackground = true;
            transfer_thread_status = 1;
            transfer_thread.Start();
            // Exception_flag is cleared so the next failure is reported again, and the error count
            // restarts before the watchdog starts.
            Global.Exception_flag = false;
            Global.DoReceive_error_count = 0;
            // Start counting receive failure times.
            // If it reaches configured limit, program will disable Tx and Rx.
            DoRecvWatchDogTimer.Start();
        }



        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About about_frm = new About();
            about_frm.ShowDialog();
        }

        private void ncup1_bt_Click(object sender, EventArgs e)
        {
            // The card's web page, at the card address that the connection dialog keeps.
            Properties.Settings sets = Properties.Settings.Default;
            // Process.Start hands the built address to the shell, which opens it in the default
            // browser.
            Process.Start("http://" + string.Join(".", sets.EIPIP_text1, sets.EIPIP_text2, sets.EIPIP_text3, sets.EIPIP_text4) + "/");
        }

        private void gS4LegacyCommCardFWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The firmware dialogs receive this form and open modally.
            Network_Card_Upgrade NetCardUpgrade_frm = new Network_Card_Upgrade(this);
            NetCardUpgrade_frm.ShowDialog();
        }

        private void gS4KeypadFWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeyPad_Upgrade KeypadUpgrade_frm = new KeyPad_Upgrade(this);
            KeypadUpgrade_frm.ShowDialog();
        }

        private void variable_monitor_Click(object sender, EventArgs e)
        {
            //Show variablemonitor_frm
            if (Global.variablemonitor_frm.Visible == false)
            {
                // timer1 is started before the window is shown, so updates begin when it appears.
                // Restoring or focusing an open window leaves its timer as it is.
                Global.variablemonitor_frm.timer1.Start();
                Global.variablemonitor_frm.Show();
            }
            //even if MINIMIZED, resume
            else if (Global.variablemonitor_frm.WindowState == FormWindowState.Minimized)
            {
                Global.variablemonitor_frm.WindowState = FormWindowState.Normal;
            }
            else
            {
                Global.variablemonitor_frm.Focus();
            }
        }

        /// <summary>
        /// Array.Clear resets every record to default values and the count to 0. Both codes return
        /// to 0, so the first nonzero fault after connecting is logged.
        /// </summary>
        public void ErrorRecordInit()
        {
            //array clear.
            Array.Clear(Global.ErrorRecord_tb, 0, Global.ErrorRecord_tb.Length);
            Global.ErrorRecord_IndexCnt = 0;

            Error_code_old = 0;
            Error_code_now = 0;
        }

        public void PrManagerInit()
        {
            // Empties the parameter grid and the list. Every child of the tree's root is removed
            // by always removing index 0, as many times as the count found at the start. The
            // selection is cleared first.
            Global.pr_manager_frm.PrdataGridView.Rows.Clear();
            Global.pr_manager_frm.listBox1.Items.Clear();
            //clear treeview.
            if (Global.pr_manager_frm.pr_treeView.Nodes[0].Nodes.Count > 0)
            {
                Global.pr_manager_frm.pr_treeView.SelectedNode = null;
                for (int i = 0, cnt = Global.pr_manager_frm.pr_treeView.Nodes[0].Nodes.Count; i < cnt; ++i)
                {
                    Global.pr_manager_frm.pr_treeView.Nodes[0].Nodes.RemoveAt(0);
                }
            }
            // PrRd_Step goes back to 0 so a stale grid read cannot capture the next read reply.
            PrRd_Step = 0;
        }

        public void Frm1_and_PrManage_BtnEnable(Boolean Btnstate)
        {
            // Enables or disables the same ten controls together, on this form and on the
            // parameter form.
            if (Btnstate == true)
            {
                IPConfig_bt.Enabled = true;
                variable_monitor.Enabled = true;
                Global.pr_manager_frm.pr_save_btn.Enabled = true;
                Global.pr_manager_frm.file_new_btn.Enabled = true;
                Global.pr_manager_frm.Change_Rating_btn.Enabled = true;
                Global.pr_manager_frm.file_open_btn.Enabled = true;
                Global.pr_manager_frm.vfd_rd_btn.Enabled = true;
                Global.pr_manager_frm.vfd_wr_all_btn.Enabled = true;
                Global.pr_manager_frm.compare_vfd_btn.Enabled = true;
                Global.pr_manager_frm.pr_wizard_btn.Enabled = true;
            }
            else
            {
                IPConfig_bt.Enabled = false;
                variable_monitor.Enabled = false;
                Global.pr_manager_frm.pr_save_btn.Enabled = false;
                Global.pr_manager_frm.file_new_btn.Enabled = false;
                Global.pr_manager_frm.Change_Rating_btn.Enabled = false;
                Global.pr_manager_frm.file_open_btn.Enabled = false;
                Global.pr_manager_frm.vfd_rd_btn.Enabled = false;
                Global.pr_manager_frm.vfd_wr_all_btn.Enabled = false;
                Global.pr_manager_frm.compare_vfd_btn.Enabled = false;
                Global.pr_manager_frm.pr_wizard_btn.Enabled = false;
            }
        }

        public void UpdatePrWizardInfo(int page)
        {
        	// Sets GS_Wizard_Pr_tmp and index_tmpmax for a page. GS_Wizard_Pr_tmp refers to the
        	// Global array itself, not a copy. Pages outside 0 to 6 leave the previous selection
        	// in place.
        	switch(page)
        	{
        		case 0:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page1.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page1;
					}
				}
        			break;
        		case 1:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page2.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page2;
					}
				}
        			break;
        		case 2:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page3.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page3;
					}
				}
        			break;
        		case 3:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page4.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page4;
					}
				}
        			break;
        		case 4:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page5.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page5;
					}
				}
        			break;
        		case 5:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page6.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page6;
					}
				}
        			break;
        		case 6:
				{
					if((Global.VFD_Model_ID == 0) || (Global.VFD_Model_ID == 2))
					{
						index_tmpmax = Global.GS2_GS4_Connect_Pr.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS2_GS4_Connect_Pr;
					}
					else
					{
						index_tmpmax = Global.GS_M300_Wizard_Pr_Page7.GetLength(0);
						GS_Wizard_Pr_tmp = Global.GS_M300_Wizard_Pr_Page7;
					}
				}
        			break;
        		default:
        			break;
        	}
        }


        private void Form_Resize(object sender, EventArgs e)
        {
        //show the scale size of form1.
            float widthRatio;
            float heightRatio;

            // The ratios compare the current size with the size taken in the constructor, so
            // widening from 930 to 1395 pixels gives 1.5. SetControls receives both ratios.
            widthRatio = this.Width / Form_width;
            heightRatio = this.Height / Form_height;

          
            Global.fun.SetControls(widthRatio, heightRatio, this);
        }

        private void ethercat_bt_Click(object sender, EventArgs e)
        {
            // The relative path is resolved against the current working directory, which may
            // differ from the program's own folder.
            Process.Start(Path.Combine(".", "ECAT Tool Files", "ECAT Firmware Updater.exe"));
        }

        /// <summary>
        /// Used with BeginInvoke so SetForm1Btn runs on the UI thread.
        /// </summary>
        private delegate void SetForm1BtnCallback();
        private delegate void SetLEDCallback(bool onoff);
    }
}
