/*
 * Checks that PKTStruct builds EtherCAT frames and decodes them back, and that the SDO, mailbox
 * and CoE headers have their wire layout. It also checks that the logger writes buffered frames to
 * pcapng. Frame wraps ECATBuild with a broadcast destination, a fixed source and two zero-filled
 * per-datagram arrays. It can build onto a PKTStruct that already holds an SDOBuild request, and
 * the resulting bytes feed Decode. PcapngPackets parses the written logs and is also used by
 * EcatDriveTests.
 */
using System;
using System.IO;
using System.Linq;
using ECAT_Library.Logger;
using ECATspace;
using Xunit;
using static ECATspace.ECAT;

public class EcatFrameTests
{
    static readonly byte[] Broadcast = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
    static readonly byte[] Master = { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 };

    /// <summary>
    /// When pkt comes from SDOBuild, the APWR datagram goes out with the 192-byte mailbox although
    /// its data array is empty, as the length checks below show.
    /// </summary>
    static PKTStruct Frame(CmdEnum[] cmd, ushort[] offset, byte[][] data, PKTStruct pkt = null)
    {
        pkt = pkt ?? new PKTStruct();
        pkt.ECATBuild(Broadcast, Master, cmd, new byte[cmd.Length], new short[cmd.Length], offset, data);
        return pkt;
    }

    [Fact]
    public void MailboxFrameBuildsAndDecodesBack()
    {
        var sent = new PKTStruct();
        sent.SDOBuild(0x2210, 0, Enumerable.Range(1, 10).Select(i => (byte)i).ToArray(), CoEHeader.Services.SDO_Req, SDOHeader.TranType.NormalTran, SDOHeader.CmdSpec.DldReq);
        Frame(new[] { CmdEnum.APWR, CmdEnum.NOP }, new ushort[] { 0x1000, 0 }, new[] { new byte[0], new byte[1] }, sent);
        byte[] frame = sent.All_Data.ToArray();

        // Each datagram is a 10-byte header, its data and a 2-byte working counter. So 14 + 2 +
        // (12 + 192) + (12 + 1) = 233 bytes.
        Assert.Equal(14 + 2 + 12 + 192 + 12 + 1, frame.Length);
        // After EtherType 88A4, the EtherCAT header carries the 217 datagram bytes (204 + 13) in
        // its low 11 bits and type 1 in its top nibble, hence 0x10.
        Assert.Equal(new byte[] { 0x88, 0xA4, 217 & 0xFF, 0x10 }, frame.Skip(12).Take(4));
        // Byte 7 of a datagram header holds the high bits of its length word; 16 + 7 lies in the
        // first header, and 16 + 12 + 192 + 7 in the second.
        Assert.Equal(0x80, frame[16 + 7] & 0x80); // more datagrams follow the mailbox write
        Assert.Equal(0, frame[16 + 12 + 192 + 7] & 0x80); // cleared on the last one

        var got = new PKTStruct();
        Assert.Equal(ProtocolType.ECAT, got.Decode(frame));
        Assert.Equal(2, got.datagram.Count);
        Assert.Equal(0x1000, got.datagram[0].header.Offset);
        Assert.Equal(192, got.datagram[0].header.Length);
        // mailbox header (length 2 + 18), CoE SDO request, normal download of 10 bytes, then zeros
        Assert.Equal(new byte[] { 20, 0, 0, 0, 0, 3, 0x00, 0x20, 0x21, 0x10, 0x22, 0x00, 10, 0, 0, 0, 1, 2 }, got.datagram[0].Data.Take(18));
        // 6 mailbox + 2 CoE + 8 SDO header + 10 data bytes = 26; the rest of the 192-byte mailbox
        // is zero padding.
        Assert.All(got.datagram[0].Data.Skip(26), b => Assert.Equal(0, b));
        Assert.Equal(CmdEnum.NOP, (CmdEnum)got.datagram[1].header.Cmd);
    }

    [Fact]
    public void DecodeReadsMailboxRepliesAndRejectsOthers()
    {
        byte[] mbx = new byte[192];
        mbx[0] = 10;
        mbx[8] = 0x80;
        // The mailbox length 10 covers the CoE header and the 8 SDO bytes. Command byte 0x80 at
        // offset 8 marks an abort, and bytes 12 to 15, read little-endian, give 0x08000020.
        mbx[12] = 0x20; mbx[15] = 0x08;
        var reply = new PKTStruct();
        Assert.Equal(ProtocolType.ECAT, reply.Decode(Frame(new[] { CmdEnum.APRD }, new ushort[] { 0x10C0 }, new[] { mbx }).All_Data.ToArray()));
        Assert.Equal(SDO_Comm.AbortTransfer, reply.SDO_Resp);
        Assert.Equal(0x08000020u, reply.AbortCode);

        mbx[8] = 0x43;
        reply.Decode(Frame(new[] { CmdEnum.APRD }, new ushort[] { 0x10C0 }, new[] { mbx }).All_Data.ToArray());
        Assert.Equal(SDO_Comm.UpResp, reply.SDO_Resp);

        byte[] frame = Frame(new[] { CmdEnum.APRD }, new ushort[] { 0x130 }, new[] { new byte[2] }).All_Data.ToArray();
        // A frame one byte short of its declared length is not recognised.
        Assert.Equal(ProtocolType.UnRecognized, new PKTStruct().Decode(frame.Take(frame.Length - 1).ToArray()));
        // Changing the EtherType from 88A4 to 0800 also makes Decode reject it.
        frame[12] = 0x08; frame[13] = 0x00;
        Assert.Equal(ProtocolType.UnRecognized, new PKTStruct().Decode(frame));
    }

