using System;
using ECAT_Library;

namespace ECATspace
{
    ///<summary>
    ///Progress Object
    ///</summary>
    public struct Progress
    {
        ///<summary>
        ///max value
        ///</summary>
        public int Max;
        ///<summary>
        ///current value
        ///</summary>
        public int Now;
    }
    /// <summary>
    /// These are process-wide statics. Progress is a struct, so changes must go through the static
    /// field, not a local copy.
    /// </summary>
    public class Configure
    {
        public static Progress EEP_Lock;
        public static Progress EEP_Unlock;
        public static Progress Update;
        public static Progress UpdateVer2;
       
    }

    /// <summary>
    /// SDO comand
    /// </summary>
    public enum SDO_Comm
    {
        /// <summary>
        /// Each value is a complete first SDO byte in the layout SDOHeader builds: 0x23 is CCS 1,
        /// expedited, size indicated.
        /// </summary>
        NorDownReq = 0X21,
        NorDownResp = 0X60,
        ExpDownReq = 0X23,
        /// <summary>
        /// This shares 0x60 with NorDownResp, so converting 0x60 back to a name cannot tell the two
        /// apart.
        /// </summary>
        ExpDownResp = 0X60,
        UpReq = 0X40,
        UpResp = 0X43,
        NorUpResp = 0X41,
        ExpUpResp = 0X4B,
        AbortTransfer = 0X80
    }
}
