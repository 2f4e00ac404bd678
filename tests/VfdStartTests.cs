using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;
using Xunit;
using static Ui;

public class VfdStartTests
{
    [Fact]
    public void MainWindowStartsAndOpensTheKeypadAndScope()
    {
        Exception thrown = null;
        ThreadExceptionEventHandler onError = (s, e) => thrown = thrown ?? e.Exception;
        Application.ThreadException += onError;
        // A connect loads the fault table; the keypad shows entry 0 on every tick.
        Global.faultTb[0].FaultDescription = "none";
        Form1 form = new Form1();
        try
        {
            form.Show();
            Pump(300);
            Assert.True(form.Visible);
            Assert.NotNull(Global.pr_manager_frm);

            // A connect enables the keypad and scope buttons.
            form.KeyPad_btn.Enabled = true;
            form.KeyPad_btn.PerformClick();
            Pump(300);
            Assert.True(Global.keypad_frm.Visible);

            form.scope_btn.Enabled = true;
            form.scope_btn.PerformClick();
            Pump(300);
            Assert.True(Global.scope_frm.Visible);
            // Opening the scope closes the keypad.
            Assert.True(Global.keyPad_form_close);
            Assert.False(Global.keypad_frm.Visible);
            Assert.Null(thrown);
        }
        finally
        {
            Application.ThreadException -= onError;
            Global.scope_frm.Hide();
            form.Dispose();
        }
    }
}