    [Fact]
    public void HeadersHaveTheirWireLayout()
    {
        // Command byte 0x23 combines download request (0x20), expedited (0x02) and size indicated
        // (0x01) with size bits 0 for four bytes. The index follows little-endian as 00 22.
        Assert.Equal(new byte[] { 0x23, 0x00, 0x22, 0x00, 0xEE, 0, 0, 0 },
            new SDOHeader(1, SDOHeader.TranType.ExpedTran, SDOHeader.DataSize.byte4, 0, SDOHeader.CmdSpec.DldReq, 0x2200, 0, new byte[] { 0xEE, 0, 0, 0 }).GetSDO());
        var upload = new SDOHeader(0, SDOHeader.TranType.NormalTran, SDOHeader.DataSize.byte4, 0, SDOHeader.CmdSpec.Upload, 0x3FFF, 5, new byte[0]);
        Assert.Equal(new byte[] { 0x40, 0xFF, 0x3F, 5, 0, 0, 0, 0 }, upload.GetSDO());
        Assert.Equal(new byte[] { 0x2B, 0x01, 0x60, 2, 0x34, 0x12, 0, 0 }, new SDOHeader(0x2B, 0x6001, 2, new byte[] { 0x34, 0x12, 0, 0 }).GetSDO());
        // The 8 passed in comes out as length 10, 2 more for the CoE header, with type CoE (3) in
        // byte 5.
        Assert.Equal(new byte[] { 10, 0, 0, 0, 0, 3 }, new MbxHeader(8, 0, MbxHeader.Types.CoE).GetHeader());
        // The service sits in the top nibble of the second byte: SDO_Resp gives 0x30.
        Assert.Equal(new byte[] { 0x00, 0x30 }, new CoEHeader(CoEHeader.Services.SDO_Resp).GetHeader());
        Assert.Equal(new byte[] { 0xFF, 0x00, 0xA4 }, HexStrToByteArray("ff 00 A4"));
    }

    [Fact]
    public void LoggerWritesBufferedFramesToPcapng()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ecat-log-" + Guid.NewGuid());
        string cwd = Environment.CurrentDirectory;
        Directory.CreateDirectory(Path.Combine(dir, "Logs"));
        try
        {
            Environment.CurrentDirectory = dir;
            for (int i = 0; i < 3; i++)
            {
                File.WriteAllText(Path.Combine(dir, "Logs", "old" + i), "");
                // The three files are dated 10, 9 and 8 days ago, so old0 is the oldest.
                File.SetLastWriteTime(Path.Combine(dir, "Logs", "old" + i), DateTime.Now.AddDays(i - 10));
            }
            var logger = new ECAT_Logger("Logs", 2);
            logger.EndLogger();
            // With a limit of 2, EndLogger removes the oldest file even though it has nothing to
            // write.
            Assert.Equal(2, Directory.GetFiles("Logs").Length); // nothing buffered: pruned, no new file
            Assert.False(File.Exists(Path.Combine("Logs", "old0")));

            byte[][] frames = { new byte[] { 1, 2, 3, 4, 5 }, Enumerable.Repeat((byte)0xA5, 60).ToArray() };
            foreach (var f in frames)
                logger.LogPcapngData(f);
            logger.EndLogger();
            // Only the newly written log matches Log*.pcapng; the two old files remain alongside
            // it.
            string log = Directory.GetFiles("Logs", "Log*.pcapng").Single();
            var packets = PcapngPackets(File.ReadAllBytes(log));
            Assert.Equal(frames, packets.Select(p => p.Item2));
            Assert.InRange(packets[0].Item1, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 1);
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
            Directory.Delete(dir, true);
        }
    }

    /// <summary>Enhanced packet blocks of a pcapng file: (seconds, data).</summary>
    internal static System.Collections.Generic.List<Tuple<long, byte[]>> PcapngPackets(byte[] file)
    {
        var list = new System.Collections.Generic.List<Tuple<long, byte[]>>();
        // Every pcapng file starts with a section header block whose type is 0x0A0D0D0A.
        Assert.Equal(0x0A0D0D0Au, BitConverter.ToUInt32(file, 0));
        // Offset 4 of each block holds its total length, which steps to the next block; a corrupt
        // length would throw or loop.
        for (int at = 0; at < file.Length; at += BitConverter.ToInt32(file, at + 4))
        {
            // Only enhanced packet blocks (type 6) carry frames; the other blocks are skipped.
            if (BitConverter.ToUInt32(file, at) != 6)
                continue;
            // The timestamp's high 32 bits are at offset 12 and its low 32 at offset 16; the code
            // treats it as microseconds.
            ulong micros = ((ulong)BitConverter.ToUInt32(file, at + 12) << 32) | BitConverter.ToUInt32(file, at + 16);
            // The captured length at offset 20 gives how many data bytes to take from offset 28.
            list.Add(Tuple.Create((long)(micros / 1000000), file.Skip(at + 28).Take(BitConverter.ToInt32(file, at + 20)).ToArray()));
        }
        return list;
    }
}
