using System.Collections.Generic;

namespace ECATspace
{
    /// <summary>
    /// SDO Header Object
    /// </summary>
    public class SDOHeader
    {
        /// <summary>
        /// Size Indicator: If SI is zero than the amount of data to complete the transfer request is
        ///not known or given by the complete access bit TRUE (CA =1)
        /// </summary>
        public byte SizeIndicator;
        /// <summary>
        /// Transfer Type:
        /// 0 =Normal transfer
        /// 1 = Expedited transfer
        /// </summary>
        public byte TransferType; // 3.0.0 packet field
        /// <summary>
        /// Data Set Size: Amount of unused bytes in the mailbox data field of the last segment if D = 1,
        /// SDO segment download request. Otherwise 0. 
        /// This statement is only valid for SDO responses if SI = 1, mailbox data
        ///length = 8 and CCS = 3 (SDO Upload segment response).
        /// 4 = 0 and CCS > 0
        /// 3 = 1 and CCS > 0
        /// 2 = 2 and CCS > 0 
        /// 1 = 3 and CCS > 0
        /// </summary>
        public byte DataSetSize;//3.0.0 packet field
        /// <summary>
        /// Complete access: If complete access = 0 then the subindex has to be zero. Refer to clause 5.6.2.4.3
        /// </summary>
        public byte CompleteAccess;
        /// <summary>
        /// Command Specifier: Identification of a service. See table48
        /// </summary>
        public byte CommandSpecifier;
        /// <summary>
        /// Index: Object Index
        /// </summary>
        public ushort Index; //3.0.0 packet field
        /// <summary>
        /// Subindex: Object subindex
        /// </summary>
        public byte Subindex;  //3.0.0 packet field
        /// <summary>
        /// Data: 4 Bytes data for CoE service
        /// </summary>
        public byte[] Data; //3.0.0 packet field

        private System.Collections.Generic.List<byte> SDOLst;
        /// <summary>
        /// Shorter SDOs are zero-padded up to this many bytes.
        /// </summary>
        private int SDOMaxLength = 8;

        /// <summary>
        /// 4 Byte CoE data length
        /// </summary>
        public int Length;
        /// <summary>
        /// CoE Command
        /// </summary>
        public enum CmdSpec
        {
            DldReq = 0x1,
            Upload = 0x2,
            DldResp = 0x3
        }
        /// <summary>
        /// Data Size
        /// </summary>
        public enum DataSize
        {
            byte4 = 0,
            byte3,
            byte2,
            byte1
        }
        public enum TranType
        {
            NormalTran = 0,
            ExpedTran,
        }
      
        /// <summary>
        /// Only the command specifier (bits 7-5) and transfer type (bit 1) are decoded; the other
        /// fields stay 0. 0x23 gives CCS 1, expedited; 0x40 gives CCS 2, normal.
        /// </summary>
        public SDOHeader(byte headerSetting,ushort index, byte subindex, byte[] data)
        {
            TransferType = (byte)((headerSetting >> 1) & 0x01);
            CommandSpecifier = (byte)(headerSetting >> 5);
            Index = index;
            Subindex = subindex;
            Data = data;
            // The raw byte is sent unchanged as the first byte.
            byte FstByte = headerSetting;
            BuildPacket(FstByte);
        }

       /// <summary>
       /// SDO header
       /// </summary>
       /// <param name="indicator"></param>
       /// <param name="tran"></param>
       /// <param name="size"></param>
       /// <param name="Accs"></param>
       /// <param name="cmd"></param>
       /// <param name="index"></param>
       /// <param name="subindex"></param>
       /// <param name="data"></param>
        public SDOHeader(byte indicator, 
            TranType tran, 
            DataSize size, 
            byte Accs,
            CmdSpec cmd, 
            ushort index, 
            byte subindex, 
            byte[] data)
        {
            SizeIndicator = indicator;
            TransferType = (byte)tran;
            DataSetSize = (byte)size;
            CompleteAccess = Accs;
            CommandSpecifier = (byte)cmd;
            Index = index;
            Subindex = subindex;
            Data = data;

            // CCS goes in bits 7-5, CompleteAccess in bit 4, size in bits 3-2, transfer type in
            // bit 1 and SI in bit 0. Nothing is masked, so each input must fit its field.
            // Indicator 1, ExpedTran, byte4, Accs 0, DldReq gives 0x23.
            byte FstByte = (byte)((CommandSpecifier << 5) + (CompleteAccess << 4) + (DataSetSize << 2) + (TransferType << 1) + SizeIndicator);
            BuildPacket(FstByte);
        }

        private void BuildPacket(byte FstByte)
        {
            byte[] Ind = PKT_Func.SwapByte(Index);
            // Data must not be null; its length feeds the size field of a normal download.
            byte[] Dlen = PKT_Func.SwapByte(Data.Length);

            SDOLst = new List<byte>();

            //CTT =1, ExpedTran
            //Binding Fst byte, Cmd, Index[0], Index[1], Subindex
            if (TransferType == 1)//ExpedTran
            {
                //header bind, 
                SDOLst.AddRange(new byte[] { FstByte, Ind[0], Ind[1], Subindex });
            }
            //CTT =0, Normal Tran
            else if (TransferType == 0)
            {
                //CCS =1
                //Download request, Bind data size
                if (CommandSpecifier == 1)
                {
                    // A normal download carries the data length as four little-endian bytes, so
                    // Length is 8 plus the data length.
                    SDOLst.AddRange(new byte[] { FstByte, Ind[0], Ind[1], Subindex, Dlen[0], Dlen[1], Dlen[2], Dlen[3] });
                }
                //CCS=2
                //Upload request
                else if (CommandSpecifier == 2)
                {
                    SDOLst.AddRange(new byte[] { FstByte, Ind[0], Ind[1], Subindex });
                }
            }
            //Bind Data
            SDOLst.AddRange(Data);

            //Equals to SM size
            if (SDOLst.Count < SDOMaxLength)
            {
                // Zero-fills up to 8 bytes and never truncates longer lists: a 4-byte header plus
                // 2 data bytes gets 2 zeros.
                SDOLst.AddRange(new byte[SDOMaxLength - SDOLst.Count]);
            }

            // Includes padding, so Length is never below 8.
            Length = SDOLst.Count;
        }

        /// <summary>
        /// List<byte> SDO
        /// </summary>
        /// <returns></returns>
        public List<byte> GetSDO()
        {
            // Returns the internal list itself, so changes by the caller alter this packet.
            return SDOLst;
        }
    }
}
