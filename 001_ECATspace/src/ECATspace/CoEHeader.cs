using System.Collections.Generic;

namespace ECATspace
{
    /// <summary>
    /// CoE Header Object
    /// </summary>
    public class CoEHeader
    {
        /// <summary>
        /// Number: Reserved for future extentions. The default setting sets this value to zero
        /// </summary>
        public ushort Number;
        /// <summary>
        /// Service: the service value as defined in table33
        /// </summary>
        public Services Service;

        /// <summary>
        /// CoE header
        /// </summary>
        /// <param name="ser"></param>
        public CoEHeader(Services ser)
        {
            this.Service = ser;
        }
        public enum  Services
        {
            SDO_Req = 0x2,
            SDO_Resp = 0x3
        }

        /// <summary>
        /// Combine Header
        /// </summary>
        /// <returns></returns>
        public List<byte> GetHeader()
        {
            // Number is not written. The first byte is always 0 and the service sits in the upper
            // nibble of the second, so SDO_Req gives {0x00, 0x20}.
            return new List<byte>() { 0x00, (byte)((byte)Service << 4) };
        }
    }
}
