/*
 * Drives the main form and the parameter manager through their own buttons and grids against the
 * SerialDrive device on port 87. It then checks what was read into the shared Global tables, what
 * the grids show and which Modbus frames the device logged. Each test gets a fresh Form1 from the
 * constructor and, except for the keypad table test, connects through the Com Port dialog and
 * reads all parameters first. Modal dialogs are answered by timers armed before the click that
 * opens them. Any message box fails the test in Dispose, after cleanup, with its title and text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;
using Xunit;
using static Ui;

/// <summary>
/// The parameter manager, monitor screen and keypad table against the drive stand-in on
/// /dev/ttyUSB87 (and a keypad stand-in on /dev/ttyUSB88), connected as a user does: Connect,
/// the port in the Com Port dialog, CONNECT.
/// </summary>
public class ParameterTests : IDisposable
{
    /// <summary>
    /// One device per test instance; Dispose frees it after the forms that talk to it.
    /// </summary>
    private readonly SerialDrive drive = new SerialDrive(87);
    private readonly Form1 form;

    private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 500 };
    private string box;

    public ParameterTests()
    {
        // A message box would stop the test for good: it is closed, and the test fails with its text.
        boxCloser.Tick += (s, e) =>
        {
            Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (shown == null) return;
            // Only the first box's title and msgbox_text are kept; later boxes are closed without
            // being recorded.
            box = box ?? shown.Text + ": " + shown.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown);
            shown.Close();
        };
        boxCloser.Start();
        form = new Form1();
        form.Show();
        Pump(200);
    }

    public void Dispose()
    {
        boxCloser.Dispose();
        // While still connected, Connect is clicked again to disconnect before the Global forms
        // are disposed.
        if (Global.communication_flag)
        {
            form.connect_btn.PerformClick();
            Pump(1000);
        }
        // The Global forms outlive each Form1, so they are disposed here; the error record form
        // belongs to the scope form and is disposed first.
        Global.scope_frm.Errfrm.Dispose();
        Global.scope_frm.Dispose();
        Global.pr_manager_frm.Dispose();
        Global.variablemonitor_frm.Dispose();
        form.Dispose();
        drive.Dispose();
        // This is asserted last, so a recorded box fails the test only after every resource has
        // been freed.
        Assert.Null(box);
    }

    /// <summary>Acts on a modal dialog of type T once it shows (the caller's click opens it).</summary>
    private static void OnDialog<T>(Action<T> act) where T : Form
    {
        // Checks every 100 ms for a visible form of type T. The timer is disposed before act runs,
        // so act runs only once even if it pumps messages while closing the dialog. This must be
        // called before the click that opens the dialog, because that click does not return until
        // the modal dialog closes.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog == null) return;
            timer.Dispose();
            act(dialog);
        };
        timer.Start();
    }

    private Pr_Manager ConnectAndReadAll()
    {
        OnDialog<Com_Port>(d =>
        {
            d.protocol_cbo.Text = "USB";
            d.ASCII_RTU_cbo.Text = "RTU";
            d.cboPorts.Text = drive.Port;
            Find<Button>(d, "btnComplete").PerformClick();
        });
        // The click stays inside the modal Com Port dialog until the handler armed above presses
        // btnComplete.
        form.connect_btn.PerformClick();
        // Checked straight after the click, so connecting has finished by the time the handler
        // returns.
        Assert.True(Global.communication_flag);
        form.parameters_btn.PerformClick();
        Pump(200);
        Pr_Manager pr = Global.pr_manager_frm;
        // Reads every group and parameter from the drive; the tests rely on the results being in
        // place once the click returns.
        pr.vfd_rd_btn.PerformClick();
        return pr;
    }

    /// <summary>
    /// Convert.ToString gives an empty string for a null cell value, which the keypad table row
    /// expects.
    /// </summary>
    private static string[] Row(DataGridView grid, int row) =>
        grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();

    [Fact]
    public void ReadAllShowsTheDrivesGroupsAndParameters()
    {
        Pr_Manager pr = ConnectAndReadAll();

        Assert.Equal(10, Global.Prgpnum);
        Assert.Equal("Digital I/O", Global.pr_group_description[3].Trim());
        Assert.Equal(61, form.group_number[9]);
        // The 15-register record: value, max, min, attribute, default, description, unit.
        ParameterTable accel = form.prtb[1, 1];
        // The values are stored raw; with DecimalPoint 2 the grid shows them as 10.00, 600.00,
        // 0.01 and 10.00.
        Assert.Equal(new double[] { 1000, 60000, 1, 1000 }, new[] { accel.DataContent, accel.DataMax, accel.DataMin, accel.DataDefault });
        Assert.Equal(0x0202, accel.Attribute);
        Assert.Equal(2, accel.DecimalPoint);
        Assert.True(accel.RunSet);
        Assert.False(accel.ReadOnly);
        Assert.Equal("Accel Time 1", accel.PrDescription.Trim());
        Assert.Equal("s   ", accel.DataUint);
        Assert.True(form.prtb[9, 33].ReadOnly);
        // Option strings: item n of P3.00 in Data_table[300], with its number.
        Assert.Equal(new[] { "0:Keypad", "1:Terminals", "2:RS-485" }, form.Data_table[300].Select(s => s.Trim()));

        Assert.Equal(10, pr.pr_treeView.Nodes[0].Nodes.Count);
        Assert.Equal("03 Digital I/O", pr.pr_treeView.Nodes[0].Nodes[3].Text);
        pr.pr_treeView.SelectedNode = pr.pr_treeView.Nodes[0].Nodes[1];
        // The columns are number, hex address, description, unit, value, default, min, max and
        // access; row 1 of group 1 is P1.01 at 0101H.
        Assert.Equal(new[] { "01.01", "0101H", "Accel Time 1", "s", "10.00", "10.00", "0.01", "600.00", "Writable" }, Row(pr.PrdataGridView, 1));
        pr.pr_treeView.SelectedNode = pr.pr_treeView.Nodes[0].Nodes[3];
        Assert.Equal("2:RS-485", Row(pr.PrdataGridView, 0)[4]);
        // A signed parameter (attribute 0x80): min 0xFC18 is -100.0.
        pr.pr_treeView.SelectedNode = pr.pr_treeView.Nodes[0].Nodes[4];
        // 0xFC18 read as a signed 16-bit value is -1000, and one decimal place gives -100.0.
        Assert.Equal("-100.0", Row(pr.PrdataGridView, 0)[6]);

        // Polling runs again after the load.
        Global.variable_monitor_2230.A_2230 = 0;
        Assert.True(PumpUntil(() => Global.variable_monitor_2230.A_2230 != 0));
    }

    private static void Edit(DataGridView grid, int row, string text)
    {
        // Column 4 is the value column. BeginEdit(true) selects the text, and EndEdit commits it,
        // which starts the write.
        grid.CurrentCell = grid.Rows[row].Cells[4];
        Assert.True(grid.BeginEdit(true));
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }

    [Fact]
    public void AGridWriteReachesTheDriveAndARefusedOneIsReported()
    {
        Pr_Manager pr = ConnectAndReadAll();
        pr.pr_treeView.SelectedNode = pr.pr_treeView.Nodes[0].Nodes[4];

        // -12.5 at one decimal is -125, which is 0xFF83 as 16 bits. The frame writes register
        // 0x0400 with function 06, and the drive's echo means success.
        Edit(pr.PrdataGridView, 0, "-12.5");                   // P4.00, signed, 1 decimal
        // The write is done once Pr_timer stops.
        Assert.True(PumpUntil(() => !pr.Pr_timer.Enabled));
        Assert.Contains("FF 06 04 00 FF 83 -> FF 06 04 00 FF 83", drive.Output);
        Assert.Equal("Parameter write successfully", pr.message_lbl.Text);
        Assert.Equal("-12.5", Row(pr.PrdataGridView, 0)[4]);

        // -1e1 would be -100, or 0xFF9C. That frame must never appear, and since no condition
        // marks the end, a fixed second is allowed.
        Edit(pr.PrdataGridView, 0, "-1e1");                    // not a plain number: nothing is written
        Pump(1000);
        Assert.DoesNotContain("FF 06 04 00 FF 9C", drive.Output);
        Assert.Equal("-12.5", Row(pr.PrdataGridView, 0)[4]);

        // 250.0 at one decimal is 2500, or 0x09C4. The drive answers with function 0x86, which is
        // 06 with the error bit set, and code 03; the cell then shows 100.0 instead of keeping
        // 250.
        Edit(pr.PrdataGridView, 1, "250");                     // P4.01 above its max 200.0
        Assert.True(PumpUntil(() => !pr.Pr_timer.Enabled));
        Assert.Contains("FF 06 04 01 09 C4 -> FF 86 03", drive.Output);
        Assert.Equal("Parameter write failed", pr.message_lbl.Text);
        Assert.Equal("100.0", Row(pr.PrdataGridView, 1)[4]);
    }

    [Fact]
    public void WizardPagesLoadTheirParameters()
    {
        Pr_Manager pr = ConnectAndReadAll();
        pr.pr_wizard_btn.PerformClick();
        // The list holds the wizard page names in Global order.
        Assert.Equal(Global.Pr_wizard_name, pr.listBox1.Items.Cast<string>());
        // The drive is a GS4 (model 0): every page holds the connect list (Form1.UpdatePrWizardInfo).
        pr.listBox1.SelectedIndex = 2;
        Assert.Equal(6, pr.PrdataGridView.Rows.Count);
        // Address 092AH is group 09, parameter 0x2A = 42.
        Assert.Equal(new[] { "09.42", "092AH", "Drive Model" }, Row(pr.PrdataGridView, 0).Take(3));
    }

    [Fact]
    public void MonitorScreenAndErrorRecordFollowTheDrive()
    {
        ConnectAndReadAll();
        form.variable_monitor.PerformClick();
        ListView monitor = Find<ListView>(Global.variablemonitor_frm, "monitor_lv");
        Assert.Equal(39, monitor.Items.Count);
        ListViewItem seconds = monitor.Items.Cast<ListViewItem>().Single(i => i.Text == "2230H");
        string before = seconds.SubItems[1].Text;
        // The seconds register must change within 3000 ms, which shows the monitor keeps polling.
        Assert.True(PumpUntil(() => seconds.SubItems[1].Text != before, 3000));
        Global.variablemonitor_frm.Close();

        // The drive reports fault 3, and the record count reaching one shows the fault was read
        // back.
        drive.Command("fault 3");
        Assert.True(PumpUntil(() => Global.ErrorRecord_IndexCnt == 1));
        Global.scope_frm.Errfrm.Show();
        // The record is filled explicitly here; the check reads the first row's index, code and
        // text.
        Global.scope_frm.Errfrm.UpdateErrRecord();
        ListView record = Find<ListView>(Global.scope_frm.Errfrm, "ErrRecord_lv");
        Assert.Equal(new[] { "0", "3", "Over current run ocn" }, record.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text.Trim()));
    }

    [Fact]
    public void KeypadTableFillsTheGrid()
    {
        // A second device on port 88, started with --keypad-table; it is disposed when the block
        // ends, even after a failed assert.
        using (var keypad = new SerialDrive(88, "--keypad-table"))
        {
            // No Connect here: the keypad table goes through its own cc01 dialog and port, not
            // through the drive connection.
            Pr_Manager pr = Global.pr_manager_frm;
            pr.Show();
            OnDialog<cc01>(d =>
            {
                Find<ComboBox>(d, "cc01_com_cb").Text = keypad.Port;
                Find<Button>(d, "cc01_ok_bt").PerformClick();
            });
            pr.keypad_table_btn.PerformClick();

            Assert.True(pr.VFD_Info_gb.Visible);
            Assert.Equal("1.00", pr.SW_Version_tb.Text);
            // A header row per group and a row per parameter: 10 groups, 99 parameters.
            Assert.Equal(109, pr.PrdataGridView.Rows.Count);
            // Row 9 has an empty unit cell, a null value that Row turns into an empty string.
            Assert.Equal(new[] { "01.01", "0101H", "Pr.01.01", "", "10.00", "0.00", "0.00", "0.00", "Writable" }, Row(pr.PrdataGridView, 9));
            Assert.Equal("Group 9", Row(pr.PrdataGridView, 47)[2]);
        }
    }
}
