using System;
using System.IO;

namespace VFD_Soft.Connector
{
    /// <summary>
    /// Modbus TCP on the shared connection (ConnSetting.tcpStream): Send adds the MBAP header to
    /// [unit, function, data], Recv takes one reply and gives it back without the header.
    /// </summary>
    public class TCPConnector
    {
        public void Send(byte[] pdu)
        {
            // Transaction 0, protocol 0, then the length of unit + PDU, as Form1.Send_Data_Ethernet writes it.
            byte[] packet = new byte[pdu.Length + 6];
            packet[4] = (byte)(pdu.Length >> 8);
            packet[5] = (byte)pdu.Length;
            Array.Copy(pdu, 0, packet, 6, pdu.Length);
            ConnSetting.tcpStream.Write(packet, 0, packet.Length);
        }

        /// <summary>
        /// Reads one reply within the stream's read timeout: Pass with [unit, function, data],
        /// Timeout when it did not come in time, Closed when the drive closed the connection.
        /// </summary>
        public Status Recv(out byte[] data)
        {
            data = new byte[0];
            try
            {
                byte[] header = new byte[6];
                if (!ReadAll(header))
                    return Status.Closed;
                byte[] body = new byte[(header[4] << 8) | header[5]];
                if (!ReadAll(body))
                    return Status.Closed;
                data = body;
                return Status.Pass;
            }
            catch (IOException)
            {
                return Status.Timeout;
            }
        }

        private static bool ReadAll(byte[] buffer)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int n = ConnSetting.tcpStream.Read(buffer, got, buffer.Length - got);
                if (n == 0)
                    return false;
                got += n;
            }
            return true;
        }
    }
}
