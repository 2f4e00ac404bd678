namespace VFD_Soft.Connector
{
    public static class ModbusBasic
    {
        /// <summary>
        /// The PDU [unit, function, address, value] (big-endian) that TCPConnector.Send frames.
        /// </summary>
        public static byte[] BuildPacket(byte unit, byte fc, ushort address, ushort value)
        {
            return new byte[] { unit, fc, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
        }
    }
}
