using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;
using VFD_Soft.Connector;
using VFD_Soft.MNTR;
using Xunit;
using static Ui;

/// <summary>
/// The Ethernet connection: Com_Port/Form1's own connect against the drive stand-in's Ethernet card
/// (stubs/DriveStandIn --tcp), which runs inside the network namespace tests/run.sh makes
/// (ETH_NS, with the drive at ETH_DRIVE_IP and the near veth end ETH_IF at ETH_PC_IP), and the Scope
/// recording the card's UDP stream; then
/// TCPConnector's framing and the routine task against a card played here on loopback.
/// </summary>
public class EthernetTests
{
    static readonly string DriveIp = Environment.GetEnvironmentVariable("ETH_DRIVE_IP");

    /// <summary>The drive stand-in with its Ethernet card in ETH_NS, stopped on Dispose.</summary>
    sealed class EthernetDrive : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();

        public EthernetDrive(string options = "")
        {
            string exe = Path.Combine(SerialDrive.Root, "stubs", "DriveStandIn", "bin", "Release", "DriveStandIn.exe");
            var info = new ProcessStartInfo("ip", "netns exec " + Environment.GetEnvironmentVariable("ETH_NS") + " mono " + exe + " --tcp " + DriveIp + " " + options)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Output.Contains("Modbus TCP"); i++)
                Thread.Sleep(100);
        }

        public string Output { get { lock (output) return output.ToString(); } }

        public void Command(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit(5000);
        }
    }

    /// <summary>
    /// Answers the program's modal dialogs while a test waits in a click: notes and closes every
    /// message box (on whatever thread it runs), and hands an open dialog of type T to its action once.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly List<Form> handled = new List<Form>();
        readonly Dictionary<Type, Action<Form>> actions = new Dictionary<Type, Action<Form>>();

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (handled.Contains(form) || !form.Visible) continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        handled.Add(form);
                        lock (Messages) Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        form.BeginInvoke((Action)form.Close);
                    }
                    else if (actions.ContainsKey(form.GetType()))
                    {
                        // After this tick: the action may wait in a dialog of its own.
                        handled.Add(form);
                        form.BeginInvoke(actions[form.GetType()], form);
                    }
                }
            };
            timer.Start();
        }

        public void On<T>(Action<T> action) where T : Form => actions[typeof(T)] = f => action((T)f);

        public bool Said(string text) { lock (Messages) return Messages.Contains(text); }

        public void Dispose() => timer.Dispose();
    }

    /// <summary>Connect, then in the dialog: Ethernet, the adapter ETH_IF, the drive's address, CONNECT.</summary>
    static void Connect(Form1 form, Dialogs dialogs)
    {
        dialogs.On<Com_Port>(port =>
        {
            port.protocol_cbo.SelectedItem = "Ethernet";
            port.Network_cbo.SelectedIndex = port.Network_cbo.Items.Cast<string>().ToList().FindIndex(n => n.StartsWith(Environment.GetEnvironmentVariable("ETH_IF") + ":"));
            string[] octets = DriveIp.Split('.');
            for (int i = 0; i < 4; i++)
                Find<TextBox>(port, "EIPIP_text" + (i + 1)).Text = octets[i];
            Find<Button>(port, "btnComplete").PerformClick();
        });
        form.connect_btn.PerformClick();
    }

    static void WithForm(Action<Form1, Dialogs> test)
    {
        var form = new Form1();
        var dialogs = new Dialogs();
        try
        {
            form.Show();
            Pump(200);
            test(form, dialogs);
        }
        finally
        {
            if (Global.communication_flag) form.SetForm1Btn();
            dialogs.Dispose();
            form.Dispose();
            ConnSetting.ConnectType = ConnectType.Com;
            Global.Exception_flag = false;
            // Network_Connect keeps the Ethernet choice in the settings; the next dialog opens as before.
            ((System.Configuration.ApplicationSettingsBase)typeof(Form1).Assembly.GetType("VFD_Soft.Properties.Settings")
                .GetProperty("Default").GetValue(null)).Reload();
        }
    }

    [Fact]
    public void EthernetConnectPollsReadsIPConfigAndDisconnects()
    {
        using (var drive = new EthernetDrive())
            WithForm((form, dialogs) =>
            {
                Connect(form, dialogs);
                Assert.Equal("Disconnect", form.connect_btn.Text);
                Assert.True(dialogs.Said("Connected in Read/Write mode."), string.Join(" | ", dialogs.Messages));
                Assert.Equal(17, Global.MntrPrCnt);                                        // 0x74 rows
                Assert.EndsWith("CE10", Global.faultTb[11].FaultDescription.Trim());              // fault table
                Assert.Equal(100, form.prtb[9, 39].DataContent);                              // fc 63 record

                // Polling over TCP decodes the status block; a keypad command reaches the drive;
                // the routine exchange finds the card in high-speed mode.
                Assert.True(PumpUntil(() => Global.monitor_address.A_211D == 0x0A00));
                lock (Global.btnRunLocker) Global.btnRun_flag = true;
                Assert.True(PumpUntil(() => drive.Output.Contains("FF 06 20 00 00 02 -> FF 06 20 00 00 02")));
                Assert.True(PumpUntil(() => form.mntr_origin_status == MNTR_Status.HighSpeed, 3000));

                dialogs.On<IPConfig>(ip =>
                {
                    lock (dialogs.Messages) dialogs.Messages.Add(Find<TextBox>(ip, "ip_tbx").Text + " " + Find<TextBox>(ip, "subnet_tbx").Text);
                    ip.Close();
                });
                form.IPConfig_bt.PerformClick();
                Assert.True(dialogs.Said(DriveIp + " 255.255.255.0"), string.Join(" | ", dialogs.Messages));
                Assert.True(form.transfer_thread.IsAlive);                                    // polling again

                form.connect_btn.PerformClick();
                Assert.True(PumpUntil(() => form.connect_btn.Text == "Connect"));
                Assert.Contains("FF 72 00 00 00 01 -> FF 72 00 00 00 01", drive.Output);      // leaves high speed
                Assert.False(ConnSetting.tcpClient.Connected);
            });
    }

    [Fact]
    public void ReadOnlyDriveConnectsAndLowSpeedEndsTheConnection()
    {
        using (var drive = new EthernetDrive("--board 20"))
            WithForm((form, dialogs) =>
            {
                Connect(form, dialogs);
                Assert.Equal("Disconnect", form.connect_btn.Text);
                Assert.True(dialogs.Said("Connection is READ-ONLY, for Write access, change P9.74 to 0 or 2."), string.Join(" | ", dialogs.Messages));

                drive.Command("lowspeed");                                                    // the card falls back
                Assert.True(PumpUntil(() => form.connect_btn.Text == "Connect", 5000));
                Assert.True(dialogs.Said("MNTR Low Speed, Stop Communication"), string.Join(" | ", dialogs.Messages));
                Assert.False(ConnSetting.tcpClient.Connected);
            });
    }

    /// <summary>
    /// The Scope over Ethernet: Record starts the card's UDP stream of five 160-byte datagrams a frame,
    /// which the Scope takes in once Socket.Available counts every queued byte, as on Windows (here
    /// through stubs/native/ptyshim.c); Stop turns the frames into the review.
    /// </summary>
    [Fact]
    public void ScopeRecordsTheCardsUdpStream()
    {
        using (var drive = new EthernetDrive())
            WithForm((form, dialogs) =>
            {
                Global.Scope_Load_Flag = false;   // this Scope fills its lists from this drive
                Connect(form, dialogs);
                Global.f_cmd_value = 1234;        // the keypad's frequency command
                Global.f_cmd_change = true;
                Assert.True(PumpUntil(() => drive.Output.Contains("FF 06 20 01 04 D2 ->")));
                form.scope_btn.PerformClick();
                Scope scope = Global.scope_frm;
                try
                {
                    scope.RUN_btn.PerformClick();
                    ScopeTests.RecordPoints(scope, 8);
                    scope.RUN_btn.PerformClick();
                    Assert.True(PumpUntil(() => drive.Output.Contains("FF 72 00 00 00 00 ->")));
                    double[] frequency = ScopeTests.Plot(scope, 2).GetYData();   // CH2: frequency command
                    Assert.True(frequency.Length >= 800);
                    Assert.All(frequency, v => Assert.Equal(1234, v));
                }
                finally
                {
                    if (Global.Scope_Run_flag) scope.RUN_btn.PerformClick();
                    scope.Hide();
                }
            });
    }

    /// <summary>A card on loopback: the accepted socket, with ConnSetting's stream on the client's end.</summary>
    static Socket Card(TcpListener listener, TcpClient client)
    {
        client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        ConnSetting.tcpStream = client.GetStream();
        ConnSetting.tcpStream.ReadTimeout = 300;
        return listener.AcceptSocket();
    }

    static byte[] Receive(Socket card, int count)
    {
        var buffer = new byte[count];
        for (int got = 0; got < count; ) got += card.Receive(buffer, got, count - got, SocketFlags.None);
        return buffer;
    }

    [Fact]
    public void TcpConnectorAddsAndTakesOffTheModbusTcpHeader()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using (var client = new TcpClient())
        using (Socket card = Card(listener, client))
        {
            var connector = new TCPConnector();
            connector.Send(new byte[] { 0xFF, 0x03, 0x21, 0x10, 0x00, 0x02 });
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 6, 0xFF, 0x03, 0x21, 0x10, 0x00, 0x02 }, Receive(card, 12));

            // The reply comes in three pieces, the header itself split.
            byte[] reply = { 0, 0, 0, 0, 0, 7, 0xFF, 0x03, 0x04, 0x01, 0x00, 0x00, 0x64 };
            new Thread(() =>
            {
                foreach (var piece in new[] { reply.Take(3), reply.Skip(3).Take(5), reply.Skip(8) })
                {
                    card.Send(piece.ToArray());
                    Thread.Sleep(50);
                }
            }).Start();
            byte[] frame;
            Assert.Equal(Status.Pass, connector.Recv(out frame));
            Assert.Equal(reply.Skip(6), frame);

            Assert.Equal(Status.Timeout, connector.Recv(out frame));                          // nothing within 300 ms
            card.Shutdown(SocketShutdown.Send);
            Assert.Equal(Status.Closed, connector.Recv(out frame));
        }
        listener.Stop();
        ConnSetting.tcpStream = null;
    }

    [Fact]
    public void RoutineTaskReportsTheCardsModeOncePerPeriod()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using (var client = new TcpClient())
        using (Socket card = Card(listener, client))
        {
            byte[] routine = { 0, 0, 0, 0, 0, 6, 0xFF, 0x70, 0, 0, 0, 0 };
            var task = new MNTR_TCP_RoutineTask();
            Assert.Equal(MNTR_Status.TaskNotReady, task.DoRoutingTask());                     // a new connection: first period
            Assert.Equal(0, card.Available);
            Thread.Sleep(1100);
            Assert.Equal(MNTR_Status.None, task.DoRoutingTask());                             // no ack yet
            Assert.Equal(routine, Receive(card, 12));
            Assert.Equal(MNTR_Status.TaskNotReady, task.DoRoutingTask());

            // Replies on the receive thread: the routine ack is taken out, others go on to DecodeModbus.
            Assert.Equal(MNTR_TCP_RoutineTask.MNTR_Routine_Decode_Status.NotDecode, task.DecodeRoutinePacket(new byte[] { 0xFF, 0x03, 0x02, 0x00, 0x01 }));
            Assert.Equal(MNTR_TCP_RoutineTask.MNTR_Routine_Decode_Status.Decoded, task.DecodeRoutinePacket(new byte[] { 0xFF, 0x70, 0, 0, 0, 1 }));
            Thread.Sleep(1100);
            Assert.Equal(MNTR_Status.HighSpeed, task.DoRoutingTask());
            Receive(card, 12);
            Thread.Sleep(1100);
            Assert.Equal(MNTR_Status.NoAck, task.DoRoutingTask());                            // that routine got no ack
            Receive(card, 12);

            // Scope mode: the exchange is synchronous; an ack ending in 0 is low speed.
            Thread.Sleep(1100);
            card.Send(new byte[] { 0, 0, 0, 0, 0, 6, 0xFF, 0x70, 0, 0, 0, 0 });
            Assert.Equal(MNTR_Status.LowSpeed, task.SendAndReceive());
            Assert.Equal(routine, Receive(card, 12));
        }
        listener.Stop();
        ConnSetting.tcpStream = null;
    }

    [Fact]
    public void ModuleLogKeepsEverySaveOfOneSecond()
    {
        string root = Path.Combine(Path.GetTempPath(), "modulelog-" + Guid.NewGuid().ToString("N"));
        var log = new PelreLin.CYVORA.Communication.ModuleLogBase { DirectoryRootPath = root };
        string json = "{\"Info\":\"" + new string('x', 1 << 22) + "\"}";
        while (DateTime.Now.Millisecond > 300) Thread.Sleep(10);                             // the saves share one second
        for (int i = 0; i < 4; i++)
            log.SaveLogMessage(json);
        Func<long> written = () => new DirectoryInfo(Path.Combine(root, "LogFiles")).GetFiles().Sum(f => f.Length);
        bool all = SpinWait.SpinUntil(() => written() == 4L * json.Length, 5000);
        Directory.Delete(root, true);
        Assert.True(all);
    }
}
