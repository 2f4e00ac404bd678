using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;
using VFD_Soft.Connector;
using Xunit;
using static Ui;

/// <summary>
/// The serial connection: Form1's Connect through the Com_Port dialog (COM Test, CONNECT) against the
/// drive stand-in on /dev/ttyUSB80, what rests on it (polling, watchdog, keypad, disconnect, exit),
/// and the rules of the line with the test playing the drive on /dev/ttyUSB81.
/// </summary>
public class SerialConnectTests
{
    /// <summary>In Com_Port: Serial, the given port, 9600 8N1 RTU.</summary>
    public static void SerialLine(Com_Port dialog, string port)
    {
        dialog.protocol_cbo.SelectedItem = "Serial";
        dialog.cboPorts.SelectedItem = port;
        dialog.cboBaudRate.SelectedItem = "9600";
        dialog.cboDataBits.SelectedItem = "8";
        dialog.cboParity.SelectedItem = "NONE";
        dialog.cboStopBits.SelectedItem = "1 Stop bits";
        dialog.ASCII_RTU_cbo.SelectedItem = "RTU";
    }

    /// <summary>
    /// Connect (button or menu) → in Com_Port: Serial, the stand-in's port, 9600 8N1 RTU, COM Test,
    /// then CONNECT. Returns what COM Test showed.
    /// </summary>
    static string Connect(Form1 form, Dialogs boxes, string port, bool menu = false)
    {
        string comTest = null;
        boxes.OnComPort = dialog =>
        {
            SerialLine(dialog, port);
            Find<Button>(dialog, "btnComTest").PerformClick();
            comTest = Find<Label>(dialog, "fault_lbl").Text;
            Find<Button>(dialog, "btnComplete").PerformClick();
        };
        if (menu) form.connectToolStripMenuItem.PerformClick();
        else form.connect_btn.PerformClick();
        return comTest;
    }

    static void WithConnection(Action<Form1, Dialogs, SerialDrive> test)
    {
        using (var drive = new SerialDrive(80))
        using (var boxes = new Dialogs())
        {
            Form1 form = new Form1();
            try
            {
                form.Show();
                Pump(300);
                Assert.Equal("OK", Connect(form, boxes, drive.Port));
                Assert.True(Global.communication_flag);
                test(form, boxes, drive);
            }
            finally
            {
                if (Global.communication_flag) form.SetForm1Btn();
                Global.keypad_frm?.Close();
                Global.ComPort.Close();
                Global.comport_exist = false;
                form.Dispose();
            }
        }
    }

    [Fact]
    public void ConnectPollsDisconnectsAndConnectsAgain()
    {
        WithConnection((form, boxes, drive) =>
        {
            // COM Test read the board code 0x01: GS4. The connect ends with the main window online.
            Assert.Equal(0, Global.VFD_Model_ID);
            Assert.True(form.led1.Value);
            Assert.Equal("Serial", form.connect_status_tb.Text);
            Assert.Equal("Disconnect", form.connect_btn.Text);
            Assert.True(form.KeyPad_btn.Enabled);
            Assert.Equal(100, form.prtb[9, 39].DataContent);

            // Polling follows the drive; the watchdog stays quiet while it answers.
            drive.Command("fault 3");
            Assert.True(PumpUntil(() => (Global.monitor_address.A_2118 & 0xFF) == 3));
            drive.Command("reset");
            Pump(6000);
            Assert.True(Global.communication_flag);
            Assert.Empty(boxes.Texts);

            // Disconnect by the button takes the drive out of high-speed mode.
            form.connect_btn.PerformClick();
            Assert.True(PumpUntil(() => !Global.communication_flag && drive.State().Contains("highspeed=False")));
            Assert.False(form.led1.Value);
            Assert.Equal("Connect", form.connect_btn.Text);

            // Connect again by the menu, then disconnect by the menu.
            Assert.Equal("OK", Connect(form, boxes, drive.Port, menu: true));
            Assert.True(Global.communication_flag);
            Assert.Contains("highspeed=True", drive.State());
            form.connectToolStripMenuItem.PerformClick();
            Assert.True(PumpUntil(() => !Global.communication_flag));
            Assert.False(Global.ComPort.IsOpen);
            Assert.Empty(boxes.Texts);
        });
    }

