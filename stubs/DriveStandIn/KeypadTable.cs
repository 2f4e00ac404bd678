// Plain stand-in for a keypad (a device) that holds a copy of the drive's parameter table, as
// VFD_Soft's "Read Keypad Table" (cc01.cs) reads it over the keypad's own serial line
// (Modbus RTU, CRC as PublicFunction.GetCRC). Started with --keypad-table; the table is the drive
// stand-in's parameter table as it stands at start, copied "now".
//   unit FF  03 2150 x3   file number, version, size          03 2110 x1  bit 13: file copy enabled
//            10 2012 x2   (1, 1) enables the copy              06 2010 8   ends the session
//   unit U   03 ...       the file (U = file number's low byte): r0 type, r1 drive type 21,
//            r2 firmware x100, r3 min<<8|sec, r4 hour, r5 month<<8|day, r6 year, r15 data offset 40,
//            r16 groups, r17 parameters, r18+k group k's count; from 40 + 300k three words per
//            parameter: address (group<<8|index), value, attribute.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace DriveStandIn
{
    class KeypadTable
    {
        const int FileNumber = 1, DataOffset = 40;
        readonly ushort[] file;
        readonly SerialPort port;
        bool copyEnabled;

        public KeypadTable(Drive drive, string path)
        {
            List<Parameter>[] groups = drive.Groups;
            file = new ushort[DataOffset + 300 * groups.Length];
            DateTime t = DateTime.Now;
            ushort[] header = { 1, 21, drive.Get(9, 39), (ushort)(t.Minute << 8 | t.Second), (ushort)t.Hour,
                                (ushort)(t.Month << 8 | t.Day), (ushort)t.Year };
            header.CopyTo(file, 0);
            file[15] = DataOffset;
            file[16] = (ushort)groups.Length;
            file[17] = (ushort)groups.Sum(g => g.Count);
            for (int k = 0; k < groups.Length; k++)
            {
                file[18 + k] = (ushort)groups[k].Count;
                for (int j = 0; j < groups[k].Count; j++)
                {
                    int at = DataOffset + 300 * k + 3 * j;
                    file[at] = (ushort)(k << 8 | j);
                    file[at + 1] = groups[k][j].Value;
                    file[at + 2] = groups[k][j].Attribute;
                }
            }
            port = new SerialPort(path, 19200, Parity.None, 8, StopBits.One) { ReadTimeout = 50 };
        }

        public void Run()
        {
            port.Open();
            Console.WriteLine("keypad stand-in on {0}: table of {1} parameters in file {2}", port.PortName, file[17], FileNumber);
            var pending = new List<byte>();
            var chunk = new byte[1024];
            while (true)
            {
                try { pending.AddRange(chunk.Take(port.Read(chunk, 0, chunk.Length))); }
                catch (TimeoutException) { pending.Clear(); continue; }
                while (pending.Count >= 8)
                {
                    int length = pending[1] == 0x10 ? 9 + pending[6] : 8;
                    if (pending.Count < length) break;
                    byte[] frame = pending.GetRange(0, length).ToArray();
                    byte[] crc = SerialLine.Crc(frame.Take(length - 2).ToArray());
                    if (crc[0] != frame[length - 2] || crc[1] != frame[length - 1]) { pending.RemoveAt(0); continue; }
                    pending.RemoveRange(0, length);
                    byte[] reply = Answer(frame);
                    Console.WriteLine(SerialLine.Hex(frame) + " -> " + SerialLine.Hex(reply));
                    byte[] bytes = reply.Concat(SerialLine.Crc(reply)).ToArray();
                    port.Write(bytes, 0, bytes.Length);
                }
            }
        }

        byte[] Answer(byte[] frame)
        {
            byte unit = frame[0], fc = frame[1];
            int address = frame[2] << 8 | frame[3], count = frame[4] << 8 | frame[5];
            if (unit == 0xFF && fc == 0x03 && address == 0x2150 && count == 3)
                return Drive.Registers(unit, new ushort[] { FileNumber, 1, (ushort)file.Length });
            if (unit == 0xFF && fc == 0x03 && address == 0x2110 && count == 1)
                return Drive.Registers(unit, new[] { (ushort)(copyEnabled ? 0x2000 : 0) });
            if (unit == 0xFF && fc == 0x10 && address == 0x2012 && count == 2)
            {
                copyEnabled = (frame[7] << 8 | frame[8]) == 1 && (frame[9] << 8 | frame[10]) == 1;
                return frame.Take(6).ToArray();
            }
            if (unit == 0xFF && fc == 0x06 && address == 0x2010)
            {
                copyEnabled = false;
                return frame.Take(6).ToArray();
            }
            if (unit == (FileNumber & 0xFF) && fc == 0x03 && copyEnabled && count >= 1 && count <= 125 && address + count <= file.Length)
                return Drive.Registers(unit, file.Skip(address).Take(count));
            return new byte[] { unit, (byte)(fc | 0x80), 0x02 };
        }
    }
}
