using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

/// <summary>
/// Test helper: runs stubs/DriveStandIn (through its start.sh) on the pty pair /dev/ttyUSB&lt;n&gt; for
/// the tests that need a drive on a serial line, and stops it on Dispose. Each test class takes its
/// own n. tests/run.sh preloads the pty shim that Mono's SerialPort needs.
/// </summary>
public sealed class SerialDrive : IDisposable
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
    public readonly string Port;
    private readonly Process process;
    private readonly StringBuilder output = new StringBuilder();

    public SerialDrive(int n, string options = "")
    {
        Port = "/dev/ttyUSB" + n;
        var info = new ProcessStartInfo("bash", Path.Combine(Root, "stubs", "DriveStandIn", "start.sh") + " " + n + " " + options)
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        info.EnvironmentVariables.Remove("LD_PRELOAD");
        process = Process.Start(info);
        process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        for (int i = 0; i < 100 && !File.Exists(Port); i++)
            Thread.Sleep(100);
        Thread.Sleep(500);
    }

    /// <summary>What the stand-in printed so far (its state after each command).</summary>
    public string Output { get { lock (output) return output.ToString(); } }

    /// <summary>One line on the stand-in's standard input: fault N, warning N, reset, state, silent, answer.</summary>
    public void Command(string line)
    {
        process.StandardInput.WriteLine(line);
        process.StandardInput.Flush();
    }

    /// <summary>The stand-in's state line ("run=… F=…Hz …"), asked for with "state".</summary>
    public string State()
    {
        int lines = Output.Split('\n').Length;
        Command("state");
        Ui.PumpUntil(() => Output.Split('\n').Length > lines, 2000);
        return Output.Split('\n').Last(l => l.StartsWith("run="));
    }

    public void Dispose()
    {
        // start.sh removes the pty pair and stops the stand-in when it gets TERM.
        Process.Start("kill", "-TERM " + process.Id).WaitForExit();
        process.WaitForExit(5000);
    }
}

/// <summary>
/// Test helper: a socat pty pair, the program's port and the test's peer, for the tests that play a
/// device themselves. Dispose sends TERM, so socat removes its links and no dead port stays listed.
/// </summary>
public sealed class PtyPair : IDisposable
{
    private readonly Process socat;

    public PtyPair(string port, string peer)
    {
        socat = Process.Start("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + peer);
        for (int i = 0; i < 50 && !(File.Exists(port) && File.Exists(peer)); i++)
            Thread.Sleep(100);
    }

    public void Dispose()
    {
        Process.Start("kill", "-TERM " + socat.Id).WaitForExit();
        socat.WaitForExit(5000);
    }
}