    [Fact]
    public void WatchdogDisconnectsWhenTheDriveFallsSilent()
    {
        WithConnection((form, boxes, drive) =>
        {
            drive.Command("silent");
            Assert.True(PumpUntil(() => !Global.communication_flag, 10000));
            Assert.False(form.led1.Value);
            Assert.Contains("VFD communication fail(Timer). Please check VFD communication", boxes.Texts);
        });
    }

    [Fact]
    public void KeypadFollowsTheDriveAndItsKeysReachIt()
    {
        WithConnection((form, boxes, drive) =>
        {
            form.KeyPad_btn.PerformClick();
            KeyPad keypad = Global.keypad_frm;
            // A window manager activates the window, which starts the keypad's refresh.
            typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(keypad, new object[] { EventArgs.Empty });
            TextBox display = Find<TextBox>(keypad, "kp_value_tb1");
            var leds = new[] { "run_led", "stp_rst_led", "fwd_rev_led" }.Select(n => Find<NationalInstruments.UI.WindowsForms.Led>(keypad, n)).ToArray();
            Assert.True(PumpUntil(() => display.Text == "0.00"));
            Assert.True(leds[1].Value && !leds[0].Value);

            // A typed frequency, then RUN: the drive runs up to it and the display follows.
            display.Text = "12.5";
            Press(keypad, display, Keys.Return);
            Find<Button>(keypad, "kp_run_btn").PerformClick();
            Assert.True(PumpUntil(() => drive.State().StartsWith("run=True jog=False rev=False F=12.50Hz")));
            Assert.True(PumpUntil(() => display.Text == "12.50" && leds[0].Value && !leds[1].Value));
            // A negative frequency is not sent, and the display goes on.
            display.Text = "-5";
            Press(keypad, display, Keys.Return);
            Assert.True(PumpUntil(() => display.Text == "12.50"));
            Assert.Contains("F=12.50Hz", drive.State());

            // REV, then, once the drive runs in reverse (direction state 3), FWD; STOP; JOG.
            Find<Button>(keypad, "kp_fwd_rev_btn").PerformClick();
            Assert.True(PumpUntil(() => drive.State().Contains("rev=True")));
            Assert.True(PumpUntil(() => (Global.VFD_status & 0x18) == 0x18));
            Find<Button>(keypad, "kp_fwd_rev_btn").PerformClick();
            Assert.True(PumpUntil(() => drive.State().Contains("rev=False")));
            Find<Button>(keypad, "kp_stp_rst_btn").PerformClick();
            Assert.True(PumpUntil(() => drive.State().StartsWith("run=False")));
            Find<Button>(keypad, "kp_1_btn").PerformClick();
            Assert.True(PumpUntil(() => drive.State().StartsWith("run=True jog=True")));

            // A fault shows its code in place of the value.
            drive.Command("fault 9");
            Assert.True(PumpUntil(() => display.Text == " oL1"));
            // STOP/RESET on the stopped drive resets the fault, and the value shows again.
            Assert.True(PumpUntil(() => (Global.VFD_status & 3) == 0));
            Find<Button>(keypad, "kp_stp_rst_btn").PerformClick();
            Assert.True(PumpUntil(() => drive.State().Contains("fault=0 ")));
            Assert.True(PumpUntil(() => display.Text == "12.50"));
            // A warning shows its code the same way.
            drive.Command("warning 2");
            Assert.True(PumpUntil(() => display.Text == "PAdF"));
            drive.Command("warning 0");
            Assert.True(PumpUntil(() => display.Text == "12.50"));

            // The arrow keys in the box step through the four values, round to the reference
            // frequency, which follows the drive again.
            for (int i = 0; i < 4; i++)
            {
                Press(keypad, display, Keys.Down);
                Pump(200);
            }
            Assert.Equal("12.50", display.Text);
            Assert.Equal(System.Drawing.Color.Red, Find<Label>(keypad, "kp_F_lbl").ForeColor);

            // A parameter write the drive refuses (read-only P9.39) answers with an exception.
            Global.VFD_write_error = false;
            Global.keypad_Parameter_Address = 0x0927;
            Global.keypad_Parameter_Value = 200;
            Global.keypad_Parameter_WR_flag = true;
            Assert.True(PumpUntil(() => Global.VFD_write_error));
            Global.VFD_write_error = false;
            Assert.Empty(boxes.Texts);
        });
    }

