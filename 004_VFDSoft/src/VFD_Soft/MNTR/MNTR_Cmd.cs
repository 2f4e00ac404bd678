/*
 * Sends one fixed six-byte command over the serial or Ethernet link chosen in ConnSetting. It
 * reports whether the reply echoes 114, which is 0x72, the command's second byte.
 */
namespace VFD_Soft.MNTR
{
    using global::PelreLin.CYVORA.Communication;
    using VFD_Soft.Connector;

    internal class MNTR_Cmd
    {
        public bool StopHighSpeedMode()
        {
            if (ConnSetting.ConnectType == ConnectType.Com)
            {
                var com = new ModbusRTU(Global.ComPort);
                com.Send(new byte[] { 0xff, 0x72, 0x00, 0x00, 0x00, 0x01 });
                byte[] dataCom;
                // The serial reply is read as 9 bytes and checked at index 2, while the TCP reply
                // is checked at index 1. A failed receive, a short reply or any other connection
                // type returns false.
                if (com.Recv(out dataCom, 9) == PelreLin.CYVORA.Communication.Status.相符)
                {
                    if (dataCom.Length >= 3)
                    {
                        if (dataCom[2] == 114)
                            return true;
                    }
                }

            }
            else if (ConnSetting.ConnectType == ConnectType.Ethernet)
            {
                var tcp = new TCPConnector();
                tcp.Send(new byte[] { 0xff, 0x72, 0x00, 0x00, 0x00, 0x01 });
                byte[] dataTEP;
                if (tcp.Recv(out dataTEP) == VFD_Soft.Connector.Status.相符)
                {
                    if (dataTEP.Length >= 2)
                    {
                        if (dataTEP[1] == 114)
                            return true;
                    }
                }   
            }

            return false;
        }

    }
}
