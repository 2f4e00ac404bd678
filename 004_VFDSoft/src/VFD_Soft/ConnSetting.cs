using System.Net.Sockets;

namespace VFD_Soft
{
    public enum ConnectType
    {
        Com,
        Ethernet
    }

    /// <summary>
    /// The active connection to the drive, shared by every form: the serial line is Global.ComPort,
    /// the Ethernet link is the Modbus TCP client and stream and the UDP socket of the scope stream.
    /// </summary>
    public static class ConnSetting
    {
        public static ConnectType ConnectType = ConnectType.Com;
        public static TcpClient tcpClient;
        public static NetworkStream tcpStream;
        public static Socket udpConnector;
        public static Connector.TCPConnector tcpConnector = new Connector.TCPConnector();
    }
}