    /// <summary>
    /// The keypad's parameter menu, on the table that Parameters → Read from VFD loaded. The window's
    /// MENU key is disabled, so the test calls its handler; the other keys are pressed in the box.
    /// </summary>
    [Fact]
    public void KeypadMenuWritesAParameterAndStepsBack()
    {
        WithConnection((form, boxes, drive) =>
        {
            form.parameters_btn.PerformClick();
            Pump(200);
            Global.pr_manager_frm.vfd_rd_btn.PerformClick();
            form.KeyPad_btn.PerformClick();
            KeyPad keypad = Global.keypad_frm;
            typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(keypad, new object[] { EventArgs.Empty });
            TextBox[] rows = new[] { "kp_value_tb0", "kp_value_tb1", "kp_value_tb2" }.Select(n => Find<TextBox>(keypad, n)).ToArray();
            Action menu = () => typeof(KeyPad).GetMethod("kp_menu_btn_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(keypad, new object[] { null, EventArgs.Empty });
            Assert.True(PumpUntil(() => rows[1].Text == "0.00"));

            // Group 01 on the middle row, Enter: its parameters; Esc: the groups again; Esc: the
            // monitor display, whose box takes a frequency again.
            menu();
            Press(keypad, rows[1], Keys.Down);
            Press(keypad, rows[1], Keys.Return);
            Assert.StartsWith("00:Stop Method", rows[0].Text);
            Press(keypad, rows[1], Keys.Escape);
            Assert.Equal(new[] { "00:Motor", "01:Ramps", "02:Volts/Hertz" }, rows.Select(r => r.Text.Trim()));
            Press(keypad, rows[1], Keys.Escape);
            Assert.True(PumpUntil(() => rows[1].Text == "0.00"));
            Assert.False(rows[1].ReadOnly);

            // Group 01, parameter 01 (Accel Time 1, two decimals) on the middle row, Enter: its
            // value; 12.5 and Enter write 1250 to the drive, and not as the reference frequency.
            menu();
            Press(keypad, rows[1], Keys.Down);
            Press(keypad, rows[1], Keys.Return);
            Press(keypad, rows[1], Keys.Down);
            Press(keypad, rows[1], Keys.Return);
            Assert.Equal("10.00", rows[1].Text);
            rows[1].Text = "12.5";
            Press(keypad, rows[1], Keys.Return);
            Assert.True(PumpUntil(() => drive.Output.Contains("06 01 01 04 E2 -> ")));
            Assert.Equal(1250, form.prtb[1, 1].DataContent);
            Assert.Contains("F=0.00Hz", drive.State());
            // Esc: the parameter list, with the name on the middle row again.
            Press(keypad, rows[1], Keys.Escape);
            Assert.Equal(new[] { "00:Stop Method", "01:Accel Time 1", "02:Decel Time 1" }, rows.Select(r => r.Text.Trim()));
            Assert.Empty(boxes.Texts);
        });
    }

    /// <summary>A key pressed in a box of the keypad: the box's KeyDown and KeyPress, then the window's KeyUp (KeyPreview).</summary>
    static void Press(KeyPad keypad, TextBox box, Keys key)
    {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(Control).GetMethod("OnKeyDown", flags).Invoke(box, new object[] { new KeyEventArgs(key) });
        if (key == Keys.Return || key == Keys.Escape)
            typeof(Control).GetMethod("OnKeyPress", flags).Invoke(box, new object[] { new KeyPressEventArgs((char)key) });
        typeof(Control).GetMethod("OnKeyUp", flags).Invoke(keypad, new object[] { new KeyEventArgs(key) });
    }

    [Fact]
    public void ExitWhileConnectedClosesTheLine()
    {
        WithConnection((form, boxes, drive) =>
        {
            Find<Button>(form, "main_frm_exit_btn").PerformClick();
            Assert.Contains("Are you sure to exit the program", boxes.Texts);
            Assert.True(form.IsDisposed);
            Assert.False(Global.ComPort.IsOpen);
            Assert.False(form.receive_thread.IsAlive || form.transfer_thread.IsAlive);
        });
    }

    /// <summary>
    /// Load_Channel_Parameter against the test as the drive: the monitor rows end at FF 74 00 00 FF,
    /// the fault and warning tables at an exception reply; a reply whose CRC is wrong is dropped.
    /// </summary>
    [Fact]
    public void TablesEndAtTheirMarkersAndABadCrcIsDropped()
    {
        const string port = "/dev/ttyUSB81", peer = "/tmp/SerialConnectTests.81";
        var pty = new PtyPair(port, peer);
        Form1 form = null;
        var drive = new SerialPort(peer, 921600) { ReadTimeout = 100 };
        var requests = new List<string>();
        bool stop = false;
        try
        {
            drive.Open();
            var player = new Thread(() =>
            {
                var buffer = new List<byte>();
                while (!stop)
                {
                    try { buffer.Add((byte)drive.ReadByte()); } catch (TimeoutException) { continue; }
                    if (buffer.Count < 8) continue;
                    byte[] request = buffer.ToArray();
                    buffer.Clear();
                    requests.Add(BitConverter.ToString(request, 1, 3));
                    int k = request[1] == 0x74 ? request[5] : request[3];
                    Thread.Sleep(5);
                    if (request[1] == 0x74)
                        Reply(drive, k <= 2 ? Row(k) : new byte[] { 0xFF, 0x74, 0, 0, 0xFF }, true);
                    else if (request[2] == 0x32 && k == 0)
                    {
                        Reply(drive, Text("Wrong CRC"), false);
                        Thread.Sleep(100);
                        Reply(drive, Text("No fault"), true);
                    }
                    else
                        Reply(drive, k < (request[2] == 0x32 ? 3 : 1) ? Text("Fault " + k) : new byte[] { 0xFF, 0x83, 0x02 }, true);
                }
            }) { IsBackground = true };
            player.Start();

            form = new Form1();
            ConnSetting.ConnectType = ConnectType.Com;
            Global.VFD_Model_ID = 0;
            Global.MntrPrCnt = 0;
            Global.ComPort.PortName = port;
            Global.ComPort.Open();
            form.receiving = true;
            form.receive_thread = new Thread(form.DoReceive) { IsBackground = true };
            form.receive_thread.Start();

            form.Load_Channel_Parameter(new ProgressBar { Maximum = 400 });

            Assert.Equal(2, Global.MntrPrCnt);
            Assert.True(form.RowNumberExceed);
            Assert.Equal("Speed (Hz)", Global.sMntrPrAtr[1].ParameterDescription.Trim());
            Assert.Equal(3, form.FaulttbReadCount);
            Assert.Equal("No fault", Global.faultTb[0].FaultDescription.Trim());
            Assert.Equal("Fault 2", Global.faultTb[2].FaultDescription.Trim());
            Assert.Equal(1, form.WarningtbReadCount);
            Assert.Equal(3, form.Trasmit_Step);
            // Each table stops at its end marker: rows 1-3, faults 0-3, warnings 0-1.
            Assert.Equal(3 + 4 + 2, requests.Count);
        }
        finally
        {
            stop = true;
            if (form != null)
            {
                form.receiving = false;
                form.receive_thread?.Join(1000);
                form.Dispose();
            }
            Global.ComPort.Close();
            Global.MntrPrCnt = 0;
            drive.Close();
            pty.Dispose();
        }
    }

    static byte[] Row(int k)
    {
        var row = new List<byte> { 0xFF, 0x74, (byte)k, 0x01, (byte)(2 * k), 0x00 };
        row.AddRange(Encoding.ASCII.GetBytes((k == 1 ? "Current (A)" : "Speed (Hz)").PadRight(25)));
        row.Add(3);
        return row.ToArray();
    }

    static byte[] Text(string text) => new byte[] { 0xFF, 0x03, 20 }.Concat(Encoding.ASCII.GetBytes(text.PadRight(20))).ToArray();

    /// <summary>A reply as the drive sends it in high-speed mode: count byte, PDU, CRC (spoilt if asked).</summary>
    static void Reply(SerialPort drive, byte[] pdu, bool goodCrc)
    {
        byte[] crc = new byte[2];
        Global.fun.GetCRC(pdu.Concat(new byte[2]).ToArray(), ref crc);
        if (!goodCrc) crc[0] ^= 0xFF;
        byte[] frame = new[] { (byte)(pdu.Length + 2) }.Concat(pdu).Concat(crc).ToArray();
        drive.Write(frame, 0, frame.Length);
    }

    /// <summary>
    /// COM Test against a drive that answers the echo but not the board-version query after it: the
    /// port works, so COM Test shows OK.
    /// </summary>
    [Fact]
    public void ComTestIsOkWhenTheVersionQueryGetsNoReply()
    {
        AsDrive(request => request[1] == 0x08 ? request : null, (drive, requests) =>
        {
            using (var boxes = new Dialogs())
            {
                Form1 form = new Form1();
                Com_Port dialog = new Com_Port(form);
                try
                {
                    dialog.Show();
                    SerialLine(dialog, DrivePort);
                    dialog.VFD_ID.Text = "1";
                    Find<Button>(dialog, "btnComTest").PerformClick();
                    Assert.Equal("OK", Find<Label>(dialog, "fault_lbl").Text);
                    Assert.True(Global.comport_exist);
                    Assert.Equal(new[] { "01-08-12-34-12-34", "FF-03-21-10-00-02" }, requests);
                    Assert.Empty(boxes.Texts);
                }
                finally
                {
                    Global.comport_exist = false;
                    Global.Exception_flag = false;
                    dialog.Dispose();
                    form.Dispose();
                }
            }
        });
    }

    /// <summary>
    /// Exit after a model-255 connect that found the drive at 115200 (P9.01 = 1152): both restore
    /// writes reach the drive, the second at 115200.
    /// </summary>
    [Fact]
    public void ExitGivesTheDriveBackItsSpeedOf115200()
    {
        AsDrive(request => request, (drive, requests) =>
        {
            using (var boxes = new Dialogs())
            {
                Form1 form = new Form1();
                try
                {
                    form.Show();
                    Pump(300);
                    ConnSetting.ConnectType = ConnectType.Com;
                    Global.ComPort.PortName = DrivePort;
                    Global.VFD_Model_ID = 255;
                    Global.Original_Baudrate = 1152;
                    Global.Original_Protocol = 3;
                    Find<Button>(form, "main_frm_exit_btn").PerformClick();
                    Assert.True(form.IsDisposed);
                    Assert.Equal(115200, Global.ComPort.BaudRate);
                    Assert.True(PumpUntil(() => requests.Count == 2, 1000));
                    Assert.Equal(new[] { "FF-06-09-01-04-80", "FF-06-09-04-00-03" }, requests);
                }
                finally
                {
                    Global.VFD_Model_ID = 0;
                    Global.Original_Baudrate = 0;
                    Global.Original_Protocol = 0;
                    form.Dispose();
                }
            }
        });
    }

    /// <summary>
    /// The receive thread under a steady stream of replies delivered a byte at a time, as a fast line
    /// delivers them: more bytes arriving while it reads are no fault.
    /// </summary>
    [Fact]
    public void BytesArrivingWhileTheReceiveThreadReadsAreNoFault()
    {
        AsDrive(request => null, (drive, requests) =>
        {
            using (var boxes = new Dialogs())
            {
                Form1 form = new Form1();
                try
                {
                    StartReceiving(form);
                    byte[] echo = new byte[8];
                    Global.fun.BuildMessage(0xFF, 0x08, 0x1234, 0x5678, ref echo);
                    byte[] reply = new byte[] { 8 }.Concat(echo).ToArray();
                    // Now and then bytes land between the thread's sizing of its buffer and its read:
                    // up to 5 s of handshake replies, stopping at the first fault.
                    for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 5000 && !Global.Exception_flag; )
                        foreach (byte b in reply)
                            drive.Write(new[] { b }, 0, 1);
                    Pump(300);
                    Assert.False(Global.Exception_flag);
                    Assert.Empty(boxes.Texts);
                }
                finally
                {
                    form.receiving = false;
                    form.receive_thread.Join(1000);
                    Global.Exception_flag = false;
                    form.Dispose();
                }
            }
        });
    }

