using System;
using System.Collections.Generic;

namespace ECATspace
{
    /// <summary>
    /// Mailbox header Object
    /// </summary>
    public class MbxHeader
    {
        /// <summary>
        /// Length: size of the service data unit, expressed as an integer and presented by two bytes in little endian order
        /// </summary>
        public short Length;
        /// <summary>
        /// Address: integer value, represented in two bytes by using little endian
        /// </summary>
        public short Address;
        /// <summary>
        /// Channel: none in 3.0.0
        /// </summary>
        public byte Channel;
        /// <summary>
        /// Priority: none in 3.0.0
        /// </summary>
        public byte Priority;
        /// <summary>
        /// Mailbox types
        /// </summary>
        public Types Type;
        /// <summary>
        /// Cnt: none in 3.0.0
        /// </summary>
        public byte Cnt;
        /// <summary>
        /// Mailbox header
        /// </summary>
        /// <param name="Len"></param>
        /// <param name="Addr"></param>
        /// <param name="type"></param>
        public MbxHeader(short Len, short Addr, Types type)
        {
            // The stored length adds 2 to Len, the size of the header built by
            // CoEHeader.GetHeader. An 8-byte SDO gives Length 10.
            this.Length = (short)(2 + Len);
            this.Address = Addr;
            this.Type = type;
            // Channel and Cnt keep their default of 0.
            this.Priority = 0;
        }
        /// <summary>
        /// Mailbox types
        /// </summary>
        public enum Types
        {
            CoE = 3
        }

        /// <summary>
        /// Combine Header
        /// </summary>
        /// <returns></returns>
        public List<byte> GetHeader()
        {
            //length, little endian
            byte[] bLen = PKT_Func.SwapByte(Length);
            byte[] bAdr = PKT_Func.SwapByte(Address);

            // Six bytes: length and address little endian, then Priority, then Cnt in the upper
            // nibble and Type in the lower. With Cnt 0 and CoE the last byte is 0x03.
            return new List<byte>() { bLen[0], bLen[1], bAdr[0], bAdr[1], Priority, (byte)((Cnt << 4) + (int)Type) };
        }
    }
}
