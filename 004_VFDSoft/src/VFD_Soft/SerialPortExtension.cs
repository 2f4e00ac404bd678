using System.IO.Ports;

namespace VFD_Soft
{
    /// <summary>
    /// The program's serial port. Its read loops stop when Read returns 0 for a count of 0, as on
    /// .NET; Mono's SerialPort blocks there, so that case returns at once.
    /// </summary>
    public class SerialPortExtension : SerialPort
    {
        public new int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0)
                return 0;
            return base.Read(buffer, offset, count);
        }
    }
}
