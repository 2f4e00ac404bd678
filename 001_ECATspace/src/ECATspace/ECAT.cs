/*
 * Drives EtherCAT slaves over a raw Ethernet adapter. It builds frames, sends them through the
 * dotnetWinpCap handle, captures the replies and steps through register sequences for
 * initialization, EEPROM access, CoE SDO transfers and firmware download. ECATBuild assembles each
 * outgoing frame in the shared PktSend, or Build parses one from a hex string, and SendEthPacket
 * sends it. PKT_Capture then decodes incoming frames into lstPKTStruct, where CommRtnConfirm picks
 * the reply and sets PktRecv and RecvFlag. Most higher-level methods run that send-capture cycle
 * and then read RecvFlag and PktRecv, so one exchange must finish before the next starts on the
 * same instance.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using MessageBuilder;
using PelreLin.CYVORA.Communication;
using ECAT_Library.Logger;
using System.Diagnostics;
using PacketOperation;
using FileIOSpace;
using System.ComponentModel;

namespace ECATspace
{
    /// <summary>
    /// Holds one capture handle and one send/receive buffer pair, so each operation overwrites the
    /// PktSend, PktRecv and RecvFlag left by the previous one.
    /// </summary>
    public class ECAT : IECAT
    {
        #region DataDefine
        /// <summary>
        /// Result of PKTStruct.Decode and ConfirmPacketType; the three recognized values come only
        /// from the frame's EtherType, and only ECAT frames are parsed further.
        /// </summary>
        public enum ProtocolType
        {
            DHCP_IPv4,
            DHCPv6_IPv6,
            ECAT,
            UnRecognized,
        }

        //建立pcap物件(dotnetWinpCap)
        public ArrayList FilteredDevList = new ArrayList();
        /// <summary>
        /// Filled by EthercatInit: Alldevlist gets every adapter FindAllDevs reports, and
        /// FilteredDevList gets the subset whose Description is not exactly "Microsoft".
        /// </summary>
        public ArrayList Alldevlist = new ArrayList();
        public Device device = null;
        /// <summary>
        /// Shared capture handle: SendEthPacket transmits through it and PKT_Capture reads from it,
        /// so every exchange in this class uses the same adapter session.
        /// </summary>
        public dotnetWinpCap wcap = new dotnetWinpCap();
        /// <summary>
        /// Raw bytes of the last frame read by PKT_Capture or ReceivePacket, overwritten on every
        /// read, including reads that are not EtherCAT.
        /// </summary>
        public byte[] RecvData;
        public BindingList<object> lbx1StaLst = new BindingList<object>();
        IECAT_Logger logger = new ECAT_Logger("ECAT_Log", 50);
        /// <summary>
        /// Reply chosen by CommRtnConfirm; callers read datagram[0].Data or fixed All_Data offsets
        /// from it right after a send, and it keeps the previous reply when no match arrives.
        /// </summary>
        public PKTStruct PktRecv = new PKTStruct();
        /// <summary>
        /// Reused for every outgoing frame; ECATBuild or Build rewrites it, and CommRtnConfirm
        /// matches replies against its Destination.
        /// </summary>
        public PKTStruct PktSend = new PKTStruct();
        public bool CapDeviceDone = false;
        /// <summary>
        /// True when the last CommRtnConfirm found a frame to PktSend's destination whose first
        /// working counter is 1; it is changed only inside CommRtnConfirm.
        /// </summary>
        public bool RecvFlag = false;
        dotnetWinpCap.ReceivePacket rcvPack = null;
        /// <summary>
        /// Frames decoded as EtherCAT since the last CommRtnConfirm, which empties it after each
        /// scan.
        /// </summary>
        public List<PKTStruct> lstPKTStruct = new List<PKTStruct>();
        FileIO fileIO = new FileIO();
        /// <summary>
        /// Message list that CommTestOnce reports counter errors to; BCBMsgSync replaces it with
        /// the UI's list.
        /// </summary>
        BindingList<object> Lgc_BCBMsgColc = new BindingList<object>();
        public BindingList<object> DeviceDescriptionLst = new BindingList<object>();
        /// <summary>
        /// Count of passing rounds in the last CommTest, reset to 0 at its start; PASSTimes is the
        /// number of rounds that must all pass.
        /// </summary>
        public short PASSCnt = 0;
        short PASSTimes = 1000;

        /// <summary>
        /// Ends the logger that SendEthPacket and PKT_Capture write frame bytes into.
        /// </summary>
        public void StoreLogger()
        {
            logger.EndLogger();
        }

        public class RawCaptureTest
        {
            public byte[] Data;
        }

        /// <summary>
        /// One EtherCAT frame in both directions: ECATBuild and SDOBuild assemble an outgoing frame
        /// into All_Data and the parsed fields, while Decode fills the same fields from captured
        /// bytes.
        /// </summary>
        public class PKTStruct
        {
            public struct Header
            {
                public ushort Length; //11bits
                public byte Type; //4bits(Refer to Table3)
            }

            /// <summary>
            /// One datagram: the 10-byte header, its data bytes and the 2-byte working counter that
            /// follows them on the wire.
            /// </summary>
            public class Datagram
            {
                public struct Header
                {
                    public byte Cmd; //Command(Refer Table4)
                    public byte Index;
                    public Int16 Slave;
                    public UInt16 Offset;
                    public UInt16 Length;
                    public ushort Interrupt;
                }
                public Header header;
                public List<byte> Data;
                public UInt16 WorkingCnt; //16bits   

                public Datagram()
                {
                    Data = new List<byte>();
                }
            }

            public byte[] Destination;
            public byte[] Source;
            public UInt16 Type;
            public List<byte> All_Data;//紀錄所有資料，但沒有前導碼 0x55跟結尾0xD5
            public Header header;
            public List<Datagram> datagram;
            /// <summary>
            /// SDO command kind that Decode found in a mailbox read at offset 0x10C0, or 0 when the
            /// frame has none; AbortCode is set only when this is AbortTransfer.
            /// </summary>
            public SDO_Comm SDO_Resp;
            public UInt32 AbortCode;

            //CoE part
            public CoEHeader coe;
            /// <summary>
            /// Mailbox headers set by SDOBuild; ECATBuild copies them into any APWR or FPRD
            /// datagram aimed at offset 0x1000 or above, using whatever the last SDOBuild left.
            /// </summary>
            public SDOHeader sdo;
            public MbxHeader mbx;

            /// <summary>
            /// Only the address arrays are allocated here; All_Data and datagram stay null until
            /// ECATBuild or a Decode that passes its type and length checks.
            /// </summary>
            public PKTStruct()
            {
                Destination = new byte[6];
                Source = new byte[6];
            }
            /// <summary>
            /// Serializes parallel arrays into one frame, where entry i of Cmd, Index, Slave,
            /// Offset and Data together form datagram i. The result lands in All_Data in wire order
            /// (destination, source, EtherType, 2-byte EtherCAT header, datagrams), and the
            /// datagram list and header mirror it.
            /// </summary>
            public void ECATBuild(byte[] Dest, byte[] Srce, CmdEnum[] Cmd, byte[] Index, Int16[] Slave, UInt16[] Offset, byte[][] Data)
            {
                // All five arrays must have the same length; otherwise it writes only debug output
                // and returns without touching All_Data or datagram.
                if ((Cmd.Length == Index.Length) && (Index.Length == Slave.Length) && (Slave.Length == Offset.Length) && (Offset.Length == Data.Length))
                {
                    //do nothing
                }
                else
                {
                    Debug.WriteLine("ECAT Build Detect wrong format");
                    Debug.WriteLine("Cmd:{0},Index:{1},Slave:{2},Offset:{3},Data:{4}",Cmd.Length,Index.Length, Slave.Length,Offset.Length,Data.Length);
                    return;
                }

                // New lists on each call, since PktSend is reused for every outgoing frame.
                All_Data = new List<byte>();
                datagram = new List<Datagram>();

                Array.Copy(Dest, Destination, 6);
                Array.Copy(Srce, Source, 6);

                // EtherCAT EtherType; it is written high byte first further down.
                Type = 0x88A4;

                //載入ECAT重要參數
                //決定Command個數
                header.Length = 0;
                // header.Length adds up each datagram's final data length here; the 12 header and
                // counter bytes per datagram are added after the loop.
                UInt16 Num = (UInt16)Index.Length;
                for (byte i = 0; i < Num; i++)
                {
                    Datagram tmp = new Datagram();
                    tmp.header.Cmd = (byte)Cmd[i];
                    tmp.header.Index = Index[i];
                    tmp.header.Slave = Slave[i];
                    tmp.header.Offset = Offset[i];
                    tmp.header.Length = (ushort)Data[i].Length;
                    tmp.header.Interrupt = 0;
                    tmp.Data.AddRange(Data[i]);
                    All_Data.Add((byte)Cmd[i]);
                    All_Data.Add(Index[i]);
                    // Slave and Offset go out little-endian: an Offset of 0x0504 becomes the bytes
                    // 04 05.
                    All_Data.Add((byte)(Slave[i] & 0xFF));
                    All_Data.Add((byte)(Slave[i] >> 8 & 0xFF));
                    All_Data.Add((byte)(Offset[i] & 0xFF));
                    All_Data.Add((byte)(Offset[i] >> 8 & 0xFF));
                    List<byte> SdoData = new List<byte>();
                    // Mailbox path: an APWR or FPRD at 0x1000 or above gets the mailbox, CoE and
                    // SDO headers after its data and is padded with zeros up to SM1_Length. If
                    // Data is empty and mbx.Length is 10, the length becomes 16, and 176 zero
                    // bytes bring it to 0xC0 (192).
                    if (Offset[i] >= 0x1000)
                    {
                        if (Cmd[i] == CmdEnum.APWR || Cmd[i] == CmdEnum.FPRD)
                        {
                            SdoData.AddRange(mbx.GetHeader());
                            SdoData.AddRange(coe.GetHeader());
                            SdoData.AddRange(sdo.GetSDO());
                            tmp.header.Length += (ushort)(mbx.Length + 6);
                            // The padding target is SM1_Length even when Offset is SM0_Pos;
                            // SDO_Setting gives both the value 0xC0.
                            ushort ShouldBeLen = SDO_Setting.SM1_Length;
                            if (tmp.header.Length < ShouldBeLen)
                            {
                                SdoData.AddRange(new byte[ShouldBeLen - tmp.header.Length]);
                                tmp.header.Length = ShouldBeLen;
                            }
                        }
                    }
                    datagram.Add(tmp);
                    // header.Length grows by the final, padded length, so the frame header covers
                    // the mailbox bytes too.
                    header.Length += tmp.header.Length;
                    // Length field: the low byte, then the high byte with bit 7 set to mark that
                    // another datagram follows; the next lines clear that bit for the last
                    // datagram. A 192-byte datagram that is not last gets C0 80.
                    All_Data.Add((byte)(tmp.header.Length & 0xFF));
                    All_Data.Add((byte)((tmp.header.Length >> 8) | 0x80));
                    if (i == Num - 1)
                        All_Data[All_Data.Count - 1] = (byte)(All_Data[All_Data.Count - 1] & 0x7f);
                    // Two zero bytes for the interrupt field, then the data, the mailbox bytes,
                    // and two zero bytes for the working counter that the slaves increment.
                    All_Data.AddRange(new byte[2]);
                    All_Data.AddRange(Data[i]);
                    All_Data.AddRange(SdoData);
                    All_Data.AddRange(new byte[2]);
                } //end for
                // Each datagram adds 10 header bytes and 2 counter bytes, so two one-byte
                // datagrams give 2 + 24 = 26.
                header.Length += (ushort)(12 * Num);
                //載入ECAT相關訊息
                All_Data.Insert(0, (byte)((header.Length >> 8) | 0x10));
                All_Data.Insert(0, (byte)(header.Length & 0xFF));

                //Type為IP or EtherCAT
                All_Data.Insert(0, (byte)(Type & 0xFF));
                All_Data.Insert(0, (byte)(Type >> 8));

                // Srce and Dest are inserted whole, so they must be 6 bytes long, like the
                // Destination and Source copies above.
                All_Data.InsertRange(0, Srce);
                All_Data.InsertRange(0, Dest);
            }

            /// <summary>
            /// Prepares coe, sdo and mbx for the next ECATBuild. A download request uses setting
            /// 0x01 with the given TranType, and an upload always uses NormalTran with setting
            /// 0x00. For any other cmdSpec, sdo keeps its previous value, and mbx is sized from sdo
            /// either way.
            /// </summary>
            public void SDOBuild(ushort index,byte subIndex,byte[] data, CoEHeader.Services SerType, SDOHeader.TranType TranType, SDOHeader.CmdSpec cmdSpec)
            {
                coe = new CoEHeader(SerType);
                if (cmdSpec== SDOHeader.CmdSpec.DldReq)
                {
                    sdo = new SDOHeader(0x01, TranType, SDOHeader.DataSize.byte4, 0x00, cmdSpec, index, subIndex, data);
                }
                else if(cmdSpec== SDOHeader.CmdSpec.Upload)
                {
                    sdo = new SDOHeader(0x00, SDOHeader.TranType.NormalTran, SDOHeader.DataSize.byte4, 0x00, cmdSpec, index, subIndex, data);
                }
                mbx = new MbxHeader((short)(sdo.Length), 0, MbxHeader.Types.CoE);
            }

            /// <summary>
            /// Builds the SDO header from a raw setting byte chosen by the caller (SetObj passes
            /// 0x2B and 0x40), then sizes the mailbox header from it.
            /// </summary>
            public void SDOBuild(byte SDOHeaderSetting, ushort SDOIndex, byte SDOSubIndex,byte[] data, CoEHeader.Services SerType)
            {
                coe = new CoEHeader(CoEHeader.Services.SDO_Req);
                sdo = new SDOHeader(SDOHeaderSetting,SDOIndex,SDOSubIndex, data);
                mbx = new MbxHeader((short)(sdo.Length), 0, MbxHeader.Types.CoE);
            }

            /// <summary>
            /// Parses a space-separated hex frame into this object through Decode. Once the type
            /// and length checks pass, All_Data holds the bytes as written and Destination comes
            /// from the string, which is what reply matching later compares.
            /// </summary>
            public void Build(string HexStr)
            {
                byte[] SendPktArry = ECAT.HexStrToByteArray(HexStr);
                Decode(SendPktArry);
            }

            /// <summary>
            /// Parses a captured frame: the Ethernet addresses and EtherType, the 2-byte EtherCAT
            /// header at bytes 14–15, then the chain of datagrams for as long as each one's
            /// more-follows bit is set. It returns UnRecognized on a wrong EtherType, fewer than 16
            /// bytes or a datagram that runs past the end; fields parsed before that point stay
            /// set.
            /// </summary>
            public ProtocolType Decode(byte[] PKT_Data)
            {
                if (ConfirmPacketType(PKT_Data) != ProtocolType.ECAT || PKT_Data.Length < 16)
                {
                    return ProtocolType.UnRecognized;
                }

                // Reset so nothing from a previous decode survives into this one; an SDO_Resp of 0
                // means no SDO command was seen.
                All_Data = new List<byte>();
                datagram = new List<Datagram>();
                SDO_Resp = 0;

                //將收到的資料帶入UserDefine格子存放
                Array.Copy(PKT_Data, Destination, 6);
                Array.Copy(PKT_Data, 6, Source, 0, 6);
                // The EtherType is big-endian: the bytes 88 A4 give 0x88A4.
                Type = CombineByte(PKT_Data[12], PKT_Data[13]);
                All_Data = new List<byte>(PKT_Data.Length);
                All_Data.AddRange(PKT_Data);


                // The EtherCAT length sits little-endian in the low 11 bits: the bytes 1A 10 give
                // 0x101A & 0x7FF = 26, and 0x10 >> 4 = 1 is the type.
                header.Length = GetECAT11bit(PKT_Data[15], PKT_Data[14]);
                // The type is the upper 4 bits of byte 15.
                header.Type = (byte)(PKT_Data[15] >> 4);

                // Working copy that starts at the first datagram; each pass removes the datagram
                // it parsed.
                List<byte> Datagram = new List<byte>();
                Datagram.AddRange(PKT_Data);
                Datagram.RemoveRange(0, 16);
                while (true)
                {
                    // A datagram needs at least its 10 header bytes and 2 counter bytes, even when
                    // its data is empty.
                    if (Datagram.Count < 12)
                    {
                        return ProtocolType.UnRecognized;
                    }
                    Datagram tmp = new Datagram();
                    tmp.header.Cmd = Datagram[0];
                    tmp.header.Index = Datagram[1];
                    tmp.header.Slave = (Int16)CombineByte(Datagram[3], Datagram[2]);
                    tmp.header.Offset = CombineByte(Datagram[5], Datagram[4]);
                    // Header bytes 6–7 hold the 11-bit data length, and bit 7 of byte 7 is the
                    // more-follows flag read at the end of the loop. The bytes 02 80 give length 2
                    // and flag 1.
                    tmp.header.Length = GetECAT11bit(Datagram[7], Datagram[6]);
                    tmp.header.Interrupt = CombineByte(Datagram[9], Datagram[8]);
                    // The data and the counter after it must fit, so a length of 2 needs 14 bytes.
                    if (Datagram.Count < 12 + (int)tmp.header.Length)
                    {
                        return ProtocolType.UnRecognized;
                    }
                    tmp.Data.AddRange(Datagram.GetRange(10, (int)tmp.header.Length));
                    // The working counter sits right after the data, at 10 + length,
                    // little-endian.
                    tmp.WorkingCnt = CombineByte(Datagram[11 + (int)tmp.header.Length], Datagram[10 + (int)tmp.header.Length]);
                    datagram.Add(tmp);

                    // A read with command 1 or 4 (APRD or FPRD in CmdEnum order) of the mailbox at
                    // 0x10C0 is checked for an SDO reply. Byte 18 of the datagram, eight bytes
                    // into its data, is read as the SDO command byte.
                    if (tmp.header.Offset == 0x10C0 && (tmp.header.Cmd == 1 || tmp.header.Cmd == 4))
                    {
                        //避免只有請求訊息且無回應
                        var tmpWrkingCnt = CombineByte(Datagram[11], Datagram[10]);
                        // Bytes 10–11 are read as a 16-bit value and must be non-zero before byte
                        // 18 is classified; a zero leaves SDO_Resp at 0.
                        if (tmpWrkingCnt > 0)
                        {
                            if (Datagram.Count < 19)
                            {
                                return ProtocolType.UnRecognized;
                            }
                            // Only the listed command bytes are mapped; any other value leaves
                            // SDO_Resp at 0.
                            if (Datagram[18] == 0x40) //0100 0000
                            {
                                SDO_Resp = SDO_Comm.UpReq;
                            }
                            else if (Datagram[18] == 0x43) //0100 0011
                            {
                                SDO_Resp = SDO_Comm.UpResp;
                            }
                            else if (Datagram[18] == 0x23) //0010 0011
                            {
                                SDO_Resp = SDO_Comm.ExpDownReq;
                            }
                            else if (Datagram[18] == 0x60) //0110 0000
                            {
                                SDO_Resp = SDO_Comm.ExpDownResp;
                            }
                            else if (Datagram[18] == 0x21) //0010 0001
                            {
                                SDO_Resp = SDO_Comm.NorDownReq;
                            }
                            else if (Datagram[18] == 0x60) //0110 0000
                            {
                                SDO_Resp = SDO_Comm.ExpDownResp;
                            }
                            else if (Datagram[18] == 0x41) //0100 0001
                            {
                                SDO_Resp = SDO_Comm.NorUpResp;
                            }
                            else if (Datagram[18] == 0x4B) //0100 1011
                            {
                                SDO_Resp = SDO_Comm.ExpUpResp;
                            }
                            else if (Datagram[18] == 0x80) //1000 0000
                            {
                                // An abort carries a 4-byte code at datagram bytes 22–25, so at
                                // least 26 bytes must remain.
                                SDO_Resp = SDO_Comm.AbortTransfer;
                                if (Datagram.Count < 26)
                                {
                                    return ProtocolType.UnRecognized;
                                }
                                AbortCode = PacketOperation.BytesOperation.combine4bytes(Datagram[25], Datagram[24], Datagram[23], Datagram[22]);
                            }
                        }
                    }
                    // If the more-follows bit is set, the 12 + length bytes of this datagram are
                    // dropped and the loop parses the next one; otherwise parsing ends.
                    if (this.GetECAT_Indicator(Datagram[7]) == 0x01)
                    {
                        Datagram.RemoveRange(0, 12 + tmp.header.Length);                  
                    }
                    else
                    {
                        break;
                    }
                }
                return ProtocolType.ECAT;
            }

            /// <summary>
            /// Classifies a frame only by the EtherType at bytes 12–13; anything shorter than 14
            /// bytes is UnRecognized.
            /// </summary>
            ProtocolType ConfirmPacketType(byte[] All_Data)
            {
                if (All_Data.Length < 14)
                {
                    return ProtocolType.UnRecognized;
                }

                UInt16 TType = CombineByte(All_Data[12], All_Data[13]);

                switch (TType)
                {
                    case (0x88A4): //EtherCAT 0x88A4
                        return ProtocolType.ECAT;
                    case (0x0800): //IPv4 0x800
                        return ProtocolType.DHCP_IPv4;
                    case (0x86DD): //IPv6 0x86DD
                        return ProtocolType.DHCPv6_IPv6;
                    default:
                        return ProtocolType.UnRecognized;
                }
            }

            /// <summary>
            /// Joins two bytes with the first as the high byte: (0x10, 0xC0) gives 0x10C0. Callers
            /// pass the later wire byte first for little-endian fields.
            /// </summary>
            UInt16 CombineByte(byte Hbyte, byte Lbyte)
            {
                return (ushort)((Hbyte << 8) + Lbyte);
            }

            /// <summary>
            /// Keeps the low 11 bits, which hold the length in both the frame header and each
            /// datagram header.
            /// </summary>
            UInt16 GetECAT11bit(byte Hbyte, byte Lbyte)
            {
                UInt16 tmp = CombineByte(Hbyte, Lbyte);
                return (ushort)(tmp & 0x7ff);
            }

            /// <summary>
            /// Returns bit 7 of the given byte; Decode passes datagram header byte 7.
            /// </summary>
            byte GetECAT_Indicator(byte Hbyte)
            {
                return (byte)(Hbyte >> 7);
            }

            byte[] SwapByte(Int16 word)
            {
                byte[] tmp = new byte[2];
                tmp[0] = (byte)(word & 0xFF);
                tmp[1] = (byte)(word >> 8);
                return tmp;
            }

            /// <summary>
            /// Prints All_Data to the console as hex, with a bar after every eighth byte and a line
            /// break after every sixteenth: index 7 gets '|' and index 15 a newline. All_Data must
            /// already be set.
            /// </summary>
            public void Show()
            {
                //封包分析程式
                for (int i = 0; i < All_Data.Count; i++)
                {
                    Console.Write("{0:X2} ", All_Data[i]);
                    if (i != 0 && ((i + 1) % 16) == 0)
                    {
                        Console.WriteLine();
                    }
                    else if ((i != 0) && ((i + 1) % 8) == 0)
                    {
                        Console.Write("|");
                    }
                }
            }
        }

        /// <summary>
        /// Values count up from 0 in this order, so NOP is 0, APRD 1, APWR 2 and FPRD 4. ECATBuild
        /// casts them straight into the command byte, and Decode compares raw bytes with 1 and 4.
        /// </summary>
        public enum CmdEnum
        {
            NOP, APRD, APWR, APRW, FPRD, FPWR, FPRW, BRD, BWR, BRW, LRD, LWR, LRW, ARMW, FRMW
        }
        /// <summary>
        /// The values match the bytes Initial writes to 0x120 and expects back from 0x130: 0x01 for
        /// Init and 0x02 for PreOp.
        /// </summary>
        public enum StateMachineReq
        {
            Init = 0x01,
            Bootstrap = 0x03,
            PreOp = 0x02,
            SafeOp = 0x04,
            Op = 0x08
        }

        /// <summary>
        /// Result of CheckMailBoxBuffer, taken from bit 3 of the SM1 status byte.
        /// </summary>
        public enum MailBoxStatus
        {
            Empty,
            Full
        }

        /// <summary>
        /// Invalid_Frame through Unit_Error name the error counter CommTestOnce is reading when it
        /// finds a non-zero value.
        /// </summary>
        public enum CommTestStatus
        {
            Invalid_Frame,
            Rx_Error,
            Forward_Error,
            Unit_Error,
            PASS,
            Out_Of_Range,
            Fail,
            StartClear,
            ErrCntTooHigh
        }
        public enum Status
        {
            PASS,
            Fail
        }

        /// <summary>
        /// ScanDevice steps through ReadSM, EEP_Chk and EEP_APRD with ++, so these three must stay
        /// first and in this order.
        /// </summary>
        public enum ScanDeviceSta
        {
            ReadSM,
            EEP_Chk,
            EEP_APRD,
            PASS,
            Fail,
            Compare_Fail,
            Out_of_Range
        }
        /// <summary>
        /// Initial advances with Sta++, so the member order from WrtAlInit to PASS is the order of
        /// its steps.
        /// </summary>
        public enum InitSta : int
        {
            WrtAlInit,
            ReadAlInit,
            SetEEP,
            SetSM1,
            SetSM2,
            SetPreOP,
            PASS,
            Fail,
            Out_of_Range
        }

        /// <summary>
        /// Update steps from PreHandShake to Update to PASS with ++, so those three must stay
        /// consecutive; Update_Ok is another name for PASS and compares equal to it.
        /// </summary>
        public enum UpdateSta
        {
            PreHandShake,
            Update,
            PASS,
            Fail,
            Out_of_Range,
            CheckSumError,
            AddressError,
            STA_BEGIN,
            Update_Ok = PASS
        }

        /// <summary>
        /// Steps of UpdateVer2: sta1 is the handshake, and sta2 runs the packet transfer.
        /// </summary>
        enum UpdateSM
        {
            sta1,
            sta2,
            pass
        }

        /// <summary>
        /// EEP_Lock moves with ++ and --, so ReadSM, EEP_Chk, EEP_Wrt and PASS must stay in this
        /// order; a failed write steps back to EEP_Chk and then forward to EEP_Wrt again.
        /// </summary>
        public enum EEP_LockSta
        {
            ReadSM,
            EEP_Chk,
            EEP_Wrt,
            PASS,
            Fail,
            Out_of_Range
        }

        /// <summary>
        /// Same ordering rule as EEP_LockSta, used by EEP_Unlock.
        /// </summary>
        public enum EEP_UnlockSta
        {
            ReadSM,
            EEP_Chk,
            EEP_Wrt,
            PASS,
            Fail,
            Out_of_Range
        }

        /// <summary>
        /// Steps of ReadEEPROM, named after the register each one writes or reads (0x500, 0x504,
        /// 0x503, 0x508); Recv_Fail and Out_of_Range both send it back to the first step.
        /// </summary>
        public enum CommStatus
        {
            Send500,
            Recv500,
            Send504,
            Recv504,
            Send503_Write,
            Recv503_Write,
            Send503_Read,
            Recv503_Read,
            Send508,
            Recv508,
            Recv_Fail,
            PASS,
            Out_of_Range
        }

        /// <summary>
        /// Steps shared by CheckEEPStatus (the ChkEEP steps) and WriteEEPROM (the Wrt steps); PASS
        /// and Recv_Fail are their results.
        /// </summary>
        public enum CommStatus2
        {
            Send_ChkEEP_Config,//0
            Recv_ChkEEP_Config,//1
            Send_ChkEEP_BusyBit,//2
            Recv_ChkEEP_BusyBit,//3
            Send_ChkEEP_ErrBit,//4
            Recv_ChkEEP_ErrBit,//5
            Send_WrtAddr,//6
            Recv_WrtAddr,//7
            Send_WrtDataToReg,//8
            Recv_WrtDataToReg,//9
            Send_WrtDataStart,//10
            Recv_WrtDataStart,//11
            PASS,//12
            Recv_Fail,//13
            Out_Of_Range//14
        }

        /// <summary>
        /// Mailbox layout shared by all instances: Initial writes these positions and lengths into
        /// the SyncManager registers, SDO requests go to SM0_Pos, and replies are read from
        /// SM1_Pos.
        /// </summary>
        public static class SDO_Setting
        {
            public static UInt16 SM0_Pos = 0x1000;
            public static UInt16 SM0_Length = 0xC0;
            /// <summary>
            /// Decode matches SDO replies against the literal offset 0x10C0, not this field;
            /// CheckMailBoxBuffer polls SyncManager1StatusRegisterAddress.
            /// </summary>
            public static UInt16 SM1_Pos = 0x10C0;
            /// <summary>
            /// ECATBuild pads every mailbox write to this length, and the SDO response reads
            /// request this many bytes.
            /// </summary>
            public static UInt16 SM1_Length = 0xC0;
            public static UInt16 SyncManager0StatusRegisterAddress = 0x805;
            public static UInt16 SyncManager1StatusRegisterAddress = 0x80D;
            public static UInt16 MaxDownloadTimeout = 300;
            public static UInt16 DownloadPollingDelay = 20;
            public static UInt16 MaxUploadTimeout = 2000;
            public static UInt16 UploadPollingDelay = 5;

            /// <summary>
            /// Byte halves for Initial's register writes: SM1_Pos 0x10C0 gives H 0x10 and L 0xC0.
            /// </summary>
            public static byte SM0_PosH { get { return GetH(SM0_Pos); } }
            public static byte SM0_PosL { get { return GetL(SM0_Pos); } }
            public static byte SM0_LengthH { get { return GetH(SM0_Length); } }
            public static byte SM0_LengthL { get { return GetL(SM0_Length); } }
            public static byte SM1_PosH { get { return GetH(SM1_Pos); } }
            public static byte SM1_PosL { get { return GetL(SM1_Pos); } }
            public static byte SM1_LengthH { get { return GetH(SM1_Length); } }
            public static byte SM1_LengthL { get { return GetL(SM1_Length); } }

            static byte GetH(ushort data)
            {
                return (byte)((data) >> 8);
            }
            static byte GetL(ushort data)
            {
                return (byte)((data) & 0x00FF);
            }
        }

        #endregion

        #region ECAT Function

        /// <summary>
        /// Filled by ReadEEPROM_Spec; the field holds the 4 or 8 that Register0x502_Bit6_Parser
        /// derives from bit 6, or 0 when the read fails.
        /// </summary>
        public class EEPROM_Ctrl_Status_Register0x502
        {
            public byte EEPROM_Read_Bytes_Bit6;
        }

        /// <summary>
        /// Lists capture adapters into FilteredDevList and puts their descriptions and names into
        /// DeviceDescriptionLst for the UI. CapDeviceDone becomes true when at least one adapter is
        /// kept, and it is never cleared here.
        /// </summary>
        public void EthercatInit()
        {
            // The placeholder line is shown while FindAllDevs runs and is removed by the second
            // Clear.
            DeviceDescriptionLst.Clear();
            DeviceDescriptionLst.Add("Scanning Device...");
            Alldevlist.Clear();
            Alldevlist = dotnetWinpCap.FindAllDevs();
            FilteredDevList.Clear();
            DeviceDescriptionLst.Clear();
            foreach (Device dev in Alldevlist)
            {
                // Only a Description equal to exactly "Microsoft" is dropped.
                if (dev.Description != "Microsoft")
                {
                    FilteredDevList.Add(dev);
                    DeviceDescriptionLst.Add(dev.Description + " " + dev.Name);
                }
            }
            if (FilteredDevList.Count < 1)
            {
                DeviceDescriptionLst.Add("No Ethernet device detected");
                return;
            }
            else
                CapDeviceDone = true;
        }
  
        #region For Client Function Test
        /// <summary>
        /// Splits on single spaces and parses each token in base 16, so "88 a4" gives {0x88, 0xA4};
        /// a token above FF throws OverflowException.
        /// </summary>
        public static byte[] HexStrToByteArray(String StrInput)
        {
            List<byte> ConvertByteList = new List<byte>();
            String[] Srcdata = StrInput.Split(' ');
            foreach (String tmp in Srcdata)
            {
                ConvertByteList.Add(Convert.ToByte(tmp, 16));
            }
            return ConvertByteList.ToArray();
        }
        #endregion
        #region SendEthPacket
        /// <summary>
        /// Sends the bytes as one raw frame and then logs them; callers pass PktSend.All_Data.
        /// </summary>
        public void SendEthPacket(List<byte> SendData)
        {
            byte[] Data = SendData.ToArray();
            wcap.SendPacket(Data);
            logger.LogPcapngData(Data);
        }
        #endregion
        #region PKT_Capture
        /// <summary>
        /// Reads frames until the reply to PktSend arrives or the reader reports a state other than
        /// OK. Each EtherCAT frame is added to lstPKTStruct and logged, then CommRtnConfirm scans
        /// the list and clears it, so a match ends the call with RecvFlag true and PktRecv set.
        /// Frames that are not EtherCAT are skipped.
        /// </summary>
        public void PKT_Capture()
        {
            PacketHeader pktHeader = null;
            // Pauses once before the first read.
            PelreLin.CYVORA.Communication.Utils.Sleep(5);
            while (true)
            {
                byte[] Data = null; //data from readnext packet
                // RecvData is replaced on every read, whatever state comes back.
                dotnetWinpCap.PCAP_NEXT_EX_STATE stat = wcap.ReadNextInternal(ref pktHeader, ref Data);
                RecvData = Data;
                switch (stat)
                {
                    case dotnetWinpCap.PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_OK:
                        {

                            PKTStruct tmpPKT_Data = new PKTStruct();
                            if (tmpPKT_Data.Decode(RecvData) == ProtocolType.ECAT)
                            {
                                lstPKTStruct.Add(tmpPKT_Data);
                                logger.LogPcapngData(tmpPKT_Data.All_Data.ToArray());
                                // Runs after every EtherCAT frame and empties the list each time,
                                // so the scan sees only the frame just added plus any that
                                // ReceivePacket queued.
                                CommRtnConfirm(PktSend);
                                if (RecvFlag)
                                {
                                    return;
                                }
                            }
                        }
                        break;
                    // Every state other than OK ends the call. RecvFlag then holds whatever the
                    // last CommRtnConfirm set, which is its value from before this call if no
                    // EtherCAT frame was decoded.
                    case dotnetWinpCap.PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_EOF:
                        return;
                    case dotnetWinpCap.PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_ERROR:
                        return;
                    case dotnetWinpCap.PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_NONEW:
                        return;
                    case dotnetWinpCap.PCAP_NEXT_EX_STATE.PCAP_NEXT_EX_NOPACKETS:
                        return;
                }
            }//end while true
        }
        #endregion
        #region ReceivePacket
        /// <summary>
        /// Event handler that WriteEEPROM attaches: it decodes the frame and queues EtherCAT frames
        /// in lstPKTStruct without running CommRtnConfirm, so they are judged in the next
        /// PKT_Capture scan.
        /// </summary>
        void ReceivePacket(object sender, PacketHeader p, byte[] s)
        {
            RecvData = s;
            PKTStruct tmp = new PKTStruct();
            if (tmp.Decode(RecvData) == ProtocolType.ECAT)
            {
                lstPKTStruct.Add(tmp);
            }
        }
        #endregion
        #region CommRtnConfirm
        /// <summary>
        /// Scans lstPKTStruct for frames to PktSend's destination. A frame whose first datagram has
        /// a working counter of exactly 1 becomes PktRecv and sets RecvFlag. A later frame to the
        /// same destination with any other count clears RecvFlag again, while PktRecv keeps the
        /// earlier match. The list is emptied afterwards.
        /// </summary>
        public void CommRtnConfirm(PKTStruct SendedPKT)
        {
            RecvFlag = false;
            foreach (PKTStruct PKT in lstPKTStruct)
            {
                // Only the destination address is compared, and the requests here all use the same
                // destination, so the working counter is what tells a reply apart.
                if (SendedPKT.Destination.SequenceEqual(PKT.Destination))
                {
                    // The count must be exactly 1: two slaves processing the datagram give 2,
                    // which does not match either.
                    if (PKT.datagram[0].WorkingCnt == 1)
                    {
                        PktRecv = PKT;
                        RecvFlag = true;
                    }
                    else
                    {
                        //避免收到自己丟出去的封包
                        RecvFlag = false;
                    }
                }
            }
            lstPKTStruct.Clear();
        }

        /// <summary>
        /// Same matching and clearing as the one-argument overload.
        /// </summary>
        public void CommRtnConfirm(PKTStruct SendedPKT, string CommStatus)
        {
            RecvFlag = false;
            foreach (PKTStruct PKT in lstPKTStruct)
            {
                if (SendedPKT.Destination.SequenceEqual(PKT.Destination))
                {
                    if (PKT.datagram[0].WorkingCnt == 1)
                    {
                        PktRecv = PKT;
                        RecvFlag = true;
                    }
                    else
                    {
                        //避免收到自己丟出去的封包
                        RecvFlag = false;
                    }
                }
            }

            if (RecvFlag == false)
            {
                string tmpMsg = "";
                foreach (PKTStruct PKTj in lstPKTStruct)
                {
                    for (int i = 0; i < PKTj.All_Data.Count; i++)
                    {
                        tmpMsg += PKTj.All_Data[i].ToString("X2") + " ";
                        if ((i + 1) % 16 == 0)
                        {
                            tmpMsg = "";
                        }
                        else if ((i + 1) % 8 == 0)
                        {
                            tmpMsg += "|";
                        }
                    }
                }
            }

            lstPKTStruct.Clear();
        }
        #endregion

        /// <summary>
        /// Replaces the message and device lists with the UI's own, so later additions by
        /// CommTestOnce and EthercatInit show in the UI; it must run before those calls for their
        /// output to appear there.
        /// </summary>
        public void BCBMsgSync(BindingList<object> UI_BCBMsgColc, BindingList<object> UI_ECAT_DeviceLst)
        {
            this.Lgc_BCBMsgColc = UI_BCBMsgColc;
            this.DeviceDescriptionLst = UI_ECAT_DeviceLst;
        }

        #region CommErrClr
        /// <summary>
        /// Writes one zero byte with APWR to each register from 0x300 to 0x30D, each frame followed
        /// by a one-byte NOP datagram. A missing reply repeats the same register; four misses in a
        /// row return Fail, and any reply resets the count.
        /// </summary>
        public CommTestStatus CommErrClr()
        {
            CommTestStatus Sta = CommTestStatus.StartClear;
            byte ATRetry = 0;
            for (byte j = 0; j <= 13; j++)
            {
                //資料不要超過兩個byte
                PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APWR, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { (ushort)(0x300 + j), 0x0000 },
                    new byte[][] { new byte[] { 0x00 }, new byte[]{ 0x00 } });
                SendEthPacket(PktSend.All_Data);
                this.PKT_Capture();
                if (RecvFlag)
                {
                    ATRetry = 0;
                }
                else
                {
                    // Undoing the loop's increment retries the same register; at j = 0 the byte
                    // wraps to 255 and the increment brings it back to 0.
                    j--;
                    ATRetry++;
                    if (ATRetry == 4)
                    {
                        return CommTestStatus.Fail;
                    }
                }
            }
            return CommTestStatus.PASS;
        }
        #endregion

        #region CommTest
        /// <summary>
        /// Clears the counters once, then runs PASSTimes (1000) rounds of CommTestOnce; it returns
        /// PASS only if every round passed, so one failed round gives Fail.
        /// </summary>
        public Status CommTest()
        {
            PASSCnt = 0;
            
            if (CommErrClr() != CommTestStatus.PASS)
            {
                return Status.Fail;
            }

            for (short Times = 1; Times <= PASSTimes; Times++)
            {
                if (CommTestOnce() == CommTestStatus.PASS)
                    PASSCnt++;
                // Prints progress to the console every tenth round.
                if (Times % 10 == 0)
                    Console.WriteLine(Times);
            }
            if (PASSCnt == PASSTimes)
                return Status.PASS;
            else
                return Status.Fail;
        }

        #region CommTest Function
        /// <summary>
        /// Reads one byte with APRD from 0x300 + i and returns ErrCntTooHigh at the first non-zero
        /// value, labelled with Sta. Tracing the breaks: i = 0 and 2 read as Invalid_Frame and i =
        /// 1 and 3 as Rx_Error, and at i = 4 the odd-index branch breaks because 4 &gt; 2. So the
        /// registers read are 0x300 to 0x303.
        /// </summary>
        public CommTestStatus CommTestOnce()
        {
            CommTestStatus Sta = CommTestStatus.Invalid_Frame;
            byte ATRetry = 0;
            for (byte i = 0; i <= 13; i++)
            {
                //i從0-13，對應不同RdReg與異常資料筆數計數
                if (i >= 0 && i <= 7)
                {
                    if (((i + 1) % 2) == 1)
                    {
                        Sta = CommTestStatus.Invalid_Frame;
                        if (i > 2)
                            break;
                    }
                    else
                    {
                        Sta = CommTestStatus.Rx_Error;
                        if (i > 3)
                            break;
                    }
                }
                else if (i >= 8 && i <= 11)
                {
                    Sta = CommTestStatus.Forward_Error;
                    if (i >= 10 && i <= 11)
                        break;
                }
                else if (i == 12)
                {
                    Sta = CommTestStatus.Unit_Error;
                }
                //資料不要超過兩個byte
                PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APRD, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { (ushort)(0x300 + i), 0x0000 },
                    new byte[][] { new byte[] { 0x00 }, new byte[]{ 0x00 } });
                SendEthPacket(PktSend.All_Data);
                this.PKT_Capture();

                if (RecvFlag)
                {
                    ATRetry = 0;
                    if (PktRecv.datagram[0].Data[0] > 0)
                    {
                        Lgc_BCBMsgColc.Add("Error in Comm Test:" + Sta.ToString() + " Counter:" + PktRecv.datagram[0].Data[0].ToString());
                        Debug.WriteLine("Error in Comm Test:" + Sta.ToString() + " Counter:"+ PktRecv.datagram[0].Data[0].ToString());
                        return CommTestStatus.ErrCntTooHigh;
                    }
                }

                else
                {
                    // A missing reply repeats the same register; five misses in a row end the loop
                    // with Fail.
                    i--;
                    ATRetry++;
                    if (ATRetry == 5)
                    {
                        Sta = CommTestStatus.Fail;
                        break;
                    }
                }
            }//end for

            // ATRetry is 0 whenever the last request got a reply, so a loop that ended at the i =
            // 4 break returns PASS; after five misses it is 5 and Sta, by then Fail, is returned.
            if(ATRetry==0)
                return CommTestStatus.PASS;
            else
                return Sta;
        }
        #endregion
        #endregion
        #region Various Length Obj
        /// <summary>
        /// Uploads the object with a normal SDO transfer, reads a 2-byte length at All_Data offset
        /// 42, and returns that many bytes starting at offset 44. A length of 5 returns bytes 44 to
        /// 48, or fewer if the frame is shorter. On failure it returns false and an empty array.
        /// </summary>
        public (bool, byte[]) GetVariousLenObj(ushort objInd, byte subObjInd)
        {
            bool oSuccess;
            int StartIndex = 42;
            int ActualLenByte = 2;
            int DataStartIndex = StartIndex + ActualLenByte;


            oSuccess = SDO_Upload(objInd, subObjInd, new byte[4], SDOHeader.TranType.NormalTran);
            if (oSuccess)
            {
                //取實際長度
                var ValidByteArray = PktRecv.All_Data.Skip(StartIndex).Take(ActualLenByte).ToArray();
                ushort ValidLen = PacketOperation.BytesOperation.combine2bytes(ValidByteArray[0], ValidByteArray[1]);

                //取出實際資料
                var ValidDataArray = PktRecv.All_Data.Skip(DataStartIndex).Take(ValidLen).ToArray();
                return (true, ValidDataArray);
            }
            else
                return (false, new byte[0]);
        }
        #endregion
        #region Various Start & End Position
        /// <summary>
        /// Returns the bytes from DataStartIndex to DataEndIndex inclusive, counted from All_Data
        /// offset 37: a start of 1 and an end of 4 give offsets 38 to 41.
        /// </summary>
        public (bool, byte[]) GetObj(ushort objInd, byte subObjInd, int DataStartIndex, int DataEndIndex)
        {
            bool oSuccess;
            oSuccess = SDO_Upload(objInd, subObjInd, new byte[4], SDOHeader.TranType.NormalTran);
            if (oSuccess)
            {
                //取出實際資料
                var ValidDataArray = PktRecv.All_Data.Skip(37+ DataStartIndex).Take(DataEndIndex- DataStartIndex+1).ToArray();
                return (true, ValidDataArray);
            }
            else
                return (false, new byte[0]);
        }
        #endregion
        #region Normal Bytes Obj
        /// <summary>
        /// Uploads the object and reads the reply from fixed offsets of PktRecv.All_Data. The first
        /// datagram's data starts at 26 (16 bytes of Ethernet and EtherCAT header plus 10 of
        /// datagram header), so offset 34 is its ninth data byte, the same byte Decode reads as the
        /// SDO command.
        /// </summary>
        public (bool, byte[]) GetObj(ushort objInd, byte subObjInd)
        {
            bool oSuccess;

            oSuccess = SDO_Upload(objInd, subObjInd, new byte[4], SDOHeader.TranType.NormalTran);
            byte[] value = new byte[0];

            if (oSuccess)
            {

                // With bit 1 of that byte set, the value is the four bytes at 38–41. With it
                // clear, those four bytes, reversed and combined, give a byte count, and the value
                // follows from 42: a count of 6 returns offsets 42 to 47.
                int lenCompleteIndicator = ((int)PktRecv.All_Data[34] & 0x02) >> 1;
                if (lenCompleteIndicator == 0)
                {
                    uint lenOfOctetsComServ
                        = PacketOperation.BytesOperation.combine4bytes( PktRecv.All_Data.Skip(38).Take(4).Reverse().ToList());
                    value = PktRecv.All_Data.Skip(42).Take((int)lenOfOctetsComServ).ToArray();
                }
                else if (lenCompleteIndicator == 1)
                {
                    value = PktRecv.All_Data.Skip(38).Take(4).ToArray();
                }
                return (true, value);
            }
            else
                return (false, new byte[0]);
        }
        /// <summary>
        /// Writes a 32-bit value through the raw-setting SDO overloads and then uploads the object
        /// again. It returns true only when the download reply is ExpDownResp and the upload reply
        /// is one of the three upload kinds; the uploaded bytes stay in PktRecv.
        /// </summary>
        public bool SetObj(ushort ObjIndex, byte ObjSubIndex,int data)
        {
            // Little-endian: 0x12345678 becomes 78 56 34 12.
            byte[] dataArray= new byte[]{
                (byte)(data & 0x00000ff),
                (byte)((data & 0x0000ff00)>>8),
                (byte)((data & 0x00ff0000) >> 16),
                (byte)((data & 0xff000000) >> 24)
            };


            bool success = SDO_DownloadReq(SDO_Setting.SM0_Pos, 0x2B, ObjIndex, ObjSubIndex, dataArray);
           
            if (!success)
                    return success;

            // The reply is read only after the slave has filled the SM1 mailbox; a mailbox still
            // empty after CheckMailBoxBuffer's default 1000 ms returns false.
            MailBoxStatus mbBoxSta;
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return false;

            SDO_DownloadResp();
            if (PktRecv.SDO_Resp != SDO_Comm.ExpDownResp)
                return false;

            success = SDO_UploadReq(SDO_Setting.SM0_Pos, 0x40, ObjIndex, ObjSubIndex, new byte[4]);
            if (!success)
                return success;
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return false;

            SDO_UploadResp();
            if ( PktRecv.SDO_Resp == SDO_Comm.UpResp|| PktRecv.SDO_Resp == SDO_Comm.NorUpResp ||PktRecv.SDO_Resp == SDO_Comm.ExpUpResp)
            {
                return true;
            }
            else
                return false;

        }

        #endregion
        #region Test Function
        /// <summary>
        /// Reads two bytes from register reg with APRD and Slave 0, leaving the result in RecvFlag
        /// and PktRecv.datagram[0].Data.
        /// </summary>
        public void APRDSendAndRecv(ushort reg)
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
            new CmdEnum[] {  CmdEnum.APRD },
            new byte[] { 0x00 },
            new Int16[] { 0x0000  },
            new ushort[] { reg               },
            new byte[][] { new byte[2]         });
            SendandRecv();
        }

        /// <summary>
        /// Writes input to register reg with APWR and Slave 0; the length of input becomes the
        /// datagram length.
        /// </summary>
        public void APWRSendAndRecv(ushort reg, byte[] input)
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
            new CmdEnum[] { CmdEnum.APWR},
            new byte[]   { 0x00},
            new Int16[] { 0x0000 },
            new ushort[] { reg },
            new byte[][] { input });
            SendandRecv();
        }

        //put reg value into reg address,FPWR
        public void FPWRSendAndRecv(ushort reg, Int16 slaveAddr, byte[] input)
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
            new CmdEnum[] { CmdEnum.FPWR },
            new byte[] { 0x00 },
            new Int16[] { slaveAddr },
            new ushort[] { reg },
            new byte[][] { input });
            SendandRecv();
        }
        #endregion
        #region SDO
        /// <summary>
        /// Places an SDO download request in the mailbox at reg. SDOBuild prepares the headers, and
        /// ECATBuild appends them to the empty APWR datagram and pads it to SM1_Length. Returns
        /// whether the write came back with a working counter of 1.
        /// </summary>
        public bool SDO_DownloadReq(ushort reg, ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type)
        {
            PktSend.SDOBuild(ind, subIndex, data, CoEHeader.Services.SDO_Req, type, SDOHeader.CmdSpec.DldReq);


            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APWR },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { reg },
                new byte[][] { new byte[0] });

            SendandRecv();
           
            return RecvFlag;
        }
        /// <summary>
        /// Same as above, but the caller supplies the raw SDO header setting.
        /// </summary>
        public bool SDO_DownloadReq(ushort reg, byte SDOHeaderSetting, ushort SDOIndex, byte SDOSubIndex, byte[] data)
        {
            PktSend.SDOBuild(SDOHeaderSetting, SDOIndex, SDOSubIndex, data, CoEHeader.Services.SDO_Req);
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APWR },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { reg },
                new byte[][] { new byte[0] });

            SendandRecv();
            return RecvFlag;
        }
        /// <summary>
        /// Reads SM1_Length bytes from reg with APRD so Decode can set PktRecv.SDO_Resp. ECATBuild
        /// adds mailbox headers only for APWR or FPRD, so this frame carries only the zero read
        /// buffer.
        /// </summary>
        public bool SDO_DownloadResp(ushort reg, ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type)
        {
            PktSend.SDOBuild(ind, subIndex, data, CoEHeader.Services.SDO_Resp, type, SDOHeader.CmdSpec.DldReq);


            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APRD },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { reg },
                new byte[][] { new byte[SDO_Setting.SM1_Length] });

            SendandRecv();
            return RecvFlag;
        }
        /// <summary>
        /// Parameterless form that reads the whole mailbox at SM1_Pos; SetObj uses it after its
        /// download request.
        /// </summary>
        public bool SDO_DownloadResp()
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APRD },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { SDO_Setting.SM1_Pos },
                new byte[][] { new byte[SDO_Setting.SM1_Length] });

            SendandRecv();

            return RecvFlag;
        }
        /// <summary>
        /// Upload request written with APWR into the mailbox at reg; for uploads SDOBuild forces
        /// NormalTran whatever type holds.
        /// </summary>
        public bool SDO_UploadReq(ushort reg, ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type)
        {
            PktSend.SDOBuild(ind, subIndex, data, CoEHeader.Services.SDO_Req, type, SDOHeader.CmdSpec.Upload);



            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APWR },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { reg },
                new byte[][] { new byte[0] });

            SendandRecv();
            return RecvFlag;
        }
        /// <summary>
        /// Raw-setting upload request; SetObj passes 0x40.
        /// </summary>
        public bool SDO_UploadReq(ushort reg, byte SDOHeaderSetting, ushort SDOIndex, byte SDOSubIndex, byte[] data)
        {
            PktSend.SDOBuild(SDOHeaderSetting, SDOIndex, SDOSubIndex, data, CoEHeader.Services.SDO_Req);
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APWR },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { reg},
                new byte[][] { new byte[0] });

            SendandRecv();
            return RecvFlag;
        }
        /// <summary>
        /// Reads the SM1 mailbox reply to an upload; as with SDO_DownloadResp, the frame carries
        /// only the read buffer.
        /// </summary>
        public bool SDO_UploadResp(ushort reg, ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type)
        {
            PktSend.SDOBuild(ind, subIndex, data, CoEHeader.Services.SDO_Resp, type, SDOHeader.CmdSpec.Upload);



            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APRD },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { reg },
                new byte[][] { new byte[SDO_Setting.SM1_Length] });

            SendandRecv();

            return RecvFlag;
        }
        /// <summary>
        /// Reads the whole SM1 mailbox; SetObj uses it after its upload request.
        /// </summary>
        public bool SDO_UploadResp()
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APRD },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] {SDO_Setting.SM1_Pos},
                new byte[][] { new byte[SDO_Setting.SM1_Length] });
            SendandRecv();
            return RecvFlag;

        }
        /// <summary>
        /// An expedited download followed by an upload of the same object, each one waiting for a
        /// full SM1 mailbox. Unlike SDO_Upload, it accepts only UpResp as the upload reply.
        /// </summary>
        public bool SDO_DownUp(ushort ind, byte subIndex, byte[] data)
        {
            bool Success = SDO_DownloadReq(SDO_Setting.SM0_Pos, ind, subIndex, data, SDOHeader.TranType.ExpedTran);
            if (!Success)
                return Success;
            MailBoxStatus mbBoxSta;
            
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return false;

            SDO_DownloadResp(SDO_Setting.SM1_Pos, ind, subIndex, new byte[4], SDOHeader.TranType.ExpedTran);
            if (PktRecv.SDO_Resp != SDO_Comm.ExpDownResp)
                return false;
            Success = SDO_UploadReq(SDO_Setting.SM0_Pos, ind, subIndex, new byte[4], SDOHeader.TranType.ExpedTran);
            if (!Success)
                return Success;
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return false;
            SDO_UploadResp(SDO_Setting.SM1_Pos, ind, subIndex, new byte[4], SDOHeader.TranType.ExpedTran);
            if (PktRecv.SDO_Resp == SDO_Comm.UpResp)
                return true;
            return false;
        }
        /// <summary>
        /// Request, wait for the mailbox, then read the reply; true only when Decode found
        /// ExpDownResp. A failed request or an empty mailbox returns false before any reply is
        /// read.
        /// </summary>
        public bool SDO_Down(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type = SDOHeader.TranType.NormalTran,int delay=0)
        {
            bool Success = SDO_DownloadReq(SDO_Setting.SM0_Pos, ind, subIndex, data, type);
            if (!Success)
                return Success;
            MailBoxStatus mbBoxSta;
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return false;
            SDO_DownloadResp(SDO_Setting.SM1_Pos, ind, subIndex, data, type);
            if (PktRecv.SDO_Resp == SDO_Comm.ExpDownResp)
                return true;
            return false;
        }
        /// <summary>
        /// Same sequence as SDO_Down, but an AbortTransfer reply returns the 32-bit abort code
        /// Decode stored; every other failure returns 0.
        /// </summary>
        public (bool,uint) SDO_DownWtthCode(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type = SDOHeader.TranType.NormalTran, int delay = 0)
        {
            bool Success = SDO_DownloadReq(SDO_Setting.SM0_Pos, ind, subIndex, data, type);
            if (!Success)
                return (Success,0x00);

            MailBoxStatus mbBoxSta;
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return (false, 0x00);
            SDO_DownloadResp(SDO_Setting.SM1_Pos, ind, subIndex, data, type);
            if (PktRecv.SDO_Resp == SDO_Comm.ExpDownResp)
            {
                return (true,0x00);
            }
            else if (PktRecv.SDO_Resp == SDO_Comm.AbortTransfer)
            {
                return (false, PktRecv.AbortCode);
            }
            else
            {
                return (false, 0x00);
            }
        }

        /// <summary>
        /// Upload sequence whose reply stays in PktRecv for the GetObj variants to slice; UpResp,
        /// NorUpResp and ExpUpResp all count as success.
        /// </summary>
        public bool SDO_Upload(ushort ind, byte subIndex, byte[] data, SDOHeader.TranType type)
        {
            bool Success = SDO_UploadReq(SDO_Setting.SM0_Pos, ind, subIndex, data, type);
            if (!Success)
                return Success;

            MailBoxStatus mbBoxSta;
            this.CheckMailBoxBuffer(out mbBoxSta);
            if (mbBoxSta != MailBoxStatus.Full)
                return false;

            SDO_UploadResp(SDO_Setting.SM1_Pos, ind, subIndex, data, type);
            if (PktRecv.SDO_Resp == SDO_Comm.UpResp|| PktRecv.SDO_Resp==SDO_Comm.NorUpResp || PktRecv.SDO_Resp == SDO_Comm.ExpUpResp)
            {
                return true;
            }
            return false;
        }


        #endregion
        #region CheckMailBoxBuffer
        /// <summary>
        /// Polls the SM1 status register (0x80D) with one-byte APRD reads until its mailbox-full
        /// bit is set or timeout milliseconds have passed. At least one poll always runs, because
        /// the timeout is checked after it.
        /// </summary>
        public bool CheckMailBoxBuffer(out MailBoxStatus mailBoxStatus, int timeout = 1000)
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                new CmdEnum[] { CmdEnum.APRD },
                new byte[] { 0x00 },
                new Int16[] { 0x0000 },
                new ushort[] { SDO_Setting.SyncManager1StatusRegisterAddress },
                new byte[][] { new byte[1] });

            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (true)
            {
                SendandRecv();
                if (RecvFlag)
                {
                    // Offset 26 is the first data byte of the first datagram, here the status
                    // byte; bit 3 is the full flag, so 0x08 means Full and 0x00 means Empty.
                    var mbxStatus = PktRecv.All_Data[26];
                    int mbxFull = (mbxStatus >> 3) & 0x1;
                    if (mbxFull == 0)
                    {
                        mailBoxStatus = MailBoxStatus.Empty;
                    }
                    else
                    {
                        mailBoxStatus = MailBoxStatus.Full;
                        break;
                    }
                }
                else
                {
                    mailBoxStatus = MailBoxStatus.Empty;
                }
                // A failed or empty poll sends again at once; each round still includes
                // PKT_Capture's pause.
                if (timeout < sw.ElapsedMilliseconds)
                {
                    break;
                }
            } //end while
            if (mailBoxStatus == MailBoxStatus.Full)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// One exchange using whatever frame PktSend holds; the results come back through RecvFlag
        /// and PktRecv.
        /// </summary>
        public void SendandRecv()
        {
            SendEthPacket(PktSend.All_Data);
            PKT_Capture();
        }
        #endregion
        #region FindAbortCode
        /// <summary>
        /// Maps two abort codes to specific statuses; any other code, including 0, maps to Fail.
        /// </summary>
        public UpdateSta FindAbortCode(UInt32 abortCode)
        {
            switch (abortCode)
            {
                case 0x08000000:
                    return UpdateSta.CheckSumError;
                case 0x08000020:
                    return UpdateSta.AddressError;
                default:
                    return UpdateSta.Fail;
            }
        }
        #endregion

        #endregion
        #region EEP
        /// <summary>
        /// After reading 0x130 and 0x502, writes data to the EEPROM word by word, within at most
        /// ten passes of the outer loop. Each pair data[k], data[k + 1] goes to word k / 2 as the
        /// high and then the low byte, so data must have an even length. Any write or verify
        /// failure restarts the write from word 0 on the next pass.
        /// </summary>
        public EEP_LockSta EEP_Lock(byte[] data)
        {
            EEP_LockSta EEPLockSta = EEP_LockSta.ReadSM;
            for (byte i = 0; i < 10; i++)
            {
                if (EEPLockSta == EEP_LockSta.ReadSM)
                {
                    //SM0 SM1 狀態確認
                    APRDSendAndRecv(0x130);
                    if (RecvFlag)
                        EEPLockSta = EEP_LockSta.EEP_Chk;
                }
                else if (EEPLockSta == EEP_LockSta.EEP_Chk)
                {
                    //檢查EEP狀態
                    APRDSendAndRecv(0x502);
                    if (RecvFlag)
                        EEPLockSta = EEP_LockSta.EEP_Wrt;
                }
                else if (EEPLockSta == EEP_LockSta.EEP_Wrt)
                {
                    // Progress counters: Max is the byte count, and Now is the number of bytes
                    // sent so far.
                    Configure.EEP_Lock.Max = data.Length;
                    Configure.EEP_Lock.Now = 0;
                    byte writeCheck = 0;
                    for (Int16 i2 = 0; i2 < data.Length; i2 += 2)
                    {
                        Configure.EEP_Lock.Now = (short)(i2 + 2);
                        if (WriteEEPROM((Int16)(i2 / 2), data[i2], data[i2 + 1]) != CommStatus2.PASS)
                        {
                            // Stepping back to EEP_Chk, followed by the ++ after the loop, returns
                            // the state to EEP_Wrt, so the next pass rewrites from word 0.
                            EEPLockSta--;
                            break;
                        }
                        writeCheck++;
                        // After every fourth word, the last 8 bytes written are read back: at i2 =
                        // 6 (word 3), words 0 to 3 are read and compared with data[0..7]. Words
                        // after the last full group of four are not read back, so 10 bytes leave
                        // word 4 unchecked.
                        if (writeCheck == 4)
                        {
                            var readBack = ReadEEPROM((Int16)((i2 / 2) - (writeCheck - 1)), 8);
                            byte[] writedData = new byte[8];
                            Array.Copy(data, (i2 / 2 - 3) * 2, writedData, 0, 8);
                            if (readBack.Item1 != CommStatus.PASS || !readBack.Item2.SequenceEqual(writedData))
                            {
                                EEPLockSta -= 1;
                                break;
                            }
                            writeCheck -= writeCheck;//歸零
                        }

                        if (i2 % 100 == 0)
                            Console.WriteLine(i2);
                    } //end for
                    // After a complete pass this reaches PASS, which is returned on the following
                    // iteration.
                    EEPLockSta++;
                }
                else if (EEPLockSta == EEP_LockSta.PASS)
                {
                    return EEPLockSta;
                }
            }
            return EEP_LockSta.Fail;
        }
        /// <summary>
        /// Makes 256 reads of 8 bytes, with the word position advancing by 4 each time, and returns
        /// the bytes read. A failed read adds nothing, since ReadEEPROM then returns an empty array.
        /// </summary>
        public byte[] ReadAllEEP()
        {
            int CommTimes = 256;
            Tuple<ECAT.CommStatus, byte[]> Result;
            List<byte> Temp = new List<byte>();
            for (Int16 i = 0; i < CommTimes; i++)
            {
                // Positions count 16-bit words: i * 4 words is i * 8 bytes, so each 8-byte read
                // starts where the previous one ended, and 256 reads cover 2048 bytes.
                Result = ReadEEPROM((Int16)(i * 4), 8);
                Temp.AddRange(Result.Item2);
                if (i % 50 == 0)
                    Debug.WriteLine("ReadEEP:" + i);
            }
            return Temp.ToArray();
        }
        public void SetEEP()
        {
        }
        /// <summary>
        /// Same sequence and checks as EEP_Lock; only the progress counters differ, being set once
        /// before the loop.
        /// </summary>
        public EEP_UnlockSta EEP_Unlock(byte[] data)
        {
            EEP_UnlockSta EEPUnlockSta = EEP_UnlockSta.ReadSM;
            Configure.EEP_Unlock.Max = data.Length;
            Configure.EEP_Unlock.Now = 0;
            for (byte i = 0; i < 10; i++)
            {
                if (EEPUnlockSta == EEP_UnlockSta.ReadSM)
                {
                    //SM0 SM1 狀態確認
                    APRDSendAndRecv(0x130);
                    if (RecvFlag)
                        EEPUnlockSta = EEP_UnlockSta.EEP_Chk;
                }
                else if (EEPUnlockSta == EEP_UnlockSta.EEP_Chk)
                {
                    //檢查EEP狀態
                    APRDSendAndRecv(0x502);
                    if (RecvFlag)
                        EEPUnlockSta = EEP_UnlockSta.EEP_Wrt;
                }//end else if
                else if (EEPUnlockSta == EEP_UnlockSta.EEP_Wrt)
                {
                    Byte writeCheck = 0;
                    for (Int16 j = 0; j < data.Length; j += 2)
                    {
                        Configure.EEP_Unlock.Now = (Int16)(j + 2);
                        if (WriteEEPROM((Int16)(j / 2), data[j], data[j + 1]) != CommStatus2.PASS)
                        {
                            EEPUnlockSta--;
                            break;
                        }
                        writeCheck++;
                        if (writeCheck == 4)
                        {
                            var readBack = ReadEEPROM((Int16)((j / 2) - (writeCheck - 1)), 8);
                            byte[] writedData = new byte[8];
                            Array.Copy(data, (j / 2 - 3) * 2, writedData, 0, 8);
                            if (readBack.Item1 != CommStatus.PASS || !readBack.Item2.SequenceEqual(writedData))
                            {
                                EEPUnlockSta -= 1;
                                break;
                            }
                            writeCheck -= writeCheck;//歸零
                        }

                        if (j % 100 == 0)
                            Console.WriteLine(j);
                    }
                    EEPUnlockSta++;
                } //end else if
                else if (EEPUnlockSta == EEP_UnlockSta.PASS)
                {
                    return EEPUnlockSta;
                }
            }
            return EEP_UnlockSta.Fail;
        }
        #endregion

        #region Initial
        /// <summary>
        /// Brings the slave from Init to PreOp. It requests Init and confirms it, sets 0x500 to 1,
        /// configures SM0 at 0x800 and SM1 at 0x808 from SDO_Setting, then requests PreOp and
        /// confirms it. A step advances only when its reply arrives, and for the confirm steps only
        /// when the first byte read from 0x130 equals the requested state.
        /// </summary>
        public InitSta Initial()
        {
            InitSta LastSta = InitSta.WrtAlInit;
            InitSta Sta = InitSta.WrtAlInit;
            byte ATRetry = 1;
            while (true)
            {
                switch (Sta)
                {
                    case InitSta.WrtAlInit:
                        //AL Init Req
                        APWRSendAndRecv(0x120, new byte[] { 0x01, 0x00 });
                        if (RecvFlag)
                            Sta++;
                        break;
                    case InitSta.ReadAlInit:
                        //Confirm AL Control & AL Status   
                        APRDSendAndRecv(0x130);
                        // Data byte 0 read from 0x130 must equal 0x01, the value just written to
                        // 0x120.
                        if (RecvFlag && PktRecv.datagram[0].Data[0] == 0x01)
                            Sta++;
                        break;
                    case InitSta.SetEEP:
                        //Set EEPROM to PDI
                        APWRSendAndRecv(0x500, new byte[] { 0x01 });
                        if (RecvFlag)
                            Sta++;
                        break;
                    // Eight bytes go to 0x800: the SM0 start address and length from SDO_Setting,
                    // each low byte first, followed by four fixed bytes.
                    case InitSta.SetSM1:
                        //Set the configurations of SM0,(Mailbox Download)
                        APWRSendAndRecv(0x800, new byte[] { SDO_Setting.SM0_PosL, SDO_Setting.SM0_PosH,SDO_Setting.SM0_LengthL,SDO_Setting.SM0_LengthH
                                                            ,0x26,0x00,0x01,0x00 } );
                        if (RecvFlag)
                            Sta++;
                        break;
                    case InitSta.SetSM2:
                        //Set the configurations of SM1,(Mailbox Upload)
                        APWRSendAndRecv(0x808, new byte[] {
                                                            SDO_Setting.SM1_PosL, SDO_Setting.SM1_PosH,SDO_Setting.SM1_LengthL,SDO_Setting.SM1_LengthH,
                                                            0x22,0x00,0x01,0x00
                        } );
                        if (RecvFlag)
                            Sta++;
                        break;
                    // Both frames go out even if the write gets no reply; only the read-back
                    // decides whether the step advances.
                    case InitSta.SetPreOP:
                        //Set StateMachine to Pre-OP and Confirm
                        APWRSendAndRecv(0x120, new byte[] { 0x02, 0x00 } );
                        APRDSendAndRecv(0x130);
                        if (RecvFlag && PktRecv.datagram[0].Data[0] == 0x02)
                            Sta++;
                        break;
                    case InitSta.PASS:
                        return InitSta.PASS;
                    default:
                        return InitSta.Out_of_Range;
                }

                // Each step gets up to three attempts: ATRetry starts at 1, and the third miss in
                // the same state leaves the loop.
                if (LastSta != Sta)
                {
                    LastSta = Sta;
                    ATRetry = 1;
                }
                else
                {
                    if (ATRetry < 3)
                    {
                        ATRetry++;
                    }
                    else
                    {
                        break;
                    }
                }
            }//end while check status and Retry

            if (Sta != InitSta.PASS)
            {
                return InitSta.Fail;
            }
            else
                return InitSta.Fail;
        }


        #endregion

        #region ScanDevice
        /// <summary>
        /// Reads 0x130 and 0x502, then reads 4 EEPROM bytes at word pos and compares them with
        /// compareVal, which must hold 4 bytes to be equal. A mismatch returns Compare_Fail at
        /// once, a failed read retries within the ten passes, and PASS is returned on the pass
        /// after the match.
        /// </summary>
        public ScanDeviceSta ScanDevice(Int16 pos, byte[] compareVal)
        {
            ScanDeviceSta ScanDevSta = ScanDeviceSta.ReadSM;
            for (byte i = 0; i < 10; i++)
            {
                if (ScanDevSta == ScanDeviceSta.ReadSM)
                {
                    //SM0 SM1 狀態確認
                    APRDSendAndRecv(0x130);
                    if (RecvFlag)
                        ScanDevSta++;
                }
                else if (ScanDevSta == ScanDeviceSta.EEP_Chk)
                {
                    //檢查EEP狀態
                    APRDSendAndRecv(0x502);
                    if (RecvFlag)
                        ScanDevSta++;
                }
                else if (ScanDevSta == ScanDeviceSta.EEP_APRD)
                {
                    //檢查SLAVE位置
                    var readResult = ReadEEPROM(pos, 4);

                    if (readResult.Item1 == CommStatus.PASS)
                    {
                        if (readResult.Item2.SequenceEqual(compareVal))
                        {
                            ScanDevSta = ScanDeviceSta.PASS;
                        }
                        else
                        {
                            return ScanDeviceSta.Compare_Fail;
                        }
                    }

                }
                else if (ScanDevSta == ScanDeviceSta.PASS)
                {
                    return ScanDevSta;
                }
            }
            return ScanDeviceSta.Fail;
        }
        #endregion

        #region UpdateVer2 Function
        /// <summary>
        /// Sends three one-byte commands to object 0x2200 and then the firmware length to 0x2201,
        /// each as an expedited SDO_Down; the first failure stops the sequence.
        /// </summary>
        bool UpdatePrehandShake(int fwDataLen)
        {
            if (!SDO_Down(0x2200, 0x00, new byte[4] { 0xEE, 0x00, 0x00, 0x00 }, SDOHeader.TranType.ExpedTran, 1000))
            {
                return false;
            }
            if (!SDO_Down(0x2200, 0x00, new byte[4] { 0xBB, 0x00, 0x00, 0x00 }, SDOHeader.TranType.ExpedTran))
            {
                return false;
            }
            if (!SDO_Down(0x2200, 0x00, new byte[4] { 0xDD, 0x00, 0x00, 0x00 }, SDOHeader.TranType.ExpedTran))
            {
                return false;
            }
            // The length goes out little-endian: 70000 (0x11170) becomes 70 11 01 00.
            if (!SDO_Down(0x2201, 0x00, new byte[]
            {
                (byte)(fwDataLen & 0x000000FF),
                (byte)((fwDataLen & 0x0000FF00) >> 8),
                (byte)((fwDataLen & 0x00FF0000) >> 16),
                (byte)((fwDataLen & 0xFF000000) >> 24)
             }, SDOHeader.TranType.ExpedTran))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the handshake with the full firmware length up to four times, 100 ms apart, then
        /// hands over to UpdateVer2Process and returns its result; four failed handshakes give
        /// Fail.
        /// </summary>
        public UpdateSta UpdateVer2(List<byte> fwList,int fwPackLen, int PackNum)
        {
            UpdateSM LastSta = UpdateSM.sta1;
            UpdateSM Sta = UpdateSM.sta1;
            byte ATRetry = 0;
            //first 4 byte Hand Shake
            while (true)
            {
                switch (Sta)
                {
                    case UpdateSM.sta1:
                        if (UpdatePrehandShake(fwList.Count))
                        {
                            Sta++;
                        }
                        break;
                    case UpdateSM.sta2:
                        return UpdateVer2Process(fwList, fwPackLen, PackNum);
                    default:
                        break;
                }

                if (Sta != LastSta)
                {
                    LastSta = Sta;
                    ATRetry = 0;
                }
                else
                {
                    if (ATRetry < 3)
                    {
                        ATRetry++;
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return UpdateSta.Fail;
        }
        /// <summary>
        /// Each packet is split(pktIdx), then up to fwPackLen firmware bytes from pktIdx *
        /// fwPackLen, then the checksum of just those bytes. The last chunk may be shorter, and
        /// packets past the end carry no firmware bytes. Each packet gets up to five attempts. A
        /// packet that fails all of them ends the update with Fail, and earlier packets are not
        /// resent.
        /// </summary>
        UpdateSta UpdateVer2Process(List<byte> fwList, int fwPackLen,int PackNum)
        {
            Configure.UpdateVer2.Max = PackNum;
            Configure.UpdateVer2.Now = 0;
            int FailCnt = 0;
            int MAXRetry = 5;//MAX Retry times
            bool Success = false;
            for (int pktIdx = 0; pktIdx < PackNum; pktIdx++)
            {
                Configure.UpdateVer2.Now = pktIdx + 1;
                List<byte> fwPkt = new List<byte>();
                // Packet layout: the bytes split produces for the index, then the chunk, then
                // CalcCheckSum of the chunk. With fwPackLen 64, pktIdx 2 takes firmware bytes 128
                // to 191.
                fwPkt.AddRange(PacketOperation.BytesOperation.split(pktIdx));
                byte[] data = fwList.Skip(pktIdx * fwPackLen).Take(fwPackLen).ToArray();
                fwPkt.AddRange(data);
                fwPkt.AddRange(CalcCheckSum(data));

                Success = false;
                for (FailCnt = 0; FailCnt < MAXRetry; FailCnt++)
                {

                    // A failed attempt is sent again with the same bytes.
                    var AbortInf= SDO_DownWtthCode(0x2210, 0x00, fwPkt.ToArray(), SDOHeader.TranType.NormalTran);
                    bool result = AbortInf.Item1;
                    uint code = AbortInf.Item2;
                    if (result)
                    {
                        Success = true;
                        break;
                    }
                    Debug.WriteLine("Pkg:" + pktIdx.ToString() + "Retry");
                }
                if (!Success)
                {
                    return UpdateSta.Fail;
                }
            }//end for
            return UpdateSta.PASS;
        }

        #endregion

        #region UpdateOld Function
        /// <summary>
        /// Older download: a handshake, then 64-byte chunks sent to object 0x2210 with up to five
        /// tries each, then an upload of 0x2200 as confirmation. ATRetry counts every pass of the
        /// loop, not only failures, so success needs each step to work on its first try: pass 0
        /// does the handshake, pass 1 the transfer, and pass 2 returns PASS.
        /// </summary>
        public UpdateSta Update(byte[] fwData)
        {
            var Sta = UpdateSta.PreHandShake;
            byte ATRetry = 0;
            while (ATRetry < 3)
            {
                if (Sta == UpdateSta.PreHandShake)
                {
                    if (UpdatePrehandShake(fwData.Length))
                    {
                        Sta++;
                    }
                }
                else if (Sta == UpdateSta.Update)
                {
                    int fwDataPackLen = 64;
                    byte[] data = new byte[fwDataPackLen];
                    // Chunk count: 130 bytes give 2 full chunks and 2 left over, so three chunks
                    // are sent, the last holding 2 bytes and 62 zeros. A length divisible by 64
                    // still sends a final all-zero chunk.
                    int fwDataPackNum = fwData.Length / fwDataPackLen;
                    int fwDataRemains = fwData.Length % fwDataPackLen;
                    Configure.Update.Max = fwDataPackNum + 1;
                    Configure.Update.Now = 0;
                    bool Success = true;
                    int MAXRetry = 5;//MAX Retry times
                    for (int i = 0; i < fwDataPackNum + 1; i++)
                    {
                        Configure.Update.Now = i + 1;
                        if (i != fwDataPackNum)
                        {
                            Array.Copy(fwData, fwDataPackLen * i, data, 0, fwDataPackLen);
                        }
                        else
                        {
                            // Copying into a new array leaves the tail zero rather than holding
                            // bytes of the previous chunk.
                            Array.Copy(fwData, fwData.Length - fwDataRemains, data = new byte[fwDataPackLen], 0, fwDataRemains);
                        }
                        bool pktSuccess = false;
                        for (int RetryTime = 0; RetryTime < MAXRetry; RetryTime++)
                        {
                            if (SDO_Down(0x2210, 0x00, data, SDOHeader.TranType.NormalTran))
                            {
                                pktSuccess = true;
                                break;
                            }
                            Debug.WriteLine("SDO_Down fail:" + i.ToString());
                        }
                        if (!pktSuccess)
                        {
                            Success = false;
                            break;
                        }
                    }
                    if (Success)
                    {
                        //Confirm Checksum
                        if (SDO_Upload(0x2200, 0x00, new byte[4] { 0x00, 0x00, 0x00, 0x00 }, SDOHeader.TranType.NormalTran))
                        {
                            Sta++;
                        }
                    }
                }
                else if (Sta == UpdateSta.PASS)
                {
                    return Sta;
                }
                ATRetry++;
            }

            return UpdateSta.Fail;
        }

        /// <summary>
        /// Takes the 16-bit sum of the bytes, wrapping on overflow, then its two's complement, so
        /// the sum plus the checksum is 0 modulo 65536. For {0x01, 0x02} the sum is 3 and the
        /// checksum 0xFFFD; empty data gives 0.
        /// </summary>
        List<byte> CalcCheckSum(byte[] data)
        {
            //sum all data
            UInt16 sum = 0;
            foreach (byte temp in data)
            {
                sum = (ushort)(sum + temp);
            }
            //twoes complemented
            sum = (UInt16)((sum ^ 0xFFFF) + 1);
            //return splited checksum
            return PacketOperation.BytesOperation.split(sum);
        }

        #endregion

        #region Function
        /// <summary>
        /// WriteStatus starts at Send_ChkEEP_Config, so each call sends the fixed frame once and
        /// returns without capturing a reply.
        /// </summary>
        public void EEP_Config()
        {
            string SendPktArry;
            var WriteStatus = CommStatus2.Send_ChkEEP_Config;
            if (WriteStatus == CommStatus2.Send_ChkEEP_Config ||
                WriteStatus == CommStatus2.Recv_Fail ||
                WriteStatus == CommStatus2.Out_Of_Range)
            {
                //Before Write Ctrl Reg,Please Check EEPROM PDI Control & PDI Read Addr Reg
                //寫入EEP Config設定檔
                //EEPROM:PDI Acess State, EEPROM:Force PDI Access
                //EEPROM PDI Access State(0x0501)
                //EEPROM PDI Access State (0x0110) =0x01
                //EEPROM Controller(0x0500)
                //EEPROM Control(0x0110)=0x80
                SendPktArry = "ff ff ff ff ff ff 00 18 23 75 c1 57 88 a4 30 10 02 00 00 00 00 05 01 80 00 00 00 00 00 00 00 00 00 00 00 17 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
                // Build decodes the fixed string into PktSend, so All_Data is sent as written.
                PktSend.Build(SendPktArry);
                SendEthPacket(PktSend.All_Data);
                WriteStatus = CommStatus2.Recv_ChkEEP_Config;
            }
            else if (WriteStatus == CommStatus2.Recv_ChkEEP_Config)
            {
                PKT_Capture();
                if (RecvFlag)
                {
                    if (PktRecv.datagram[0].Data[0] == 0x00)
                    {
                        WriteStatus = CommStatus2.PASS;
                    }
                }
            }
        }
        #endregion

        #region EEPROM Funciton
        //Check EEPROM Status 
        public CommStatus2 CheckEEPStatus()
        {
            string SendPktArry;
            // Alternates fixed frames and captures within 20 passes. It polls until the top bit of
            // the first reply byte is clear, sleeping 20 between busy replies, then sends a second
            // fixed frame and returns PASS once that one is answered. The shortest path takes five
            // passes; running out returns Recv_Fail.
            CommStatus2 WriteStatus = CommStatus2.Send_ChkEEP_BusyBit;
            for (byte i = 0; i < 20; i++)
            {
                if (WriteStatus == CommStatus2.Send_ChkEEP_BusyBit)
                {
                    //Send Slave Command
                    //Check EEPROM Busy Bit
                    SendPktArry = "ff ff ff ff ff ff 00 18 23 75 c1 57 88 a4 30 10 01 10 00 00 03 05 01 80 00 00 00 00 00 00 00 00 00 00 00 17 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
                    // Build decodes the string into PktSend, so All_Data goes out as written and
                    // its Destination is what CommRtnConfirm matches against.
                    PktSend.Build(SendPktArry);
                    SendEthPacket(PktSend.All_Data);
                    WriteStatus = CommStatus2.Recv_ChkEEP_BusyBit;
                }
                else if (WriteStatus == CommStatus2.Recv_ChkEEP_BusyBit)
                {
                    PKT_Capture();
                    if (RecvFlag)
                    {
                        //Check Error Bit
                        byte BusyBit = (byte)(PktRecv.datagram[0].Data[0] >> 7);
                        byte EEPError = (byte)(PktRecv.datagram[0].Data[0] & 0x01);
                        if (BusyBit == 0x00)
                        {
                            //Slave Response no Busy bit
                            WriteStatus = CommStatus2.Send_ChkEEP_ErrBit;
                        }
                        else if (BusyBit == 0x01)
                        {
                            //Slave set busy bit =0x01    //do retry
                            WriteStatus = CommStatus2.Send_ChkEEP_BusyBit;
                            PelreLin.CYVORA.Communication.Utils.Sleep(20);
                        }
                    }
                    else
                    {
                        WriteStatus = CommStatus2.Send_ChkEEP_BusyBit;
                    }
                }
                else if (WriteStatus == CommStatus2.Send_ChkEEP_ErrBit)
                {
                    //Check EEP Status  Reg   //置0
                    //Send Slave ECAT-WCreg Command
                    SendPktArry = "ff ff ff ff ff ff 00 18 23 75 c1 57 88 a4 30 10 02 10 00 00 03 05 01 80 00 00 00 00 00 00 00 00 00 00 00 17 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
                    PktSend.Build(SendPktArry);
                    SendEthPacket(PktSend.All_Data);
                    WriteStatus = CommStatus2.Recv_ChkEEP_ErrBit;
                }
                else if (WriteStatus == CommStatus2.Recv_ChkEEP_ErrBit)
                {
                    PKT_Capture();
                    WriteStatus = RecvFlag ? CommStatus2.PASS : CommStatus2.Send_ChkEEP_ErrBit;
                }
                else if (WriteStatus == CommStatus2.PASS)
                {
                    //Confirm busy bit is zero
                    return WriteStatus;
                }
                else
                {
                    WriteStatus = CommStatus2.Out_Of_Range;
                }
            }
            return CommStatus2.Recv_Fail;
        }
        #endregion

        #region Write EEPROM
        /*
         * ECAT EEP Example
        ff ff ff ff ff ff 00 18 23 75 c1 57 88 a4 30 10
        01 10 00 00 03 00 00 00 00 00 00 00 00 00 00 00
        17 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00
        00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00
        00 00
        */
        public CommStatus2 WriteEEPROM(Int16 EEPosition, Int16 Data)
        {
            // High byte first: 0x1234 writes DataH 0x12 and DataL 0x34.
            return this.WriteEEPROM(EEPosition, (Byte)(Data >> 8), (Byte)(Data & 0xFF));
        }

        /// <summary>
        /// Writes one word. It waits on CheckEEPStatus, writes the position to 0x504 low byte
        /// first, writes the two data bytes to 0x508, then sends a fixed frame that starts the
        /// write. A step without a reply is resent; 40 passes are allowed and the shortest path
        /// needs seven.
        /// </summary>
        public CommStatus2 WriteEEPROM(Int16 EEPosition, Byte DataH, Byte DataL)
        {
            // Detaching the previous delegate before attaching a new one keeps a single
            // ReceivePacket handler from this instance on the event across calls.
            wcap.OnReceivePacket -= rcvPack;
            rcvPack = new dotnetWinpCap.ReceivePacket(ReceivePacket);
            wcap.OnReceivePacket += rcvPack;
    
            string SendPktArry;
            CommStatus2 WriteStatus;
            if (this.CheckEEPStatus() == CommStatus2.PASS)
            {
                WriteStatus = CommStatus2.Send_WrtAddr;
            }
            else
            {
                return CommStatus2.Recv_Fail;
            }

            for (byte i = 0; i < 40; i++)
            {
                if (WriteStatus == CommStatus2.Send_WrtAddr)
                {
                    //write command
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APWR, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { 0x504, 0x0000 },
                    new byte[][] { new byte[] { (byte)(EEPosition & 0xFF), (byte)((EEPosition >> 8) & 0xFF) }, new byte[1] });
                    SendEthPacket(PktSend.All_Data);
                    WriteStatus = CommStatus2.Recv_WrtAddr;
                }
                else if (WriteStatus == CommStatus2.Recv_WrtAddr)
                {
                    // A reply moves on; no reply resends the same address frame on the next pass.
                    PKT_Capture();
                    WriteStatus = RecvFlag ? CommStatus2.Send_WrtDataToReg : CommStatus2.Send_WrtAddr;
                }
                else if (WriteStatus == CommStatus2.Send_WrtDataToReg)
                {
                    //write command
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APWR, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { 0x508, 0x0000 },
                    new byte[][] { new byte[] { DataH, DataL }, new byte[1] });
                    SendEthPacket(PktSend.All_Data);

                    WriteStatus = CommStatus2.Recv_WrtDataToReg;
                }
                else if (WriteStatus == CommStatus2.Recv_WrtDataToReg)
                {
                    PKT_Capture();
                    WriteStatus = RecvFlag ? CommStatus2.Send_WrtDataStart : CommStatus2.Send_WrtDataToReg;
                }
                else if (WriteStatus == CommStatus2.Send_WrtDataStart)
                {
                    //Start EEP Write  Data to Addr

                    SendPktArry = "ff ff ff ff ff ff 00 18 23 75 c1 57 88 a4 30 10 02 00 00 00 02 05 01 80 00 00 01 00 00 02 00 00 00 03 05 01 80 00 00 02 00 00 00 00 00 00 00 00 0a 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
                    PktSend.Build(SendPktArry);
                    SendEthPacket(PktSend.All_Data);
                    WriteStatus = CommStatus2.Recv_WrtDataStart;
                }
                else if (WriteStatus == CommStatus2.Recv_WrtDataStart)
                {
                    PKT_Capture();
                    WriteStatus = RecvFlag ? CommStatus2.PASS : CommStatus2.Send_WrtDataStart;
                }
                else if (WriteStatus == CommStatus2.PASS)
                {
                    //Confirm busy bit is zero
                    return WriteStatus;
                }
                else
                {
                    WriteStatus = CommStatus2.Out_Of_Range;
                }
            }
            return CommStatus2.Recv_Fail;
        }
        #endregion

        #region Read EEPROM
        /// <summary>
        /// Reads len bytes from word EEPosition through four registers: 0x500, then 0x504 with the
        /// position low byte first, then 0x503 written and then polled, then 0x508 read for len
        /// bytes. On PASS it returns the first datagram's data, len bytes long. After 40 passes it
        /// returns Recv_Fail with an empty array; the shortest path takes eleven passes.
        /// </summary>
        public Tuple<CommStatus, byte[]> ReadEEPROM(Int16 EEPosition, byte len)
        {
            /* ECAT EEP Dump
            // Register 0x502 -  EEPROM Control/Status Register
            1002 0500 ff ff 00 20 00 01 00 00

            // Register 0x502 -  EEPROM Control/Status Register
            1003 0500 ff ff 00 20 00 00 00 00

            // Writing Command in Register 0x504
            1004 0504 ff ff 00 20 00 01 00 00 01 00	//loc

            // Writing Command in Register 0x504
            1005 0504 ff ff 00 20 00 00 00 00 00 00	 //loc

            // Writing Command in Register 0x503
            1006 0503 ff ff 00 20 00 01 02 00 01 00

            // Writing Command in Register 0x503
            1007 0503 ff ff 00 20 00 00 02 00 01 00

            // Register 0x503 -  EEPROM  Address Register      loc
            1008 0508 ff ff 00 20 00 01 08 00 00 00 00 00 00 00

            // Register 0x502 -  EEPROM Control/Status Register
            1009 0500 ff ff 00 20 00 01 00 00
            100a 0500 ff ff 00 20 00 00 00 00
            100b 0504 ff ff 00 20 00 01 00 00 01 00
            100c 0504 ff ff 00 20 00 00 00 00 00 00
            100d 0503 ff ff 00 20 00 01 02 00 01 00
            100e 0503 ff ff 00 20 00 00 02 00 01 00
            100f 0508 ff ff 00 20 00 01 08 00 00 00 00 00 00 00
            1010 0500 ff ff 00 20 00 01 00 00
            1011 0500 ff ff 00 20 00 00 00 00
            */

            CommStatus nStatus = CommStatus.Send500;

            for (byte i = 0; i < 40; i++)
            {
                if (nStatus == CommStatus.Send500 ||
                    nStatus == CommStatus.Recv_Fail ||
                    nStatus == CommStatus.Out_of_Range)
                {
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                      new CmdEnum[] { CmdEnum.APWR, CmdEnum.NOP },
                      new byte[] { 0x00, 0x00 },
                      new Int16[] { 0x0000, 0x0000 },
                      new ushort[] { 0x500, 0x0000 },
                      new byte[][] { new byte[1], new byte[1] });
                    SendEthPacket(PktSend.All_Data);
                    nStatus = CommStatus.Recv500;
                }
                else if (nStatus == CommStatus.Recv500)
                {
                    PKT_Capture();
                    // A missed reply here restarts from the first step through Recv_Fail; later
                    // steps resend only their own frame.
                    nStatus = RecvFlag ? CommStatus.Send504 : CommStatus.Recv_Fail;
                }
                else if (nStatus == CommStatus.Send504)
                {
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                      new CmdEnum[] { CmdEnum.APWR, CmdEnum.NOP },
                      new byte[] { 0x00, 0x00 },
                      new Int16[] { 0x0000, 0x0000 },
                      new ushort[] { 0x504, 0x0000 },
                      new byte[][] { new byte[] { (byte)(EEPosition & 0xFF), (byte)((EEPosition >> 8) & 0xFF) }, new byte[1] });
                    SendEthPacket(PktSend.All_Data);
                    nStatus = CommStatus.Recv504;
                }
                else if (nStatus == CommStatus.Recv504)
                {
                    PKT_Capture();
                    nStatus = RecvFlag ? CommStatus.Send503_Write : CommStatus.Send504;
                }
                else if (nStatus == CommStatus.Send503_Write)
                {
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APWR, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { 0x503, 0x0000 },
                    new byte[][] { new byte[] { 0x01 }, new byte[1] });
                    SendEthPacket(PktSend.All_Data);
                    nStatus = CommStatus.Recv503_Write;
                }
                else if (nStatus == CommStatus.Recv503_Write)
                {
                    PKT_Capture();
                    nStatus = RecvFlag ? CommStatus.Send503_Read : CommStatus.Send503_Write;
                }
                else if (nStatus == CommStatus.Send503_Read)
                {
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APRD, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { 0x503, 0x0000 },
                    new byte[][] { new byte[] { 0x01 }, new byte[1] });
                    SendEthPacket(PktSend.All_Data);
                    nStatus = CommStatus.Recv503_Read;
                }
                else if (nStatus == CommStatus.Recv503_Read)
                {
                    PKT_Capture();
                    if (RecvFlag)
                    {
                        byte BusyBit = (byte)(PktRecv.datagram[0].Data[0] >> 7);
                        byte EEPError = (byte)(PktRecv.datagram[0].Data[0] & 0x01);
                        // With busy and error both clear it moves on, and with both set it reads
                        // again. A mix, such as busy set with error clear, leaves the state at
                        // Recv503_Read, so the next pass captures again without sending.
                        if (BusyBit == 0x00 && EEPError == 0x00)
                        {
                            nStatus = CommStatus.Send508;
                        }
                        else if (BusyBit == 0x01 && EEPError == 0x01)
                        {
                            nStatus = CommStatus.Send503_Read;
                        }
                    }
                    else
                    {
                        nStatus = CommStatus.Send503_Read;
                    }
                }
                else if (nStatus == CommStatus.Send508)
                {
                    PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                    new CmdEnum[] { CmdEnum.APRD, CmdEnum.NOP },
                    new byte[] { 0x00, 0x00 },
                    new Int16[] { 0x0000, 0x0000 },
                    new ushort[] { 0x508, 0x0000 },
                    new byte[][] { new byte[len], new byte[1] });
                    SendEthPacket(PktSend.All_Data);
                    nStatus = CommStatus.Recv508;
                }
                else if (nStatus == CommStatus.Recv508)
                {
                    PKT_Capture();
                    nStatus = RecvFlag ? CommStatus.PASS : CommStatus.Send508;
                }
                else if (nStatus == CommStatus.PASS)
                {
                    //Confirm busy bit is zero
                    return new Tuple<CommStatus, byte[]>(nStatus, PktRecv.datagram[0].Data.ToArray());
                }
                else
                {
                    nStatus = CommStatus.Out_of_Range;
                }
            }
            return new Tuple<CommStatus, byte[]>(CommStatus.Recv_Fail, new byte[0]);
        }
        #endregion

        #region EEP_ReadAll Available
        /// <summary>
        /// Reads one byte of 0x502 and converts bit 6 with Register0x502_Bit6_Parser: 0x40 gives 8
        /// and 0x00 gives 4. Without a reply it returns false and the field stays 0.
        /// </summary>
        public (bool, EEPROM_Ctrl_Status_Register0x502) ReadEEPROM_Spec()
        {
            PktSend.ECATBuild(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, new byte[] { 0x00, 0x18, 0x23, 0x75, 0xc1, 0x57 },
                      new CmdEnum[] { CmdEnum.APRD, CmdEnum.NOP },
                      new byte[] { 0x00, 0x00 },
                      new Int16[] { 0x0000, 0x0000 },
                      new ushort[] { 0x502, 0x0000 },
                      new byte[][] { new byte[1], new byte[1] });
            SendEthPacket(PktSend.All_Data);
            PKT_Capture();
            var data = new EEPROM_Ctrl_Status_Register0x502();
            if (RecvFlag)
            {
                data.EEPROM_Read_Bytes_Bit6 = Register0x502_Bit6_Parser((byte)((PktRecv.datagram[0].Data[0] & 0x40)>>6));
                return (true, data);
            }
            else
            {
                return (false, data);
            }
        }

        /// <summary>
        /// Maps a single bit to a byte count: 0 gives 4, 1 gives 8, and anything else gives 0.
        /// </summary>
        public byte Register0x502_Bit6_Parser(byte value)
        {
            if (value == 0)
            {
                return 4;
            }
            else if (value == 1)
            {
                return 8;
            }
            else
                return 0;
        }
        #endregion
    }//end class

}//end namespace
