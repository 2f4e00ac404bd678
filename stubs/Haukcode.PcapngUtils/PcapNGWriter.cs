// Stand-in for the pcapng writer library (Haukcode.PcapngUtils) that ECAT_Logger uses: the types it
// calls, in the namespaces its usings name, writing a real pcapng file: a section header, one
// Ethernet interface description, and one enhanced packet block a packet.
using System;
using System.IO;
using Haukcode.PcapngUtils.Common;
using Haukcode.PcapngUtils.Pcap;
using Haukcode.PcapngUtils.PcapNG.BlockTypes.EnhancedPacket;
using Haukcode.PcapngUtils.PcapNG.OptionTypes;

namespace Haukcode.PcapngUtils.Common
{
    public class PcapPacket
    {
        public uint Seconds;
        public uint Microseconds;
        public byte[] Data;
        public int InterfaceId;

        public PcapPacket(uint seconds, uint microseconds, byte[] data, int interfaceId)
        {
            Seconds = seconds;
            Microseconds = microseconds;
            Data = data;
            InterfaceId = interfaceId;
        }
    }
}

namespace Haukcode.PcapngUtils.Pcap
{
    public enum LinkTypes : ushort
    {
        Ethernet = 1,
    }
}

namespace Haukcode.PcapngUtils.PcapNG.OptionTypes
{
    public static class Block
    {
        /// <summary>Writes one block: type, total length, body padded to 4 bytes, total length.</summary>
        public static void Write(BinaryWriter w, uint type, byte[] body)
        {
            int padded = (body.Length + 3) & ~3;
            uint total = (uint)(12 + padded);
            w.Write(type);
            w.Write(total);
            w.Write(body);
            w.Write(new byte[padded - body.Length]);
            w.Write(total);
        }
    }
}

namespace Haukcode.PcapngUtils.PcapNG.BlockTypes.EnhancedPacket
{
    public static class EnhancedPacketBlock
    {
        public static byte[] Body(PcapPacket packet)
        {
            // Timestamps are in microseconds (the interface's default resolution).
            ulong stamp = (ulong)packet.Seconds * 1000000UL + packet.Microseconds;
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write(0u); // interface 0: the only one this file describes
                w.Write((uint)(stamp >> 32));
                w.Write((uint)stamp);
                w.Write((uint)packet.Data.Length);
                w.Write((uint)packet.Data.Length);
                w.Write(packet.Data);
                return ms.ToArray();
            }
        }
    }
}

namespace Haukcode.PcapngUtils.PcapNG
{
    public class PcapNGWriter : IDisposable
    {
        private readonly BinaryWriter writer;

        public PcapNGWriter(string path, bool reverseByteOrder)
        {
            writer = new BinaryWriter(File.Create(path));
            var shb = new MemoryStream();
            var s = new BinaryWriter(shb);
            s.Write(0x1A2B3C4Du);
            s.Write((ushort)1);
            s.Write((ushort)0);
            s.Write(-1L);
            Block.Write(writer, 0x0A0D0D0A, shb.ToArray());
            var idb = new MemoryStream();
            var i = new BinaryWriter(idb);
            i.Write((ushort)LinkTypes.Ethernet);
            i.Write((ushort)0);
            i.Write(0u);
            Block.Write(writer, 1, idb.ToArray());
        }

        public void WritePacket(PcapPacket packet)
        {
            Block.Write(writer, 6, EnhancedPacketBlock.Body(packet));
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
