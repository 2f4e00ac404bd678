using System;

namespace ECATspace
{
    internal static class PKT_Func
    {
        /// <summary>
        /// Combine Hbyte and Lbyte
        /// </summary>
        /// <param name="Hbyte"></param>
        /// <param name="Lbyte"></param>
        /// <returns></returns>
        public static UInt16 CombineByte(byte Hbyte, byte Lbyte)
        {
            // Each byte is shifted in int arithmetic before the cast, so nothing overflows: 0x12
            // and 0x34 give 0x1234.
            return (UInt16)((Hbyte << 8) + Lbyte);
        }

        /// <summary>
        /// Get ECAT bits
        /// </summary>
        /// <param name="Hbyte"></param>
        /// <param name="Lbyte"></param>
        /// <returns></returns>
        public static UInt16 GetECAT11bit(byte Hbyte, byte Lbyte)
        {
            UInt16 combBytes = (UInt16)((Hbyte << 8) + Lbyte);
            // Keeps only the low 11 bits: 0x8F and 0xFF give 0x8FFF, then 0x07FF.
            return (UInt16)(combBytes & 0x7FF);
        }

        /// <summary>
        /// Get ECAT_Indicator
        /// </summary>
        /// <param name="Hbyte"></param>
        /// <returns></returns>
        public static byte GetECAT_Indicator(byte Hbyte)
        {
            // Only the top bit remains, so the result is always 0 or 1.
            return (byte)(Hbyte >> 7);
        }

        /// <summary>
        /// Swap a word
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static byte[] SwapByte(UInt16 word)
        {
            // Low byte comes first (little endian): 0x1234 gives {0x34, 0x12}.
            return new byte[] { (byte)(word & 0xFF), (byte)(word >> 8) };
        }

        /// <summary>
        /// Swap a word
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static byte[] SwapByte(Int16 word)
        {
            // The cast keeps only the low 8 bits of each shift, so negative values encode as two's
            // complement: -2 gives {0xFE, 0xFF}.
            return new byte[] { (byte)(word & 0xFF), (byte)(word >> 8) };
        }

        /// <summary>
        /// Swap a Double word
        /// </summary>
        /// <param name="dword"></param>
        /// <returns></returns>
        public static byte[] SwapByte(int dword)
        {
            // Four bytes, lowest first: 0x00000108 gives {0x08, 0x01, 0x00, 0x00}.
            return new byte[] { (byte)(dword & 0xFF),
                (byte)(dword >> 8),
                (byte)(dword >> 16),
                (byte)(dword >> 24) };
        }
    }
}
