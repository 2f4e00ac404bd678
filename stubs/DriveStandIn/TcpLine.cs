// The drive stand-in's Ethernet card: Modbus TCP on port 502 for the same drive state (Drive.cs),
// and the scope stream by UDP. Each request is an MBAP header (transaction id, protocol 0, length
// of unit + PDU; Form1.Send_Data_Ethernet) and [unit, fc, ...]; each reply copies the transaction
// id. What the card answers itself (VFD_Soft's callers in brackets):
//   unit 0, fc 06 regs 50-52   the PC's UDP port and IPv4 address for the stream (Com_Port.cs)
//   fc 63 count 1              a parameter record, answered as fc 03 count 0x0F with fc 63 (Form1.cs)
//   fc 70                      high-speed mode; the 6-byte ack ends in the mode the card was in,
//                              1 high speed or 0 low speed (Com_Port.cs, MNTR_TCP_RoutineTask)
//   fc 79 (4-byte PDU)         echoed (Com_Port.cs, Form1.cs)
// From fc 71 on, every 100 ms the 100 samples of 1 ms (times_mutiple 5, Scope.Record.cs; the
// drive samples every 200 us, so every fifth sample) go out as one 800-byte frame in five UDP
// datagrams of 160 bytes to the PC's address and port (Scope.Monitor.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DriveStandIn
{
    class TcpLine
    {
        public const int Port = 502;
        const int Datagram = 160;

        readonly Drive drive;
        readonly IPAddress address;
        readonly bool verbose;
        readonly Socket udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        readonly ushort[] cardRegisters = new ushort[64];
        readonly List<byte> samples = new List<byte>(800);
        int sampleCount;

        public TcpLine(Drive drive, string address, bool verbose)
        {
            this.drive = drive;
            this.address = IPAddress.Parse(address);
            this.verbose = verbose;
        }

        public void Start()
        {
            var listener = new TcpListener(address, Port);
            listener.Start();
            Console.WriteLine("drive stand-in on Modbus TCP {0}:{1}", address, Port);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            Log("connection from " + client.Client.RemoteEndPoint);
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var header = new byte[6];
                while (ReadAll(stream, header))
                {
                    var request = new byte[header[4] << 8 | header[5]];
                    if (!ReadAll(stream, request)) break;
                    if (!drive.Streaming) Thread.Sleep(2);   // as SerialLine: behind Form1.wait_for_ready's reset
                    byte[] reply = Answer(request);
                    if (reply == null) continue;
                    var packet = new byte[6 + reply.Length];
                    packet[0] = header[0];
                    packet[1] = header[1];
                    packet[4] = (byte)(reply.Length >> 8);
                    packet[5] = (byte)reply.Length;
                    reply.CopyTo(packet, 6);
                    try { stream.Write(packet, 0, packet.Length); }
                    catch (System.IO.IOException) { break; }
                }
            }
            Log("connection closed");
        }

        static bool ReadAll(NetworkStream stream, byte[] buffer)
        {
            try
            {
                for (int got = 0, n; got < buffer.Length; got += n)
                    if ((n = stream.Read(buffer, got, buffer.Length - got)) == 0) return false;
                return true;
            }
            catch (System.IO.IOException) { return false; }
        }

        // The polled blocks (SerialLine.Polled) and the routine 0x70 (card already in high speed) are logged only with -v.
        byte[] Answer(byte[] request)
        {
            byte[] reply;
            lock (drive.Sync)
            {
                if (request.Length == 6 && request[0] == 0 && request[1] == 0x06)
                {
                    int register = request[2] << 8 | request[3];
                    if (register >= cardRegisters.Length) reply = new byte[] { 0, 0x86, 0x02 };
                    else { cardRegisters[register] = (ushort)(request[4] << 8 | request[5]); reply = request; }
                }
                else if (request.Length == 4 && request[1] == 0x79)
                    reply = request;
                else if (request.Length >= 6 && request[1] == 0x63)
                {
                    reply = drive.Handle(new byte[] { request[0], 0x03, request[2], request[3], 0x00, 0x0F }, Frame);
                    if (reply != null) reply[1] = (byte)(0x63 | reply[1] & 0x80);
                }
                else
                {
                    bool wasHighSpeed = drive.HighSpeed;
                    reply = drive.Handle(request, Frame);
                    if (reply != null && request[1] == 0x70) { reply = (byte[])reply.Clone(); reply[5] = (byte)(wasHighSpeed ? 1 : 0); }
                    if (request.Length >= 2 && request[1] == 0x71) { samples.Clear(); sampleCount = 0; }
                }
            }
            bool polled = request.Length >= 6 && (request[1] == 0x03 && SerialLine.Polled.Contains(request[2] << 8 | request[3]) || request[1] == 0x70 && reply != null && reply[5] == 1);
            if (verbose || !polled)
                Log(SerialLine.Hex(request) + " -> " + (reply == null ? "(silent)" : SerialLine.Hex(reply)));
            return reply;
        }

        /// <summary>The drive's 800-byte frame of 100 samples at 200 us: keeps every fifth sample and sends each 100 of them.</summary>
        void Frame(byte[] frame)
        {
            for (int i = 0; i < frame.Length; i += 8, sampleCount++)
            {
                if (sampleCount % 5 != 0) continue;
                samples.AddRange(frame.Skip(i).Take(8));
                if (samples.Count < 800) continue;
                var to = new IPEndPoint(new IPAddress(new[] { (byte)(cardRegisters[51] >> 8), (byte)cardRegisters[51], (byte)(cardRegisters[52] >> 8), (byte)cardRegisters[52] }), cardRegisters[50]);
                byte[] bytes = samples.ToArray();
                for (int offset = 0; offset < bytes.Length; offset += Datagram)
                    udp.SendTo(bytes, offset, Datagram, SocketFlags.None, to);
                samples.Clear();
            }
        }

        static void Log(string text) => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + "tcp " + text);
    }
}
