using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;
using VFD_Soft.Connector;
using Xunit;
using static Ui;

/// <summary>
/// The Scope over a serial line: a recording through Form1's connection and the Scope's own code
/// against the drive stand-in on /dev/ttyUSB84, its CSV save and load, and the rules of the 802-byte
/// frames with the test as the drive on /dev/ttyUSB85.
/// </summary>
public class ScopeTests
{
    internal static NationalInstruments.UI.WaveformPlot Plot(Scope scope, int n) =>
        (NationalInstruments.UI.WaveformPlot)typeof(VFD_Soft.WaveformGraph).GetField("waveformPlot" + n).GetValue(Find<VFD_Soft.WaveformGraph>(scope, "waveformGraph1"));

    /// <summary>
    /// Connect → Com_Port (Serial, the stand-in's port, 9600 8N1 RTU, CONNECT), then the Scope
    /// button; the test runs with the Scope open and the connection is closed afterwards.
    /// </summary>
    static void WithScope(Action<Form1, Scope, Dialogs, SerialDrive> test)
    {
        using (var drive = new SerialDrive(84))
        using (var dialogs = new Dialogs())
        {
            Global.Scope_Load_Flag = false;   // this Scope fills its lists from this drive
            Form1 form = new Form1();
            Scope scope = Global.scope_frm;
            try
            {
                form.Show();
                Pump(300);
                dialogs.OnComPort = dialog =>
                {
                    SerialConnectTests.SerialLine(dialog, drive.Port);
                    Find<Button>(dialog, "btnComplete").PerformClick();
                };
                form.connect_btn.PerformClick();
                Assert.True(Global.communication_flag);
                form.scope_btn.PerformClick();
                Pump(300);
                Assert.Equal("Output frequency (Hz)", scope.Address_cbo0.Text.Trim());
                test(form, scope, dialogs, drive);
                Assert.Empty(dialogs.Texts);
            }
            finally
            {
                if (Global.Scope_Run_flag) scope.RUN_btn.PerformClick();
                scope.Hide();
                if (Global.communication_flag) form.SetForm1Btn();
                Global.ComPort.Close();
                Global.comport_exist = false;
                form.Dispose();
            }
        }
    }

    /// <summary>Record until the live chart has at least <paramref name="points"/> more points (4 a group of frames).</summary>
    internal static void RecordPoints(Scope scope, int points)
    {
        int from = Plot(scope, 5).HistoryCount;
        Assert.True(PumpUntil(() => Plot(scope, 5).HistoryCount >= from + points, 15000));
    }

    [Fact]
    public void RecordingTakesInTheDrivesFramesAndStopTurnsThemIntoTheReview()
    {
        WithScope((form, scope, dialogs, drive) =>
        {
            // A frequency command the drive keeps (the keypad's way), and channel 4 by its page+address.
            Global.f_cmd_value = 1234;
            Global.f_cmd_change = true;
            Assert.True(PumpUntil(() => drive.State().Contains("F=12.34Hz"), 10000));
            scope.Address_cbo3.Text = "000104";
            Assert.Equal("Output current (A)", scope.Address_cbo3.Text.Trim());

            // RUN writes the four channels (0x75), then 0x71 starts the stream drawn live.
            scope.RUN_btn.PerformClick();
            Assert.Equal("Stop", scope.RUN_btn.Text);
            Assert.EndsWith("ch=000100,000102,000108,000104", drive.State());
            RecordPoints(scope, 8);
            Assert.Contains("stream=True", drive.State());

            // While recording, a keypad frequency still reaches the drive; the frames follow it.
            Global.f_cmd_value = 2345;
            Global.f_cmd_change = true;
            Assert.True(PumpUntil(() => drive.State().Contains("F=23.45Hz"), 10000));
            RecordPoints(scope, 8);

            // STOP sends 0x72 and turns the capture into the review, 100 samples a frame.
            // (The monitor thread takes in what arrives until the drive's 0x72 reply.)
            scope.RUN_btn.PerformClick();
            Assert.Equal("Record", scope.RUN_btn.Text);
            Assert.True(PumpUntil(() => drive.State().Contains("stream=False"), 10000));
            Pump(300);
            double[] frequency = Plot(scope, 2).GetYData(), current = Plot(scope, 4).GetYData(), bus = Plot(scope, 3).GetYData();
            Assert.True(frequency.Length >= 1600);
            Assert.Equal(1234, frequency.First());
            Assert.Equal(2345, frequency.Last());
            Assert.All(frequency, v => Assert.Contains(v, new double[] { 1234, 2345 }));
            Assert.All(current, v => Assert.Equal(0, v));
            Assert.All(bus, v => Assert.Equal(3250, v));
            Assert.True(Find<ComboBox>(scope, "Data_Type_cb0").Enabled);
        });
    }

