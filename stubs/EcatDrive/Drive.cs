// Stand-in for the drive as an EtherCAT slave: the state it answers from. It holds the slave
// controller's registers and memory (AL state, EEPROM interface, sync managers, the two mailboxes),
// an EEPROM image, and a CoE object dictionary with the firmware update objects that the EtherCAT
// library and the firmware updater use. README.md describes the objects and the image checksum.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EcatDrive
{
    public class Drive
    {
        const int Sm0 = 0x1000, Sm1 = 0x10C0, MbxSize = 0xC0;
        static readonly byte[] EnterBootCommand = { 0x01, 0x01, 0x00, 0x01, 0x00, 0x06, 0x55, 0x55, 0x55, 0x55, 0x00, 0x01 };

        readonly byte[] mem = new byte[0x2000];
        readonly byte[] eeprom = new byte[2048];
        readonly Dictionary<int, byte[]> objects = new Dictionary<int, byte[]>();
        bool boot;
        public bool WrongPlaintext; // --wrong-plaintext: 0x3FFF:5 answers a plaintext that is one bit off
        bool? restartToBoot;   // restart once the pending answer has been read
        int handshake;         // 0x2200 steps seen in order: EE, BB, DD
        byte[] image;          // announced at 0x2201
        int filled, packetSize;

        public Drive()
        {
            mem[0x130] = 0x01;
            mem[0x502] = 0x40; // bit 6: the EEPROM is read 8 bytes at a time
            objects[Key(0x3FFF, 1)] = new byte[] { 0, 0, 0, 1 };
            objects[Key(0x3FFF, 2)] = new byte[] { 0, 0, 0, 2 };
        }

        static int Key(int index, int sub) => index << 8 | sub;

        static uint BigEndian(byte[] b, int at) => (uint)(b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]);

        /// <summary>
        /// The reply to one frame: the same frame with each position-addressed read or write to this
        /// slave served and its working counter raised. Null when the first working counter is not
        /// 0 (a reply, not a request) or the frame is not EtherCAT.
        /// </summary>
        public byte[] Answer(byte[] frame)
        {
            if (frame.Length < 28 || frame[12] != 0x88 || frame[13] != 0xA4)
                return null;
            byte[] reply = (byte[])frame.Clone();
            for (int p = 16; ;)
            {
                if (p + 12 > reply.Length)
                    return null;
                int cmd = reply[p], adp = reply[p + 2] | reply[p + 3] << 8, ado = reply[p + 4] | reply[p + 5] << 8;
                int word = reply[p + 6] | reply[p + 7] << 8, len = word & 0x7FF, wc = p + 10 + len;
                if (wc + 2 > reply.Length || p == 16 && (reply[wc] | reply[wc + 1]) != 0)
                    return null;
                if (adp == 0 && (cmd == 1 || cmd == 2))
                {
                    if (cmd == 1)
                        Read(ado, reply, p + 10, len);
                    else
                        Write(ado, reply, p + 10, len);
                    reply[wc]++;
                }
                if ((word & 0x8000) == 0)
                    return reply;
                p = wc + 2;
            }
        }

        void Read(int ado, byte[] f, int at, int len)
        {
            Array.Copy(mem, Math.Min(ado, mem.Length), f, at, Math.Max(0, Math.Min(len, mem.Length - ado)));
            if (ado == Sm1 && (mem[0x80D] & 0x08) != 0)
            {
                mem[0x80D] &= 0xF7;
                if (restartToBoot != null)
                    Restart(restartToBoot.Value);
            }
        }

        void Write(int ado, byte[] f, int at, int len)
        {
            // A mailbox write keeps only what fits in SM0; the SM1 status byte is read-only.
            int end = Math.Min(ado < Sm1 ? Math.Min(ado + len, Sm1) : ado + len, mem.Length);
            byte smStatus = mem[0x80D];
            if (ado < end)
                Array.Copy(f, at, mem, ado, end - ado);
            mem[0x80D] = smStatus;
            mem[0x502] |= 0x40;
            if (ado <= 0x120 && 0x120 < ado + len)
                Control(mem[0x120] & 0x0F);
            if (ado <= 0x503 && 0x503 < ado + len)
                Eeprom(mem[0x503] & 0x07);
            if (ado == Sm0 && mem[0x130] == 0x02)
                Mailbox();
        }

        /// <summary>AL control: Pre-Op is refused (status Init + error) unless SM0/SM1 are set as the mailboxes.</summary>
        void Control(int state)
        {
            bool mailboxes = mem.Skip(0x800).Take(4).SequenceEqual(new byte[] { 0x00, 0x10, MbxSize, 0 })
                && mem.Skip(0x808).Take(4).SequenceEqual(new byte[] { 0xC0, 0x10, MbxSize, 0 });
            mem[0x130] = (byte)(state == 0x02 && !mailboxes ? 0x11 : state);
            mem[0x134] = (byte)(mem[0x130] == 0x11 ? 0x16 : 0);
        }

        /// <summary>EEPROM command in 0x503 (1 read, 2 write) at the word address in 0x504; done at once.</summary>
        void Eeprom(int command)
        {
            int at = (mem[0x504] | mem[0x505] << 8) * 2 % eeprom.Length;
            if (command == 1)
                for (int i = 0; i < 8; i++)
                    mem[0x508 + i] = eeprom[(at + i) % eeprom.Length];
            if (command == 2)
            {
                eeprom[at] = mem[0x508];
                eeprom[at + 1] = mem[0x509];
            }
            mem[0x503] = 0;
        }

        /// <summary>Answers the CoE SDO request in SM0 into SM1 and marks SM1 full.</summary>
        void Mailbox()
        {
            int length = Math.Min(mem[Sm0] | mem[Sm0 + 1] << 8, MbxSize - 6);
            byte[] sdo = mem.Skip(Sm0 + 8).Take(Math.Max(length - 2, 8)).ToArray();
            byte[] answer;
            try
            {
                answer = Sdo(sdo);
            }
            catch (Exception)
            {
                answer = Abort(sdo[1] | sdo[2] << 8, sdo[3], 0x08000000);
            }
            Array.Clear(mem, Sm1, MbxSize);
            mem[Sm1] = (byte)(answer.Length + 2);
            mem[Sm1 + 5] = 0x03;
            mem[Sm1 + 7] = 0x30;
            answer.CopyTo(mem, Sm1 + 8);
            mem[0x80D] |= 0x08;
        }

        byte[] Sdo(byte[] r)
        {
            int cmd = r[0], index = r[1] | r[2] << 8, sub = r[3];
            if (cmd >> 5 == 2)
                return Upload(index, sub);
            if (cmd >> 5 != 1)
                return Abort(index, sub, 0x05040001);
            byte[] data = (cmd & 0x02) != 0
                ? r.Skip(4).Take((cmd & 0x01) != 0 ? 4 - (cmd >> 2 & 3) : 4).ToArray()
                : r.Skip(8).Take((int)BitConverter.ToUInt32(r, 4)).ToArray();
            uint code = Download(index, sub, data);
            return code != 0 ? Abort(index, sub, code) : new byte[] { 0x60, r[1], r[2], r[3], 0, 0, 0, 0 };
        }

        static byte[] Abort(int index, int sub, uint code)
        {
            return new byte[] { 0x80, (byte)index, (byte)(index >> 8), (byte)sub }.Concat(BitConverter.GetBytes(code)).ToArray();
        }

        /// <summary>Expedited answer (0x4B for 2 bytes, else 0x43) up to 4 bytes, normal (0x41) above.</summary>
        byte[] Upload(int index, int sub)
        {
            byte[] value;
            if (index == 0x2200)
                value = image != null && filled == image.Length ? new byte[] { 0x03, 0x02, 0, 0 } : new byte[4];
            else if (!objects.TryGetValue(Key(index, sub), out value))
                return Abort(index, sub, 0x06020000);
            var answer = new List<byte> { (byte)(value.Length == 2 ? 0x4B : 0x43), (byte)index, (byte)(index >> 8), (byte)sub };
            if (value.Length > 4)
            {
                answer[0] = 0x41;
                answer.AddRange(BitConverter.GetBytes(value.Length));
            }
            answer.AddRange(value);
            answer.AddRange(new byte[Math.Max(0, 8 - answer.Count)]);
            return answer.ToArray();
        }

        /// <summary>Stores or acts on a download; returns 0 or the abort code.</summary>
        uint Download(int index, int sub, byte[] data)
        {
            switch (index)
            {
                case 0x2200:
                    int step = Array.IndexOf(new byte[] { 0xEE, 0xBB, 0xDD }, data[0]);
                    if (step < 0 || step > 0 && step != handshake)
                        return 0x08000022;
                    handshake = step + 1;
                    if (step == 0)
                        image = null;
                    return 0;
                case 0x2201:
                    if (handshake != 3)
                        return 0x08000022;
                    image = new byte[BitConverter.ToInt32(data, 0)];
                    filled = packetSize = handshake = 0;
                    return 0;
                case 0x2210:
                    if (image == null)
                        return 0x08000022;
                    return boot ? Packet(data) : Block(data);
                case 0x2202:
                    if (image == null || filled != image.Length)
                        return 0x08000022;
                    if (data.Length != 4 || BigEndian(data, 0) != ImageChecksum())
                        return 0x08000000;
                    restartToBoot = false;
                    return 0;
                case 0x3FFF when sub == 4:
                    if (data.Length == 24)
                    {
                        var key = Enumerable.Range(0, 4).Select(i => BigEndian(data, i * 4)).ToArray();
                        var v = new[] { BigEndian(data, 16), BigEndian(data, 20) };
                        XteaDecrypt(v, key);
                        v[0] ^= WrongPlaintext ? 1u : 0u;
                        objects[Key(0x3FFF, 5)] = new byte[] { 0x00, 0x08 }.Concat(v.SelectMany(w => new[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w })).ToArray();
                        return 0;
                    }
                    if (!data.SequenceEqual(EnterBootCommand))
                        return 0x06070010;
                    restartToBoot = true;
                    return 0;
                case 0x3FFF when sub != 3:
                    return 0x06010002;
                default:
                    objects[Key(index, sub)] = data;
                    return 0;
            }
        }

        /// <summary>Boot loader packet: [index u32 BE][data][checksum u16 BE], data + checksum summing to 0 (mod 65536).</summary>
        uint Packet(byte[] p)
        {
            if (p.Length < 6)
                return 0x08000000;
            int n = p.Length - 6;
            if ((p.Skip(4).Take(n).Sum(b => b) + (p[n + 4] << 8 | p[n + 5]) & 0xFFFF) != 0)
                return 0x08000000;
            long index = BigEndian(p, 0);
            if (index == 0)
                packetSize = n;
            long at = index * (packetSize > 0 ? packetSize : n);
            if (at >= image.Length || at + n > image.Length)
                return 0x08000020;
            Array.Copy(p, 4, image, at, n);
            filled = (int)Math.Max(filled, at + n);
            return 0;
        }

        /// <summary>Application-mode (old) transfer: plain blocks appended in order, cut at the announced length.</summary>
        uint Block(byte[] data)
        {
            int n = Math.Min(data.Length, image.Length - filled);
            Array.Copy(data, 0, image, filled, n);
            filled += n;
            return 0;
        }

        /// <summary>
        /// Two's complement of the byte sum of the image XTEA-decrypted with an all-zero key, block
        /// by block (two big-endian words per 8 bytes).
        /// </summary>
        uint ImageChecksum()
        {
            uint sum = 0;
            for (int i = 0; i + 8 <= image.Length; i += 8)
            {
                var v = new[] { BigEndian(image, i), BigEndian(image, i + 4) };
                XteaDecrypt(v, new uint[4]);
                foreach (uint w in v)
                    sum += (w >> 24) + (w >> 16 & 0xFF) + (w >> 8 & 0xFF) + (w & 0xFF);
            }
            return ~sum + 1;
        }

        /// <summary>Standard XTEA decryption, 32 cycles, in place.</summary>
        static void XteaDecrypt(uint[] v, uint[] key)
        {
            const uint delta = 0x9E3779B9;
            uint v0 = v[0], v1 = v[1], sum = unchecked(delta * 32);
            for (int i = 0; i < 32; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
                sum -= delta;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
            }
            v[0] = v0;
            v[1] = v1;
        }

        void Restart(bool toBoot)
        {
            restartToBoot = null;
            boot = toBoot;
            objects[Key(0x3FFF, 1)] = new byte[] { 0, 0, 0, (byte)(boot ? 0 : 1) };
            mem[0x130] = 0x01;
            Array.Clear(mem, 0x800, 16);
            if (boot)
                image = null;
        }
    }
}
