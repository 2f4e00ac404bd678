using System.Diagnostics;
using System.Net.Sockets;
using VFD_Soft.Connector;

namespace VFD_Soft.MNTR
{
    /// <summary>
    /// The routine exchange that keeps the Ethernet card in high-speed monitor mode. Once a period
    /// the card gets the high-speed command again, FF 70 00 00 00 00 (the one
    /// Com_Port.Network_EnterMNTR_HighSpeed sends at connect), and its 6-byte ack ends in the mode
    /// the card was in: 1 high speed, 0 low speed. A card found in low speed has lost the
    /// connection's monitor set-up, and the callers end the connection (Form1.Send_Data,
    /// Scope.SendAndReceiveModbusTCP_InMonitor).
    /// </summary>
    public class MNTR_TCP_RoutineTask
    {
        public enum MNTR_Routine_Decode_Status
        {
            NotDecode,
            Decoded
        }

        private const int RoutinePeriodMs = 1000;
        private static readonly byte[] RoutinePacket = { 0xff, 0x70, 0x00, 0x00, 0x00, 0x00 };

        private readonly Stopwatch period = new Stopwatch();
        private NetworkStream connection;
        private bool waitingAck;
        private MNTR_Status cardStatus = MNTR_Status.None;

        /// <summary>
        /// Before an Ethernet send, while DoNetworkRecv takes the replies: TaskNotReady until a
        /// period has passed; then it sends the routine packet ahead of the caller's request and
        /// answers the mode of the last ack, or NoAck when the previous routine packet got none.
        /// </summary>
        public MNTR_Status DoRoutingTask()
        {
            if (!Due())
                return MNTR_Status.TaskNotReady;
            MNTR_Status status = waitingAck ? MNTR_Status.NoAck : cardStatus;
            ConnSetting.tcpConnector.Send(RoutinePacket);
            waitingAck = true;
            return status;
        }

        /// <summary>Takes a routine ack out of the received stream; NotDecode for any other reply.</summary>
        public MNTR_Routine_Decode_Status DecodeRoutinePacket(byte[] packet)
        {
            if (packet.Length != 6 || packet[1] != 0x70)
                return MNTR_Routine_Decode_Status.NotDecode;
            cardStatus = (packet[5] == 1) ? MNTR_Status.HighSpeed : MNTR_Status.LowSpeed;
            waitingAck = false;
            return MNTR_Routine_Decode_Status.Decoded;
        }

        /// <summary>
        /// One routine exchange in scope mode, where no receive thread runs: sends the routine
        /// packet when due and reads its ack at once.
        /// </summary>
        public MNTR_Status SendAndReceive()
        {
            if (!Due())
                return MNTR_Status.TaskNotReady;
            ConnSetting.tcpConnector.Send(RoutinePacket);
            byte[] ack;
            if (ConnSetting.tcpConnector.Recv(out ack) != Status.Pass || DecodeRoutinePacket(ack) != MNTR_Routine_Decode_Status.Decoded)
                return MNTR_Status.NoAck;
            return cardStatus;
        }

        /// <summary>
        /// A period has passed since the last exchange. A new connection starts the task afresh:
        /// its first period begins at the connect's own high-speed command.
        /// </summary>
        private bool Due()
        {
            if (connection != ConnSetting.tcpStream)
            {
                connection = ConnSetting.tcpStream;
                waitingAck = false;
                cardStatus = MNTR_Status.None;
                period.Restart();
                return false;
            }
            if (period.ElapsedMilliseconds < RoutinePeriodMs)
                return false;
            period.Restart();
            return true;
        }
    }
}
