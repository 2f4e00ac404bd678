// Plain stand-in for the variable-frequency drive (a device) that VFD_Soft connects to over a
// serial line. Usage (normally through start.sh, which makes the socat pty pair and preloads
// stubs/native/ptyshim.so):
//   mono DriveStandIn.exe --port <the stand-in's end of the pty pair> [--baud 9600] [--ascii]
//        [--address 1] [-v]
//   mono DriveStandIn.exe --tcp <address> [...]   (also or instead: its Ethernet card, TcpLine.cs)
// --baud is the drive's line speed (P9.01 x 100) until the high-speed command; --ascii makes it
// answer only Modbus ASCII frames until then; --address is its station address P9.00 (it also
// answers unit 0xFF); --tcp listens for Modbus TCP on <address>:502, which also fills its address
// parameters P9.48-P9.53 (10.77.1.5 without --tcp); --board 20 (hex board code) makes it a GS20
// instead of a GS4 (01), with the Ethernet access P9.74 at 1, read-only; -v logs the polled reads too.
// Commands on standard input: "fault <code>" trips the drive, "warning <code>", "reset", "state",
// "silent" (it stops answering, as a drive whose cable is pulled), "answer" and "lowspeed" (it
// leaves high-speed mode, as after a restart).
// --keypad-table makes it a keypad holding a copy of the drive's parameters instead (KeypadTable.cs).
using System;
using System.Threading;

namespace DriveStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string port = null, tcp = null;
            int baud = 9600, address = 1;
            bool ascii = false, verbose = false, keypad = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = args[++i]; break;
                    case "--baud": baud = int.Parse(args[++i]); break;
                    case "--address": address = int.Parse(args[++i]); break;
                    case "--tcp": tcp = args[++i]; break;
                    case "--board": Drive.BoardCode = Convert.ToByte(args[++i], 16); break;
                    case "--ascii": ascii = true; break;
                    case "-v": verbose = true; break;
                    case "--keypad-table": keypad = true; break;
                    default: Console.Error.WriteLine("unknown argument " + args[i]); return 2;
                }
            }
            if (port == null && tcp == null)
            {
                Console.Error.WriteLine("usage: DriveStandIn --port <serial line> | --tcp <address> [--baud 9600] [--ascii] [--address 1] [-v]");
                return 2;
            }
            var drive = new Drive(tcp ?? "10.77.1.5");
            drive.Groups[9][0].Value = (ushort)address;
            drive.Groups[9][1].Value = (ushort)(baud / 100);
            if (keypad) { new KeypadTable(drive, port).Run(); return 0; }
            drive.Start();
            new Thread(() => Commands(drive)) { IsBackground = true }.Start();
            if (tcp != null) new TcpLine(drive, tcp, verbose).Start();
            if (port != null) new SerialLine(drive, port, ascii, verbose).Run();
            else Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Commands(Drive drive)
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ');
                lock (drive.Sync)
                {
                    if (words[0] == "fault" && words.Length > 1) drive.Trip(int.Parse(words[1]));
                    else if (words[0] == "warning" && words.Length > 1) drive.Warning = int.Parse(words[1]);
                    else if (words[0] == "reset") { drive.Fault = 0; drive.Warning = 0; }
                    else if (words[0] == "silent" || words[0] == "answer") drive.Silent = words[0] == "silent";
                    else if (words[0] == "lowspeed") drive.HighSpeed = false;
                    Console.WriteLine(drive);
                }
            }
        }
    }
}