    /// <summary>
    /// Raw page+address channels, channel 1 typed on the numpad and taken back by Enter; a zoom
    /// into a sliver of the review; then channels 1 and 3 invalid with a 32-bit type: their
    /// partners keep their own parameters and the recording does not start.
    /// </summary>
    [Fact]
    public void RawChannelsAZoomedReviewAndInvalidPairedChannels()
    {
        WithScope((form, scope, dialogs, drive) =>
        {
            ComboBox channel1 = scope.Address_cbo0;
            channel1.Text = "";
            foreach (char digit in "000124")
            {
                channel1.Text += digit;
                scope.AutoCompleteCombo(channel1, new KeyEventArgs(Keys.NumPad0 + (digit - '0')));
            }
            scope.AutoCompleteCombo(channel1, new KeyEventArgs(Keys.Return));
            Assert.Equal("000124", channel1.Text);
            scope.Address_cbo2.Text = "000120";
            scope.RUN_btn.PerformClick();
            Assert.EndsWith("ch=000124,000102,000120,000104", drive.State());
            RecordPoints(scope, 4);
            scope.RUN_btn.PerformClick();
            Assert.True(PumpUntil(() => drive.State().Contains("stream=False"), 10000));

            // A view far narrower than the review still sizes the scroll bar.
            var graph = Find<VFD_Soft.WaveformGraph>(scope, "waveformGraph1");
            graph.xAxis.Range = new NationalInstruments.UI.Range(100, 100.01);
            Assert.True(Find<HScrollBar>(graph, "hScroll").Visible);

            channel1.Text = "0001";
            scope.Address_cbo2.Text = "0001";
            Find<ComboBox>(scope, "Data_Type_cb0").SelectedIndex = 5;
            Find<ComboBox>(scope, "Data_Type_cb2").SelectedIndex = 5;
            scope.RUN_btn.PerformClick();
            Assert.Equal("Record", scope.RUN_btn.Text);
            Assert.EndsWith("ch=000124,000102,000120,000104", drive.State());
            lock (dialogs.Texts)
            {
                Assert.Contains("The number of channel 1 is invalid." + Environment.NewLine + "The number of channel 3 is invalid.", Assert.Single(dialogs.Texts));
                dialogs.Texts.Clear();
            }
        });
    }

    [Fact]
    public void SavedCsvLoadsBackTheSameTraces()
    {
        string file = Path.Combine(Path.GetTempPath(), "ScopeTests" + Process.GetCurrentProcess().Id + ".csv");
        WithScope((form, scope, dialogs, drive) =>
        {
            scope.RUN_btn.PerformClick();
            RecordPoints(scope, 8);
            scope.RUN_btn.PerformClick();
            int[] plots = { 1, 2, 3, 4, 6, 7, 8, 9 };
            int samples = Plot(scope, 1).HistoryCount;
            double[][] review = plots.Select(n => Plot(scope, n).GetYData()).ToArray();
            // The file holds the frames taken in up to the drive's 0x72 reply, the review those up to STOP.
            Assert.True(PumpUntil(() => drive.State().Contains("stream=False"), 10000));

            dialogs.FileName = file;
            Find<Button>(scope, "scope_frm_save_btn").PerformClick();
            int rows = File.ReadAllLines(file).Length - 10;
            Assert.True(rows >= samples);
            Find<Button>(scope, "scope_frm_clear_screen_btn").PerformClick();
            Assert.Equal(0, Plot(scope, 1).HistoryCount);

            Find<Button>(scope, "scope_frm_load_file_btn").PerformClick();
            Assert.Equal(rows, Plot(scope, 1).HistoryCount);
            for (int i = 0; i < plots.Length; i++)
                Assert.Equal(review[i], Plot(scope, plots[i]).GetYData().Take(samples));
        });
        File.Delete(file);
    }

