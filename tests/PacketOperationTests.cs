using System.Collections.Generic;
using PacketOperation;
using Xunit;

public class PacketOperationTests
{
    [Fact]
    public void SplitAndCombineAreBigEndian()
    {
        Assert.Equal(new List<byte> { 0x12, 0x34, 0x56, 0x78 }, BytesOperation.split(0x12345678u));
        Assert.Equal(new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF }, BytesOperation.split(-1));
        Assert.Equal(new List<byte> { 0xAB, 0xCD }, BytesOperation.split((ushort)0xABCD));
        Assert.Equal(new List<byte> { 0x00, 0x01 }, BytesOperation.split((object)(short)1, typeof(short)));
        Assert.Empty(BytesOperation.split((object)1L, typeof(long)));
        Assert.Equal(0x1234, BytesOperation.combine2bytes(0x12, 0x34));
        Assert.Equal(0x12345678u, BytesOperation.combine4bytes(0x12, 0x34, 0x56, 0x78));
        Assert.Equal(0x12345678u, BytesOperation.combine4bytes(new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A }));
        Assert.Equal(0x12345678u, BytesOperation.combine4bytes(new List<byte> { 0x12, 0x34, 0x56, 0x78 }));
    }
}
