/*
 * Converts integers to and from big-endian byte lists, turns bytes into hex text and back, and
 * decodes bytes as BIG5 or ASCII text. It also computes additive checksums and their complements,
 * removes one byte value from a sequence, and cuts a byte sequence into fixed-size chunks. The
 * four classes do not depend on one another and keep no state, so their methods can be called in
 * any order.
 */
namespace PacketOperation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class BytesOperation
    {
        /// <summary>
        /// 把 input 的資料轉成 byte array
        /// </summary>
        public static List<byte> split(object inputData, Type type)
        {
            // The width comes from Marshal.SizeOf of the given type, not from the value itself, so
            // 0x1234 with typeof(ushort) gives [0x12, 0x34]. Any bits above that width are
            // dropped.
            int size = Marshal.SizeOf(type);

            // Convert.ToUInt64 throws OverflowException for a negative input, so only non-negative
            // values get past this line.
            ulong inputData_ = Convert.ToUInt64(inputData);

            // Only 4-byte and 2-byte types are handled; any other size, such as 8, yields an empty
            // list.
            if (size == 4)
                return new List<byte>()
	        {
		        (byte) ((inputData_ >> 24) & 0xFF),
		        (byte) ((inputData_ >> 16) & 0xFF),
		        (byte) ((inputData_ >> 8) & 0xFF),
		        (byte) (inputData_ & 0xFF)
	        };
            else if (size == 2)
                return new List<byte>()
	        {
		        (byte) ((inputData_ >> 8) & 0xFF),
		        (byte) (inputData_ & 0xFF)
	        };
            else
                return new List<byte>();
        }

        /// <summary>
        /// 把 u big endian 的 ushort 資料轉成 big endian byte array
        /// </summary>
        public static List<byte> split(ushort data)
        {
            return new List<byte>() 
	    {
		    (byte) ((data >> 8) & 0xFF),
		    (byte) (data & 0xFF)
	    };
        }

        /// <summary>
        /// 把 u big endian 的 uint 資料轉成 big endian byte array
        /// </summary>
        public static List<byte> split(uint data)
        {
            return new List<byte>() 
	    {
		    (byte) ((data >> 24) & 0xFF),
		    (byte) ((data >> 16) & 0xFF),
		    (byte) ((data >> 8) & 0xFF),
		    (byte) (data & 0xFF)
	    };
        }

        /// <summary>
        /// 把 u big endian 的 int 資料轉成 big endian byte array
        /// </summary>
        public static List<byte> split(Int32 data)
        {
            // A negative value shifts in sign bits, but each byte is masked, so -1 gives FF FF FF
            // FF.
            return new List<byte>() 
        {
		    (byte) ((data >> 24) & 0xFF),
		    (byte) ((data >> 16) & 0xFF),
		    (byte) ((data >> 8) & 0xFF),
		    (byte) (data & 0xFF)
	    };
        }
        /// <summary>
        /// 依照big endian的順序把兩個byte結為一個ushort
        /// </summary>
        public static ushort combine2bytes(byte Hbyte, byte Lbyte)
        {
            // Example: 0x12 and 0x34 give 0x1234.
            return (ushort)((Hbyte << 8) + Lbyte);
        }

        /// <summary>
        /// 依照big endian的順序把兩個byte結為一個uint
        /// </summary>
        public static uint combine4bytes(byte byte3, byte byte2, byte byte1, byte byte0)
        {
            return ((uint)(byte3 << 24)) + (uint)((byte2 << 16)) + (uint)((byte1 << 8)) + (uint)byte0;
        }

        public static uint combine4bytes(List<byte> data)
        {
            // Reads only the first four elements; a list with fewer than four throws
            // ArgumentOutOfRangeException.
            return ((uint)data[0] << 24) + ((uint)data[1] << 16) + ((uint)data[2] << 8) + (uint)data[3];
        }

        public static uint combine4bytes(byte[] data)
        {
            // An array shorter than four bytes throws IndexOutOfRangeException.
            return ((uint)data[0] << 24) + ((uint)data[1] << 16) + ((uint)data[2] << 8) + (uint)data[3];
        }

        /// <summary>
        /// 檢查data的某個bit是否為1。需要看16個bit，所以輸入資料型態是ushort。LSB是bit0
        /// </summary>
        public static bool isBitTrue(int whichBit, ushort data)
        {
            // The ushort is widened to int before the shift, so asking for bit 16 or above always
            // reads 0. For example, data 0x0005 gives true for bits 0 and 2 and false for bit 1.
            if (((data >> whichBit) & 0x01) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 把一個byte字串轉換成byte array
        /// </summary>
        public static List<byte> byteStrToArr(string data)
        {
            string dataTemp;
            List<byte> dataCh = new List<byte>();

            // Expects an even number of hex digits with no separators, so "0A1B" gives [0x0A,
            // 0x1B]. An odd length makes Substring throw, and a non-hex pair makes Convert.ToByte
            // throw FormatException.
            for (int i = 0; i < data.Length; i += 2)
            {
                dataTemp = data.Substring(i, 2);
                dataCh.Add(Convert.ToByte(dataTemp, 16));
            }

            return dataCh;
        }

        /// <summary>
        /// 把byte array轉成字串列印出來
        /// </summary>
        public static string byteArrToStr(IEnumerable<byte> input)
        {
            string OutputStr = "";
            foreach (byte temp in input)
            {
                // Each byte becomes two uppercase hex digits and a space, so [0x0A, 0xFF] gives
                // "0A FF " with a trailing space. Empty input gives an empty string.
                OutputStr = OutputStr + temp.ToString("X2") + " ";
            }

            return OutputStr;
        }

        public static string ParseBytesToString(byte[] buffer)
        {
            // The choice rests only on the first two bytes, so a buffer whose first character is
            // ASCII is decoded as ASCII even if BIG5 text follows.
            if (IsBig5(buffer))
            {
                return Encoding.GetEncoding("BIG5").GetString(buffer);
            }
            return Encoding.ASCII.GetString(buffer);
        }

        public static bool IsBig5(byte[] buffer)
        {
            if (buffer.Length >= 2)
            {
                // A BIG5 lead byte lies in 0x81–0xFE and its trail byte in 0x40–0x7E or 0xA1–0xFE.
                // A buffer shorter than two bytes is never treated as BIG5.
                if (buffer[0] >= 0x81 && buffer[0] <= 0xFE
                    && (buffer[1] >= 0x40 && buffer[1] <= 0x7E || buffer[1] >= 0xA1 && buffer[1] <= 0xFE))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class CheckSum
    {
        /// <summary>
        /// 加總所有元素
        /// </summary>
        /// <param name="array">要加總的 array</param>
        /// <returns>加總結果</returns>
        public uint Sum(IEnumerable<byte> array)
        {
            uint Check = 0;
            foreach (byte data in array)
            {
                // uint addition wraps past 0xFFFFFFFF in the default unchecked context.
                Check = Check + data;
            }

            return Check;
        }

        /// <summary>
        /// 用 Sum 的結果去做 Exclusive OR
        /// </summary>
        /// <param name="array">要操作的 array</param>
        /// <returns>做完 XOR 的結果</returns>
        public uint Sum_Xor(IEnumerable<byte> array)
        {
            uint check = this.Sum(array);
            // XOR with all ones flips every bit and gives the one's complement of the sum: bytes
            // 0x01 and 0x02 sum to 3 and give 0xFFFFFFFC.
            check = check ^ 0xFFFFFFFF;
            return check;
        }

        /// <summary>
        /// 在 Sum_XOR 結果加一
        /// </summary>
        /// <param name="array">要操作的 array</param>
        /// <returns>Sum_Xor + 1</returns>
        public uint Sum_Xor_plus1(IEnumerable<byte> array)
        {
            // Adding one gives the two's complement, so Sum plus this value is 0 modulo 2^32. For
            // the same bytes the result is 0xFFFFFFFD.
            return this.Sum_Xor(array) + (uint)(1);
        }
    }

    public class PacketFilter
    {
        /// <summary>
        /// 把不需要的資料刪掉，如TEP的50就不需要
        /// </summary> 
        public IEnumerable<byte> Remove(byte RemoveTarget, IEnumerable<byte> InputCollection)
        {
            // Builds a new list that keeps the original order and drops every occurrence of the
            // target; the input is left unchanged.
            var CleanedCollection = new List<byte>();
            foreach (byte data in InputCollection)
            {
                if (data != RemoveTarget)
                    CleanedCollection.Add(data);
            }

            return CleanedCollection;
        }
    }

    public class PacketOperator
    {
        /// <summary>
        /// input是byte形態資料，輸出是把資料分成等長度的byte陣列，不夠的要補齊，最後把陣列放入List回傳。
        /// </summary>
        /// <param name="DivisorNumber">要分成長度為X的包包</param>
        /// <param name="BigFile">分割目標</param>
        /// <returns></returns>
        public List<byte[]> SplitBigFile(Int32 DivisorNumber, IEnumerable<byte> BigFile, Int16 RestNumber = -1)
        {
            // Example: 10 bytes with DivisorNumber 4 give quotient 2 and remainder 2, so two full
            // 4-byte chunks are copied first. A DivisorNumber of 0 throws DivideByZeroException.
            byte[] BigFileToArr = BigFile.ToArray();
            int quotient = BigFileToArr.Length / DivisorNumber;
            int remainder = BigFileToArr.Length % DivisorNumber;
            List<byte[]> SplitFile = new List<byte[]>();
            byte[] tempArr;

            for (int i = 0; i < quotient; i++)
            {
                tempArr = new byte[DivisorNumber];
                for (int j = 0; j < DivisorNumber; j++)
                {
                    tempArr[j] = BigFileToArr[i * DivisorNumber + j];
                }
                SplitFile.Add(tempArr);
            }

            // RestNumber -1 leaves the last chunk short, 2 bytes in the example. Any other value
            // makes it DivisorNumber long, with the leftover bytes first and the rest filled with
            // (byte)RestNumber, or with zeros when RestNumber is 0.
            if (RestNumber != -1)
            {
                tempArr = new byte[DivisorNumber];
                if (RestNumber != 0)
                {
                    for (int i = 0; i < DivisorNumber; i++)
                        tempArr[i] = (byte)RestNumber;
                }
            }
            else
                tempArr = new byte[remainder];


            for (int i = 0; i < remainder; i++)
            {
                tempArr[i] = BigFileToArr[quotient * DivisorNumber + i];
            }
            // With no leftover bytes no final chunk is added, even when padding was asked for, so
            // every chunk is then full length.
            if (remainder > 0) SplitFile.Add(tempArr);
            return SplitFile;
        }
    }

}