    /// <summary>
    /// DoMonitor_COM with the test as the drive: a stream that starts inside a frame is aligned on the
    /// first CRC that holds, a frame whose CRC fails is dropped, and a 32-bit channel (I32 on channel
    /// 1) takes its low word from channel 1's slot and its high word from channel 2's.
    /// </summary>
    [Fact]
    public void FramesAlignOnTheirCrcDropABadOneAndPairWordsFor32Bits()
    {
        const string port = "/dev/ttyUSB85", peer = "/tmp/ScopeTests.85";
        var pty = new PtyPair(port, peer);
        var drive = new System.IO.Ports.SerialPort(peer, 921600);
        Form1 form = null;
        int monitorParameters = Global.MntrPrCnt;
        try
        {
            drive.Open();
            form = new Form1();
            Scope scope = Global.scope_frm;
            Global.MntrPrCnt = 0;
            ConnSetting.ConnectType = ConnectType.Com;
            Global.ComPort.PortName = port;
            Global.ComPort.Open();
            scope.Show();
            Pump(300);
            typeof(Scope).GetField("DoMonitor_Modbus_Count", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
            Global.Scope_Run_flag = true;

            // Four 16-bit frames, the stream starting 300 bytes before the first.
            byte[] first = Frame(f => new ushort[] { 1000, 2000, 3000, 0 }, true);
            Feed(scope, drive, first.Skip(502).Concat(Enumerable.Range(0, 4).SelectMany(f => Frame(s => new[] { (ushort)(1000 + f), (ushort)(2000 + f), (ushort)(3000 + f), (ushort)s }, true))));
            // Channel 1 becomes I32 (the live drawing takes the type); then five frames, the middle one spoilt.
            Find<ComboBox>(scope, "Data_Type_cb0").SelectedIndex = 5;
            RecordPoints(scope, 4);
            Feed(scope, drive, Enumerable.Range(0, 5).SelectMany(f => Frame(s => new[] { (ushort)(0x2345 + f), (ushort)0x0001, (ushort)(10 + f), (ushort)s }, f != 2)));
            RecordPoints(scope, 4);
            // Four frames whose block is followed by a request: the ack comes with the tail of one
            // frame and the head of the next, no whole frame, which is dropped.
            byte[] cut = Frame(s => new ushort[] { 0, 0, 99, 0 }, true);
            Feed(scope, drive, Enumerable.Range(5, 4).SelectMany(f => Frame(s => new[] { (ushort)(0x2345 + f), (ushort)0x0001, (ushort)(10 + f), (ushort)s }, true)),
                 cut.Skip(502).Concat(cut.Take(600)).ToArray());
            RecordPoints(scope, 4);

            scope.RUN_btn.PerformClick();
            double[] ch1 = Plot(scope, 1).GetYData(), ch2 = Plot(scope, 2).GetYData(), ch3 = Plot(scope, 3).GetYData(), ch4 = Plot(scope, 4).GetYData();
            Assert.Equal(1200, ch1.Length);
            Assert.Equal(new double[] { 3000, 3001, 3002, 3003, 10, 11, 13, 14, 15, 16, 17, 18 }, Enumerable.Range(0, 12).Select(b => ch3[b * 100]));
            Assert.Equal(new double[] { 1000, 2000 }, new[] { ch1[0], ch2[0] });
            Assert.Equal(new double[] { 0x12345, 0x12346, 0x12348, 0x12349, 0x1234A, 0x1234B, 0x1234C, 0x1234D }, Enumerable.Range(4, 8).Select(b => ch1[b * 100 + 99]));
            Assert.All(ch2.Skip(400), v => Assert.Equal(0, v));
            Assert.Equal(99, ch4[799]);
        }
        finally
        {
            Global.Scope_Run_flag = false;
            Global.MntrPrCnt = monitorParameters;
            Global.ComPort.Close();
            if (form != null)
            {
                Global.scope_frm.Hide();
                form.DoRecvWatchDogTimer.Stop();
                form.Dispose();
            }
            drive.Close();
            pty.Dispose();
        }
    }

    /// <summary>One 802-byte frame: 100 samples of four big-endian words, then the CRC (spoilt if asked).</summary>
    static byte[] Frame(Func<int, ushort[]> sample, bool goodCrc)
    {
        byte[] frame = Enumerable.Range(0, 100).SelectMany(s => sample(s).SelectMany(w => new[] { (byte)(w >> 8), (byte)w })).Concat(new byte[2]).ToArray();
        byte[] crc = new byte[2];
        Global.fun.GetCRC(frame, ref crc);
        frame[800] = crc[0];
        frame[801] = (byte)(goodCrc ? crc[1] : ~crc[1]);
        return frame;
    }

    /// <summary>
    /// The drive sends the bytes; once they are all in, DoMonitor_COM takes them in. Without
    /// <paramref name="afterAck"/> the last block lies more than 82 ms back, so it sends no request
    /// of its own; with it the block is the last one's neighbour, and the drive answers the status
    /// read that follows with its ack (count byte first, registers 0) and then those bytes.
    /// </summary>
    static void Feed(Scope scope, System.IO.Ports.SerialPort drive, IEnumerable<byte> stream, byte[] afterAck = null)
    {
        byte[] bytes = stream.ToArray();
        drive.Write(bytes, 0, bytes.Length);
        Assert.True(PumpUntil(() => Global.ComPort.BytesToRead == bytes.Length, 5000));
        var reply = new Thread(() =>
        {
            byte[] request = new byte[8];
            for (int n = 0; n < 8; n += drive.Read(request, n, 8 - n)) { }
            byte[] ack = new byte[5 + 2 * request[5]], crc = new byte[2];
            ack[0] = request[0];
            ack[1] = request[1];
            ack[2] = (byte)(2 * request[5]);
            Global.fun.GetCRC(ack, ref crc);
            ack[ack.Length - 2] = crc[0];
            ack[ack.Length - 1] = crc[1];
            byte[] answer = new[] { (byte)ack.Length }.Concat(ack).Concat(afterAck).ToArray();
            drive.Write(answer, 0, answer.Length);
        });
        if (afterAck != null) reply.Start();
        Global.SendData_start = afterAck == null ? -1000000 : (long)(Global.SendDatastopwatch.ElapsedTicks * Global._microSecPerTick);
        scope.DoMonitor_COM();
        if (afterAck != null) Assert.True(reply.Join(5000));
    }
}
