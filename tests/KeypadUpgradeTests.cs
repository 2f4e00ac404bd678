/*
 * Runs the keypad firmware upgrade form end to end over the port pair built by PtyPair: the form
 * opens one name and the keypad side opens the other. In one test a separate keypad process stores
 * what it receives; in the other the test plays the keypad on a thread. Both tests set the form's
 * private file path and port combo box by reflection, in place of the Open File dialog and a
 * user's choice. They then click Upgrade and check what the form logged or showed and what reached
 * the keypad side. Each test builds its own pair, temporary file and form, and frees them in its
 * finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;
using Xunit;

public class KeypadUpgradeTests
{
    [Fact]
    public void UpgradeSendsTheFileToTheKeypadStandInByXModem1K()
    {
        const string port = "/dev/ttyUSB96", peer = "/tmp/KeypadStandIn.96";
        // received is where the keypad process writes what it got; the path is passed on its
        // command line and deleted in finally even if it was never created.
        string file = Path.GetTempFileName(), received = file + ".keypad";
        // The 5000 random bytes come from a fixed seed, and 5000 is not a multiple of 1024: 5000 =
        // 4 × 1024 + 904, so the last XMODEM-1K block is padded by 120 bytes, to 5 × 1024 = 5120.
        byte[] image = new byte[5000];
        new Random(7).NextBytes(image);
        File.WriteAllBytes(file, image);
        var pty = new PtyPair(port, peer);
        Process keypad = null;
        KeyPad_Upgrade form = null;
        var dismiss = new System.Windows.Forms.Timer { Interval = 100 };
        try
        {
            // The form gives the keypad 200 ms to answer its first probe: wait until the stand-in listens.
            keypad = Process.Start(new ProcessStartInfo("mono", Path.Combine(SerialDrive.Root, "stubs", "KeypadStandIn", "bin", "Release", "KeypadStandIn.exe") + " " + peer + " " + received)
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the keypad process prints its first line, which marks it as ready. The
            // rest of its output is drained on a background thread so that a full pipe cannot
            // stall the process.
            keypad.StandardOutput.ReadLine();
            new Thread(() => keypad.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();

            // As a user would: the file picked by Open File, the keypad's port chosen, then Upgrade.
            form = new KeyPad_Upgrade(null);
            // The private field is set by reflection in place of the Open File dialog, so renaming
            // the field breaks the test at run time, not at compile time.
            typeof(KeyPad_Upgrade).GetField("file_path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, file);
            var ports = (ComboBox)typeof(KeyPad_Upgrade).GetField("kpu_com_cbo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ports.SelectedItem = port;
            form.Show();
            // The success box is modal: close it once it shows.
            dismiss.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList()) box.Close(); };
            dismiss.Start();
            // The checks below read the log straight after the click, so they rely on the handler
            // finishing the whole transfer, success box included, before it returns.
            form.kpu_up_btn.PerformClick();

            var log = (ListBox)typeof(KeyPad_Upgrade).GetField("kpu_listbox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            string[] lines = log.Items.Cast<object>().Select(o => o.ToString()).ToArray();
            Assert.Contains("Erasing the application area ... done", lines);
            Assert.Contains(lines, l => l.StartsWith("Keypad Firmware Upgrade has been successfully completed"));
            // A full progress bar shows that every block was counted.
            Assert.Equal(form.kpu_progressbar.Maximum, form.kpu_progressbar.Value);
            // The keypad holds the file, its last 1024-byte block padded with 0x1A.
            for (int i = 0; i < 50 && !File.Exists(received); i++)
                Thread.Sleep(100);
            byte[] kept = File.ReadAllBytes(received);
            Assert.Equal(5120, kept.Length);
            Assert.Equal(image, kept.Take(image.Length).ToArray());
            Assert.All(kept.Skip(image.Length), b => Assert.Equal(0x1A, b));
        }
        finally
        {
            // Cleanup runs innermost first: the timer and form, then the keypad process, then the
            // port pair both ends used, then the files. File.Delete does nothing when a file is
            // missing.
            dismiss.Dispose();
            form?.Dispose();
            if (keypad != null && !keypad.HasExited) keypad.Kill();
            pty.Dispose();
            File.Delete(file);
            File.Delete(received);
        }
    }

    [Fact]
    public void AFaultByteInReplyToTheProbeStopsTheUpgrade()
    {
        const string port = "/dev/ttyUSB96", peer = "/tmp/KeypadStandIn.96";
        string file = Path.GetTempFileName();
        var pty = new PtyPair(port, peer);
        // A ReadTimeout of 100 ms lets the reader loop recheck stop at least that often.
        var keypad = new SerialPort(peer, 38400) { ReadTimeout = 100 };
        var heard = new StringBuilder();
        bool stop = false;
        KeyPad_Upgrade form = null;
        var boxes = new Dialogs();
        try
        {
            // The test plays the keypad: it answers the probe "3" CR LF with the fault byte 0x08.
            keypad.Open();
            new Thread(() =>
            {
                while (!stop)
                {
                    // A timeout only means nothing arrived, so the loop goes on.
                    try { heard.Append((char)keypad.ReadByte()); } catch (TimeoutException) { continue; }
                    // Compares the whole text heard so far, so the fault byte goes out only once,
                    // right after exactly the probe has arrived; any later byte makes heard
                    // differ.
                    if (heard.ToString() == "3\r\n") keypad.Write(new byte[] { 0x08 }, 0, 1);
                }
            }) { IsBackground = true }.Start();

            form = new KeyPad_Upgrade(null);
            typeof(KeyPad_Upgrade).GetField("file_path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, file);
            var ports = (ComboBox)typeof(KeyPad_Upgrade).GetField("kpu_com_cbo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ports.SelectedItem = port;
            form.Show();
            form.kpu_up_btn.PerformClick();

            // The form reports the wrong answer and sends no erase command.
            Assert.Contains("Com port response is not correct ;Please try another com port" + Environment.NewLine, boxes.Texts);
            // This gives extra time for an erase command to arrive; heard still holding only the
            // probe shows that none was sent.
            Ui.Pump(300);
            Assert.Equal("3\r\n", heard.ToString());
        }
        finally
        {
            // stop is set first so that the reader thread leaves its loop around the time its port
            // is closed.
            stop = true;
            boxes.Dispose();
            form?.Dispose();
            keypad.Close();
            pty.Dispose();
            File.Delete(file);
        }
    }
}