    /// <summary>
    /// The loopback check before a parameter load, against a drive that misses its first request:
    /// the check sends one request per try, so no reply is left over for the next request.
    /// </summary>
    [Fact]
    public void LoopbackCheckSendsOneRequestPerTry()
    {
        int echoes = 0;
        AsDrive(request => ++echoes == 1 ? null : new byte[] { 8 }.Concat(request).ToArray(), (drive, requests) =>
        {
            using (var boxes = new Dialogs())
            {
                Form1 form = new Form1();
                try
                {
                    StartReceiving(form);
                    form.VFD_Load_Parameter_Connect(new ProgressBar { Maximum = 400 }, null, 1, false);
                    Thread.Sleep(300);
                    Assert.Equal(new[] { "FF-08-12-34-12-34", "FF-08-12-34-12-34" }, requests);
                    Assert.Empty(boxes.Texts);
                }
                finally
                {
                    form.receiving = false;
                    form.receive_thread.Join(1000);
                    form.Dispose();
                }
            }
        });
    }

    const string DrivePort = "/dev/ttyUSB81";

    /// <summary>
    /// Runs test with the test as the drive on /dev/ttyUSB81: it keeps the first six bytes of each
    /// 8-byte request (as "FF-08-…") and writes back what answer gives (nothing for null).
    /// </summary>
    static void AsDrive(Func<byte[], byte[]> answer, Action<SerialPort, List<string>> test)
    {
        const string peer = "/tmp/SerialConnectTests.81";
        var requests = new List<string>();
        bool stop = false;
        using (new PtyPair(DrivePort, peer))
        using (var drive = new SerialPort(peer, 115200) { ReadTimeout = 100, WriteTimeout = 1000 })
        {
            drive.Open();
            var player = new Thread(() =>
            {
                var buffer = new List<byte>();
                while (!stop)
                {
                    try { buffer.Add((byte)drive.ReadByte()); } catch (TimeoutException) { continue; }
                    if (buffer.Count < 8) continue;
                    byte[] request = buffer.ToArray();
                    buffer.Clear();
                    lock (requests) requests.Add(BitConverter.ToString(request, 0, 6));
                    byte[] reply = answer(request);
                    if (reply != null) drive.Write(reply, 0, reply.Length);
                }
            }) { IsBackground = true };
            player.Start();
            try
            {
                test(drive, requests);
            }
            finally
            {
                stop = true;
                player.Join(1000);
                Global.ComPort.Close();
            }
        }
    }

    /// <summary>Opens the program's port on /dev/ttyUSB81 for a GS4 and starts the form's receive thread.</summary>
    static void StartReceiving(Form1 form)
    {
        ConnSetting.ConnectType = ConnectType.Com;
        Global.VFD_Model_ID = 0;
        Global.ComPort.PortName = DrivePort;
        Global.ComPort.Open();
        form.receiving = true;
        form.receive_thread = new Thread(form.DoReceive) { IsBackground = true };
        form.receive_thread.Start();
    }
}
