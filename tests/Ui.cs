using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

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
