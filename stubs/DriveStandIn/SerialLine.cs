// The drive stand-in's serial line: Modbus RTU (CRC-16 as PublicFunction.GetCRC, low byte first) or
// Modbus ASCII (':' hex LRC CR LF, as PublicFunction.GetLRC) at the user's line settings; after the
// high-speed command 0x70 the line runs at 921600 and every reply starts with one byte that counts
// the bytes after it (Form1.cs drops it, Scope.Monitor.cs checks it). Each reply and each
// 802-byte scope frame (800 sample bytes + CRC) goes out in one write, replies never inside a frame.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace DriveStandIn
{
    class SerialLine
    {
        readonly Drive drive;
        readonly SerialPort port;
        readonly bool ascii;
        readonly bool verbose;

        /// <param name="ascii">answer only Modbus ASCII framing until high-speed mode (a drive set to ASCII)</param>
        public SerialLine(Drive drive, string path, bool ascii, bool verbose)
        {
            this.drive = drive;
            this.ascii = ascii;
            this.verbose = verbose;
            port = new SerialPort(path, LineBaud, Parity.None, 8, StopBits.One) { ReadTimeout = 50 };
        }

        int LineBaud => drive.HighSpeed ? Drive.HighSpeedBaud : drive.Get(9, 1) * 100;

        public static byte[] Crc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }

        static byte Lrc(IEnumerable<byte> data) => (byte)-data.Aggregate(0, (sum, b) => sum + b);

        public void Run()
        {
            port.Open();
            Console.WriteLine("drive stand-in on {0} at {1} baud, {2}", port.PortName, port.BaudRate, ascii ? "Modbus ASCII" : "Modbus RTU");
            var pending = new List<byte>();
            var chunk = new byte[4096];
            while (true)
            {
                int n;
                try { n = port.Read(chunk, 0, chunk.Length); }
                catch (TimeoutException)
                {
                    // A silent gap ends a frame: what is left is a broken one.
                    if (pending.Count > 0) Log("dropped " + Hex(pending));
                    pending.Clear();
                    lock (drive.Sync) SetLineSpeed();
                    continue;
                }
                pending.AddRange(chunk.Take(n));
                while (pending.Count > 0 && TakeFrame(pending)) { }
            }
        }

        /// <summary>Takes one request off the front of the buffer; false when it needs more bytes.</summary>
        bool TakeFrame(List<byte> pending)
        {
            if (pending[0] == ':')
            {
                int end = pending.IndexOf(0x0A);
                if (end < 0) return false;
                string text = Encoding.ASCII.GetString(pending.GetRange(1, end - 1).ToArray()).TrimEnd('\r');
                pending.RemoveRange(0, end + 1);
                byte[] bytes;
                try { bytes = Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray(); }
                catch (FormatException) { Log("bad ASCII frame :" + text); return true; }
                if (bytes.Length < 2 || Lrc(bytes.Take(bytes.Length - 1)) != bytes[bytes.Length - 1]) { Log("bad LRC :" + text); return true; }
                Answer(bytes.Take(bytes.Length - 1).ToArray(), true);
                return true;
            }
            const int length = 8;
            if (pending.Count < length) return false;
            byte[] frame = pending.GetRange(0, length).ToArray();
            byte[] crc = Crc(frame.Take(length - 2).ToArray());
            if (crc[0] != frame[length - 2] || crc[1] != frame[length - 1])
            {
                pending.RemoveAt(0);                                    // not a frame start: slide on
                return true;
            }
            pending.RemoveRange(0, length);
            Answer(frame.Take(length - 2).ToArray(), false);
            return true;
        }

        // The blocks DoTransfer and the scope poll all the time (Form1.cs, Scope.CursorsAndMonitorLoop.cs): logged only with -v.
        internal static readonly int[] Polled = { 0x2116, 0x2210, 0x2211, 0x2102, 0x2207, 0x2226, 0x2230 };

        void Answer(byte[] request, bool asciiFramed)
        {
            if (asciiFramed != ascii && !drive.HighSpeed || asciiFramed && drive.HighSpeed)
            {
                Log((asciiFramed ? "ASCII" : "RTU") + " request ignored: " + Hex(request));
                return;
            }
            // The 2 ms wait keeps the reply behind Form1.wait_for_ready's reset of receive_complete
            // (Form1.cs); while streaming the scope wants its reply at once (Scope.Monitor.cs).
            if (!drive.Streaming) Thread.Sleep(2);
            lock (drive.Sync)
            {
                bool wasHighSpeed = drive.HighSpeed;
                byte[] reply = drive.Handle(request, WriteFrame);
                if (verbose || !(request[1] == 0x03 && Polled.Contains(request[2] << 8 | request[3])))
                    Log(Hex(request) + " -> " + (reply == null ? "(silent)" : Hex(reply)));
                if (reply != null)
                {
                    byte[] bytes;
                    if (wasHighSpeed || drive.HighSpeed)
                    {
                        byte[] rtu = reply.Concat(Crc(reply)).ToArray();
                        bytes = new[] { (byte)rtu.Length }.Concat(rtu).ToArray();
                    }
                    else if (asciiFramed)
                        bytes = Encoding.ASCII.GetBytes(":" + string.Concat(reply.Select(b => b.ToString("X2"))) + Lrc(reply).ToString("X2") + "\r\n");
                    else
                        bytes = reply.Concat(Crc(reply)).ToArray();
                    port.Write(bytes, 0, bytes.Length);
                }
                SetLineSpeed();
            }
        }

        void SetLineSpeed()
        {
            if (port.BaudRate == LineBaud) return;
            port.BaudRate = LineBaud;
            Log("line speed " + port.BaudRate);
        }

        /// <summary>One scope frame: 800 sample bytes and their CRC, no count byte (Scope.Monitor.cs).</summary>
        void WriteFrame(byte[] samples)
        {
            byte[] bytes = samples.Concat(Crc(samples)).ToArray();
            port.Write(bytes, 0, bytes.Length);
        }

        internal static string Hex(IEnumerable<byte> bytes) => string.Join(" ", bytes.Select(b => b.ToString("X2")));

        static void Log(string text) => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
    }
}
