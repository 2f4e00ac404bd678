using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace PelreLin.CYVORA.Communication
{
    /// <summary>
    /// Modbus RTU on an open serial port: Send appends the CRC, Recv collects the reply.
    /// </summary>
    public class ModbusRTU
    {
        private readonly SerialPort port;

        public int TimeoutMs = 500;

        public ModbusRTU(SerialPort port)
        {
            this.port = port;
        }

        /// <summary>
        /// Writes the PDU (unit, function, data) followed by its CRC, low byte first.
        /// </summary>
        public void Send(byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 2];
            Array.Copy(pdu, frame, pdu.Length);
            byte[] crc = new byte[2];
            VFD_Soft.Global.fun.GetCRC(frame, ref crc);
            frame[pdu.Length] = crc[0];
            frame[pdu.Length + 1] = crc[1];
            port.Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Reads until expectedLength bytes have come (相符) or TimeoutMs has passed (逾時); data holds
        /// what came, as it came.
        /// </summary>
        public Status Recv(out byte[] data, int expectedLength)
        {
            data = new byte[expectedLength];
            int got = 0;
            Stopwatch watch = Stopwatch.StartNew();
            while (got < expectedLength && watch.ElapsedMilliseconds < TimeoutMs)
            {
                int available = Math.Min(port.BytesToRead, expectedLength - got);
                if (available > 0)
                    got += port.Read(data, got, available);
                else
                    Thread.Sleep(5);
            }
            if (got < expectedLength)
            {
                Array.Resize(ref data, got);
                return Status.逾時;
            }
            return Status.相符;
        }
    }
}
