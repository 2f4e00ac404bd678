using System;
using System.Linq;
using System.Windows.Forms;
using VFD_Soft;
using Xunit;
using static Ui;

public class AutoDetectTests
{
    [Fact]
    public void AutoDetectFindsTheAsciiDriveAndComTestAnswersWithItsSettings()
    {
        using (var drive = new SerialDrive(71, "--ascii"))
        {
            Form1 form = new Form1();
            Com_Port com_port = new Com_Port(form);
            var guard = new System.Windows.Forms.Timer { Interval = 30000 };
            try
            {
                com_port.Show();
                // Only the stand-in's line: other serial lines on the machine may carry other drives.
                com_port.cboPorts.Items.Clear();
                com_port.cboPorts.Items.Add(drive.Port);
                com_port.cboPorts.SelectedIndex = 0;
                // The search starts from these; a pty keeps only 8 data bits and no parity.
                com_port.ASCII_RTU_cbo.Text = "RTU";
                com_port.cboDataBits.Text = "8";
                com_port.cboParity.Text = "NONE";
                com_port.cboStopBits.Text = "1 Stop bits";

                // A search that finds nothing ends in a message box: the guard closes it, so the test fails instead of hanging.
                guard.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != com_port && f != form).ToList()) box.Close(); };
                guard.Start();
                Find<Button>(com_port, "btnAutoTune").PerformClick();
                PumpUntil(() => !Application.OpenForms.OfType<Auto_Tune>().Any(), 30000);
                Assert.Empty(Application.OpenForms.OfType<Auto_Tune>());
                Assert.Equal(drive.Port + " ASCII 8 NONE", string.Join(" ", com_port.cboPorts.Text, com_port.ASCII_RTU_cbo.Text,
                                                                        com_port.cboDataBits.Text, com_port.cboParity.Text));
                Assert.True(Global.comport_exist);

                // COM Test probes again with the settings Auto Detect left in the combos.
                Find<Button>(com_port, "btnComTest").PerformClick();
                Assert.Equal("OK", Find<Label>(com_port, "fault_lbl").Text);
            }
            finally
            {
                guard.Dispose();
                Global.ComPort.Close();
                Global.comport_exist = false;
                Global.Auto_Tune_flag = false;
                com_port.Dispose();
                form.Dispose();
            }
        }
    }

    [Fact]
    public void AutoDetectRefusesADriveIdAbove255()
    {
        using (var boxes = new Dialogs())
        {
            Form1 form = new Form1();
            Com_Port com_port = new Com_Port(form);
            try
            {
                com_port.Show();
                com_port.VFD_ID.Text = "300";
                Find<Button>(com_port, "btnAutoTune").PerformClick();
                Assert.True(PumpUntil(() => boxes.Texts.Count > 0));
                Assert.Equal(new[] { "VFD ID exceed the value of range" }, boxes.Texts);
                Assert.Empty(Application.OpenForms.OfType<Auto_Tune>());
            }
            finally
            {
                com_port.Dispose();
                form.Dispose();
            }
        }
    }
}
