namespace VFD_Soft.MNTR
{
    /// <summary>
    /// The routine exchange that keeps the Ethernet card in high-speed monitor mode. Its packets are
    /// not known here, so no routine exchange is ever due: each call reports TaskNotReady and every
    /// reply is left to the ordinary Modbus decoding.
    /// </summary>
    public class MNTR_TCP_RoutineTask
    {
        public enum MNTR_Routine_Decode_Status
        {
            NotDecode,
            Decoded
        }

        /// <summary>Runs the routine exchange if one is due, before an Ethernet send.</summary>
        public MNTR_Status DoRoutingTask()
        {
            return MNTR_Status.TaskNotReady;
        }

        /// <summary>Takes a routine reply out of the received stream; NotDecode for any other reply.</summary>
        public MNTR_Routine_Decode_Status DecodeRoutinePacket(byte[] packet)
        {
            return MNTR_Routine_Decode_Status.NotDecode;
        }

        /// <summary>One routine exchange in scope mode, if one is due.</summary>
        public MNTR_Status SendAndReceive()
        {
            return MNTR_Status.TaskNotReady;
        }
    }
}
