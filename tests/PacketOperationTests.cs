/*
 * Checks the PacketOperation helpers by their results: big-endian splitting and combining of
 * integers, bit tests, hex text, checksums, byte filtering and cutting a file into fixed-size
 * packets.
 */
using System.Collections.Generic;
using System.Linq;
using PacketOperation;
using Xunit;

public class PacketOperationTests
{
    [Fact]
    public void SplitAndCombineAreBigEndian()
    {
        // Bytes come out most significant first; -1 comes back as four 0xFF bytes, its
        // two's-complement form.
        Assert.Equal(new List<byte> { 0x12, 0x34, 0x56, 0x78 }, BytesOperation.split(0x12345678u));
        Assert.Equal(new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF }, BytesOperation.split(-1));
        Assert.Equal(new List<byte> { 0xAB, 0xCD }, BytesOperation.split((ushort)0xABCD));
        Assert.Equal(new List<byte> { 0x00, 0x01 }, BytesOperation.split((object)(short)1, typeof(short)));
        // The object overload returns an empty list for long, so only the types it handles give
        // bytes.
        Assert.Empty(BytesOperation.split((object)1L, typeof(long)));
        Assert.Equal(0x1234, BytesOperation.combine2bytes(0x12, 0x34));
        Assert.Equal(0x12345678u, BytesOperation.combine4bytes(0x12, 0x34, 0x56, 0x78));
        // Only the first four bytes are combined; the fifth is ignored.
        Assert.Equal(0x12345678u, BytesOperation.combine4bytes(new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A }));
        Assert.Equal(0x12345678u, BytesOperation.combine4bytes(new List<byte> { 0x12, 0x34, 0x56, 0x78 }));
    }

    [Fact]
    public void BitsHexStringsAndText()
    {
        Assert.True(BytesOperation.isBitTrue(0, 0x0001));
        Assert.True(BytesOperation.isBitTrue(15, 0x8000));
        Assert.False(BytesOperation.isBitTrue(1, 0x0001));
        // Two hex digits make one byte. The reverse writes each byte followed by a space, trailing
        // one included.
        Assert.Equal(new List<byte> { 0x0A, 0x1F }, BytesOperation.byteStrToArr("0A1F"));
        Assert.Equal("0A 1F ", BytesOperation.byteArrToStr(new byte[] { 0x0A, 0x1F }));
        Assert.Equal("AB", BytesOperation.ParseBytesToString(new byte[] { 0x41, 0x42 }));
        // Two bytes decode to one character, so the text is read with a multi-byte code page, not
        // ASCII.
        Assert.Equal("\u4e2d", BytesOperation.ParseBytesToString(new byte[] { 0xA4, 0xA4 }));
    }

    [Fact]
    public void CheckSumFilterAndSplit()
    {
        var sum = new CheckSum();
        // Worked: 1 + 2 = 3, its complement ~3 is 0xFFFFFFFC, and adding one gives 0xFFFFFFFD, the
        // negated sum.
        Assert.Equal(3u, sum.Sum(new byte[] { 1, 2 }));
        Assert.Equal(0xFFFFFFFCu, sum.Sum_Xor(new byte[] { 1, 2 }));
        Assert.Equal(0xFFFFFFFDu, sum.Sum_Xor_plus1(new byte[] { 1, 2 }));
        // Every 0x50 is dropped, wherever it occurs.
        Assert.Equal(new byte[] { 1, 2 }, new PacketFilter().Remove(0x50, new byte[] { 0x50, 1, 0x50, 2 }));

        var file = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        // Ten bytes in packets of four give three packets, and the last one holds two bytes plus
        // two 0xFF pad bytes.
        var padded = new PacketOperator().SplitBigFile(4, file, 0xFF);
        Assert.Equal(new[] { new byte[] { 0, 1, 2, 3 }, new byte[] { 4, 5, 6, 7 }, new byte[] { 8, 9, 0xFF, 0xFF } }, padded);
        // Without a pad byte, the last packet stays two bytes long.
        Assert.Equal(new byte[] { 8, 9 }, new PacketOperator().SplitBigFile(4, file).Last());
        // Eight bytes give exactly two packets, with no empty third.
        Assert.Equal(2, new PacketOperator().SplitBigFile(4, file.Take(8)).Count);
    }
}
