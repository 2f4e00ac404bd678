using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VFD_Soft;

/// <summary>Test helpers that run the program's message loop while a test waits on its windows.</summary>
static class Ui
{
    public static void Pump(int ms)
    {
        for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < ms; Thread.Sleep(10))
            Application.DoEvents();
    }

    public static bool PumpUntil(Func<bool> condition, int ms = 5000)
    {
        for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < ms && !condition(); Thread.Sleep(10))
            Application.DoEvents();
        return condition();
    }

    public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();
}

/// <summary>
/// Answers what the program opens modally: message boxes with OK (their texts kept), a Com_Port
/// dialog with an action, and a file dialog with the file name in FileName.
/// </summary>
sealed class Dialogs : IDisposable
{
    public readonly List<string> Texts = new List<string>();
    public Action<Com_Port> OnComPort;
    public string FileName;
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
    readonly List<Form> seen = new List<Form>();

    public Dialogs()
    {
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !seen.Contains(f)).ToList())
            {
                seen.Add(form);
                if (form.GetType().Name == "MessageBoxForm")
                {
                    lock (Texts) Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.BeginInvoke((Action)(() => form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()));
                }
                else if (form is Com_Port && OnComPort != null)
                    form.BeginInvoke(OnComPort, form);
                else if (form.GetType().Name == "DialogForm")   // Mono's Save/Open file dialog
                    form.BeginInvoke((Action)(() =>
                    {
                        form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
                        form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }));
                else
                    seen.Remove(form);
            }
        };
        timer.Start();
    }

    public void Dispose() => timer.Dispose();
}
