/*
 * Collects helper routines for a VFD tool that talks over a serial port. It frames Modbus RTU
 * requests with a CRC-16 and Modbus ASCII frames with an LRC, sets up and reports errors on the
 * shared Global.ComPort, and turns raw register values into signed numbers and fixed-decimal text.
 * It also checks input text, configures a CP210x USB bridge through CSepSIChipWrap, and scales
 * forms and controls. BuildMessage and CheckResponse both depend on GetCRC covering every byte
 * except the final two. SetTag must run on a control tree before SetControls can scale it.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;

namespace VFD_Soft
{
    public class PublicFunction
    {
        /// <summary>
        /// Busy-waits without yielding, so the calling thread spins at full CPU. durationTicks is
        /// in Stopwatch ticks, and there are Stopwatch.Frequency of those per second, not TimeSpan
        /// ticks.
        /// </summary>
        public void NOP(long durationTicks)
        {
            var sw = new Stopwatch();
            sw.Start();
            while (sw.ElapsedTicks < durationTicks) ;
            sw.Stop();
        }

        /// <summary>
        /// Reads the first four characters as two hex byte pairs, for example "A1B2" gives {0xA1,
        /// 0xB2}. Any characters after the fourth are ignored, and a string shorter than four
        /// characters makes Substring throw.
        /// </summary>
        public byte[] getCurrentTrueType(string big5Code)
        {
            byte[] Current_True_TypeASCII = new byte[2];
            Current_True_TypeASCII[0] = (Convert.ToByte(Convert.ToInt32(big5Code.Substring(0, 2), 16)));
            Current_True_TypeASCII[1] = (Convert.ToByte(Convert.ToInt32(big5Code.Substring(2, 2), 16)));
            return Current_True_TypeASCII;
        }

        /// <summary>
        /// idx picks the message text, and an idx outside 0 to 5 leaves the message empty. When an
        /// exception is passed, Global.Exception_flag is set, the exception text is appended and
        /// the port is left as it is. Without an exception, an open port is closed before the
        /// dialog appears. The caller gets the dialog result.
        /// </summary>
        public DialogResult COM_Fault_Message(SerialPort ComPort, int idx, Exception ex)
        {
            string message = string.Empty;
            string name = "COM ERROR";

            switch (idx)
            {
                case 0:
                    message = "Com port response is not correct ;Please try another com port";
                    break;
                case 1:
                    message = "Com port does not response;Please try another com port";
                    break;
                case 2:
                    message = "Com Port Fail";
                    break;
                case 3:
                    message = "COM Port Alarady Open";
                    break;
                case 4:
                    message = "VFD communication fail. Please check VFD communication";
                    break;
                case 5:
                    message = "VFD monitor fail. Please check VFD communication";
                    break;
            }

            if (ex != null)
            {
                Global.Exception_flag = true;
                name = "COM Exception";
                return MessageBox.Show(message + Environment.NewLine + ex.Message, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (ComPort.IsOpen)
                    ComPort.Close();

                return MessageBox.Show(message + Environment.NewLine, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The port is closed first because SerialPort rejects changes to PortName and to the
        /// buffer sizes while it is open. A StopBits value other than 1 or 2, or a Parity value
        /// other than 0 to 2, keeps the port's previous setting. The method does not reopen the
        /// port.
        /// </summary>
        public void COM_Port_Init(Global.COM_Parameter com_pr)
        {
            if (Global.ComPort.IsOpen)
            {
                Global.ComPort.Close();
            }
            Global.ComPort.PortName = com_pr.PortName;
            Global.ComPort.BaudRate = com_pr.BaudRate;
            Global.ComPort.DataBits = com_pr.DataBits;
            switch (com_pr.StopBits)
            {
                case 1:
                    Global.ComPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    break;
                case 2:
                    Global.ComPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "Two");
                    break;
            }
            switch (com_pr.Parity)
            {
                case 0:
                    Global.ComPort.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                    break;
                case 1:
                    Global.ComPort.Parity = (Parity)Enum.Parse(typeof(Parity), "Odd");
                    break;
                case 2:
                    Global.ComPort.Parity = (Parity)Enum.Parse(typeof(Parity), "Even");
                    break;
            }

            // Sets the buffers to 576 bytes for reading and 640 bytes for writing.
            Global.ComPort.ReadBufferSize = 18 * 32;
            Global.ComPort.WriteBufferSize = 20 * 32;
        }

        /// <summary>
        /// With divide set, n_digit also shifts the decimal point. For example, n_digit 2 with
        /// value 1234 gives 12.34 and then "12.34". Case 0 ignores divide. Any n_digit above 3
        /// returns an empty string.
        /// </summary>
        public string n_digit_show(byte n_digit, double value, bool divide)
        {
            String strValue = string.Empty;

            switch (n_digit)
            {
                case 0:
                    strValue = Math.Round(value, 1).ToString("0");
                    break;
                case 1:
                    if (divide)
                        value = value / 10;

                    strValue = Math.Round(value, 1).ToString("0.0");
                    break;
                case 2:
                    if (divide)
                        value = value / 100;

                    strValue = Math.Round(value, 2).ToString("0.00");
                    break;
                case 3:
                    if (divide)
                        value = value / 1000;

                    strValue = Math.Round(value, 3).ToString("0.000");

                    break;
            }
            return strValue;
        }

        /// <summary>
        /// checkinput
        /// </summary>
        /// <param name="mode">0:Hex、1:復數浮點數、2:順整數</param>
        /// <param name="input">輸入值</param>
        /// <returns></returns>
        public Boolean Ckeck_input(int mode, string input)
        {
            // \A and \Z anchor the whole string, so an empty string or any non-hex character
            // fails.
            if (mode == 0)
            {
                return Regex.IsMatch(input, "\\A\\b[0-9a-fA-F]+\\b\\Z");
            }
            else if (mode == 1)
            {
                // Only this mode returns false for null; the other modes pass the input straight
                // to Regex.IsMatch.
                if (input == null)
                {
                    return false;
                }
                // The \b on each side forces the text to begin and end with a digit. "-1.5" and
                // "1,000" pass, but "1." and "-.5" fail. Dots and commas in between are not
                // counted, so "1..2" passes.
                return Regex.IsMatch(input, "\\A\\-?\\b[0-9.,]+\\b\\Z");
            }
            else if (mode == 2)
            {
                return Regex.IsMatch(input, "\\A\\b[0-9]+\\b\\Z");
            }
            return false;
        }

        /// <summary>
        /// Returns null for any number that has no case below.
        /// </summary>
        public String Update_Data_Type_Text(uint number)
        {
            String txt = null;
            switch (number)
            {
                case (uint)Data_Type.UNSIGNED_8_bits: txt = "U8"; break;
                case (uint)Data_Type.SIGNED_8_bits: txt = "I8"; break;
                case (uint)Data_Type.UNSIGNED_16_bits: txt = "U16"; break;
                case (uint)Data_Type.SIGNED_16_bits: txt = "I16"; break;
                case (uint)Data_Type.UNSIGNED_32_bits: txt = "U32"; break;
                case (uint)Data_Type.SIGNED_32_bits: txt = "I32"; break;
                case (uint)Data_Type.SINGLE_FLOAT: txt = "SGL"; break;
            }
            return txt;
        }

        /// <summary>
        /// Treats data as a raw unsigned register value and reinterprets its bits as the signed
        /// type of the same width. For example, 200 as SIGNED_8_bits becomes -56, and 65535 as
        /// SIGNED_16_bits becomes -1. Integer casts drop any fraction. Unsigned 16 and 32 bit
        /// types, single float and unknown types leave data unchanged.
        /// </summary>
        public void Data_Type_Handler(byte DataType, ref double data)
        {
            switch (DataType)
            {
                case (byte)Data_Type.UNSIGNED_8_bits:
                    data = (byte)data;
                    break;
                case (byte)Data_Type.SIGNED_8_bits:
                    var data_UChar = (byte)data;
                    var data_SChar = (sbyte)data_UChar;
                    data = data_SChar;
                    break;
                case (byte)Data_Type.SIGNED_16_bits:
                    var data_USInt = (UInt16)data;
                    var data_SInt = (Int16)data_USInt;
                    data = data_SInt;
                    break;
                case (byte)Data_Type.SIGNED_32_bits:
                    var data_UDInt = (UInt32)data;
                    var data_SDInt = (Int32)data_UDInt;
                    data = data_SDInt;
                    break;
                case (byte)Data_Type.SINGLE_FLOAT:
                    break;
            }
        }

        /// <summary>
        /// Lays out the six-byte Modbus request header: address, function type, then the start
        /// register and register count, each high byte first. The CRC fills the last two slots, so
        /// message must be at least 8 bytes long, and any bytes between index 5 and the CRC keep
        /// whatever they held. For example, address 1, type 3, start 0x2100 and 2 registers give 01
        /// 03 21 00 00 02 followed by the CRC.
        /// </summary>
        public void BuildMessage(Byte address, Byte type, UInt16 start, UInt16 registers, ref Byte[] message)
        {
            Byte[] CRC = new Byte[2];
            message[0] = address;
            message[1] = type;
            message[2] = (Byte)(start >> 8);
            message[3] = (Byte)start;
            message[4] = (Byte)(registers >> 8);
            message[5] = (Byte)registers;
            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }

        /// <summary>
        /// Computes the standard Modbus CRC-16: start at 0xFFFF, XOR in each byte, then shift right
        /// eight times, XORing 0xA001 whenever a 1 bit falls out. The last two bytes of message are
        /// left out because they are the CRC slots. The low byte goes in CRC[0] because Modbus
        /// sends it first.
        /// </summary>
        public void GetCRC(Byte[] message, ref Byte[] CRC)
        {
            UInt16 CRCFull = (UInt16)0xFFFF;
            byte CRCHigh = 0xFF, CRCLow = 0xFF;
            char CRCLSB;

            for (int i = 0; i < (message.Length) - 2; i++)
            {
                CRCFull = (UInt16)(CRCFull ^ message[i]);

                for (int j = 0; j < 8; j++)
                {
                    CRCLSB = (char)(CRCFull & 0x0001);
                    CRCFull = (UInt16)((CRCFull >> 1) & 0x7FFF);

                    if (CRCLSB == 1)
                        CRCFull = (UInt16)(CRCFull ^ 0xA001);
                }
            }
            CRC[1] = CRCHigh = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = CRCLow = (byte)(CRCFull & 0xFF);
        }

        /// <summary>
        /// Builds a Modbus ASCII frame in LRC: a ':' start byte, the message as ASCII, two hex LRC
        /// characters, then CR LF. LRC must therefore be exactly message.Length + 5 long. message
        /// is expected to hold an even number of hex digits; an odd last character is copied but
        /// left out of the sum.
        /// </summary>
        public void GetLRC(string message, ref Byte[] LRC)
        {
            //將字串資料存到陣列
            string[] Data = new string[message.Length / 2];
            for (int i = 0; i < message.Length / 2; i++)
            {
                Data[i] = message.Substring(i * 2, 2);
            }
            //取得全部加起來的值
            int TmpLRC = 0;
            for (int i = 0; i < Data.Length; i++)
            {
                int tmp = int.Parse(Data[i], System.Globalization.NumberStyles.HexNumber);
                TmpLRC += tmp;
            }
            //秏除最高2位，得出來的值加1=最後的LRC
            int MyLRC = (255 - (TmpLRC % 256)) + 1;
            if (TmpLRC % 256 == 0) MyLRC = 0;
            //轉成2字ASCII碼格式
            byte[] getMyLRC = Encoding.ASCII.GetBytes(MyLRC.ToString("X02"));

            byte[] getmessage = Encoding.ASCII.GetBytes(message);//開機組合好的訊息
            for (int j = 0; j < getmessage.Length; j++)
            {
                LRC[j + 1] = getmessage[j];
            }
            // The header and trailer are written after the copy, so they take the first slot and
            // the last four slots.
            LRC[0] = 0x3A;
            LRC[LRC.Length - 4] = getMyLRC[0];
            LRC[LRC.Length - 3] = getMyLRC[1];
            LRC[LRC.Length - 2] = 0x0D;
            LRC[LRC.Length - 1] = 0x0A;
        }

        /// <summary>
        /// Recomputes the CRC over everything except the last two bytes and compares it, low byte
        /// first, with those two bytes. The response must have at least two bytes.
        /// </summary>
        public Boolean CheckResponse(Byte[] response)
        {
            Byte[] CRC = new Byte[2];

            GetCRC(response, ref CRC);

            if (CRC[0] == response[response.Length - 2] && CRC[1] == response[response.Length - 1])
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte with no separator, for example {0x01, 0xAB}
        /// gives "01AB". null and empty arrays both return an empty string.
        /// </summary>
        public string ToHexString(byte[] bytes)
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        /// <summary>
        /// Reinterprets the bits the same way as Data_Type_Handler, but only for 16-bit signed and
        /// 32-bit types. For example, 65534 as SIGNED_16_bits becomes -2. UNSIGNED_32_bits only
        /// drops any fraction. 8-bit types, float and unknown types leave data unchanged.
        /// </summary>
        public void usigned_to_signed(byte DataType, ref double data)
        {
            UInt16 u16;
            UInt32 u32;

            if (DataType == (byte)Data_Type.SIGNED_16_bits)  //signed16
            {
                u16 = (UInt16)data;
                Int16 Primary = (Int16)u16;
                data = (double)Primary;
            }
            else if (DataType == (byte)Data_Type.UNSIGNED_32_bits) //unsigned32
            {
                u32 = (UInt32)data;
                data = (double)u32;
            }
            else if (DataType == (byte)Data_Type.SIGNED_32_bits) //signed32
            {
                u32 = (UInt32)data;
                Int32 Primary = (Int32)u32;
                data = (double)Primary;
            }
        }
        /// <summary>
        /// 調整原來版本FRM大小，已符合win7-win10漂亮比例比。
        /// </summary>
        /// <param name="frm">需要調整大小的FRM</param>
        public void Form_Resize(Form frm)
        {
            // The screen height is passed before the width, in that order, to
            // FormResizer.ResizeForm.
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            int height = rect.Height;
            int width = rect.Width;
            //建立引用
            FormResizer resizer = new FormResizer();
            //呼叫ResizeForm方法,方法名稱要和FormResizer中的一樣
            resizer.ResizeForm(frm, height, width);

            Graphics g = frm.CreateGraphics();
            // Only the form's direct children are visited. Containers go to ResizeControlStore
            // with the horizontal DPI, and leaf controls have their font scaled by 96 / DpiX. For
            // example, at 120 DPI a 9 pt font becomes 7.2 pt.
            foreach (Control con in frm.Controls)
            {
                if (con.HasChildren)
                {
                    resizer.ResizeControlStore(con, g.DpiX);
                }
                else
                {
                    con.Font = new Font(con.Font.FontFamily, con.Font.Size *
                    96 / g.DpiX, con.Font.Style, con.Font.Unit,
                     Convert.ToByte(0));
                }

            }
            // The form's own font is scaled by the same ratio after its controls are handled.
            frm.Font = new Font(frm.Font.FontFamily, frm.Font.Size *
                96 / g.DpiX, frm.Font.Style, frm.Font.Unit, Convert.ToByte(0));
            g.Dispose();

        }

        /// <summary>
        /// 勾選cb Set3in1 CP210x，則修改CP210x設定。否則修改CP210x設定
        /// </summary>
        /// <param name="cmd">0=開啟CP210x時,1=關閉CP210x時</param>
        public Boolean Change_CP2103_Setting(byte cmd, byte mode)
        {
            IntPtr handle = IntPtr.Zero;
            Byte[] portConfig = new Byte[16];
            uint pNumDevices = 0;
            int cntLine = 0;
            string strMsg;
            string strTitle;

            portConfig.Initialize();

            // Keeps retrying open on device 0 with no delay while it reports device-not-found, for
            // up to 3000 attempts. Any other open failure, or the 3000th not-found result, shows
            // the cable error and returns false without a handle to close.
            while (true)
            {
                // A failed count only shows a message, once, and does not stop the loop.
                if (Global.SI_SUCCESS != CSepSIChipWrap.getNumberOfDevices(ref pNumDevices) && cntLine == 0)
                {
                    MessageBox.Show("Change_CP2103_Setting-->getNumberOfDevices Fail " + mode.ToString());
                }
                int openStatus = CSepSIChipWrap.open(0, ref handle);
                if (Global.SI_SUCCESS != openStatus)
                {
                    if (Global.SI_DEVICE_NOT_FOUND == openStatus)
                    {
                        cntLine++;
                        if (cntLine < 3000)
                        {
                            continue;
                        }
                    }
                    strMsg = "There is something wrong with connection of USB cable or 3 in 1 card";
                    strMsg += Environment.NewLine;
                    strMsg += "Please check the connection of USB cable or 3 in 1 card";
                    strTitle = "CP210x Error";
                    MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                break;
            }
            // cmd 0 reads the 16-byte port configuration and sets byte 6 to a value that depends
            // on mode; modes 0 and 2 share a value. The configuration is written back only when
            // the byte differs. A reset follows, and then a 2-second wait gives the device time to
            // come back.
            if (cmd == 0)
            {

                CSepSIChipWrap.getPortConfig(handle, ref portConfig[0]);
                switch (mode)
                {
                    case 0:
                    case 2:
                        if (portConfig[6] != 0x10)
                        {
                            portConfig[6] = 0x10;
                            CSepSIChipWrap.setPortConfig(handle, portConfig);
                        }
                        break;
                    case 1:
                        if (portConfig[6] != 0x14)
                        {
                            portConfig[6] = 0x14;
                            CSepSIChipWrap.setPortConfig(handle, portConfig);
                        }
                        break;
                    default:
                        if (portConfig[6] != 0x17)
                        {
                            portConfig[6] = 0x17;
                            CSepSIChipWrap.setPortConfig(handle, portConfig);
                        }
                        break;
                }

                if (Global.SI_SUCCESS != CSepSIChipWrap.Reset(handle))
                {
                    MessageBox.Show("CP210x Reset Fail " + mode.ToString());
                    // A failed reset closes the handle before returning, so the device is not left
                    // open.
                    CSepSIChipWrap.close(handle);
                    return false;
                }
                Thread.Sleep(2000);
            }
            else if (cmd == 1)
            {
                // cmd 1 writes a mode-dependent latch value under mask 0x0F. Any cmd other than 0
                // or 1 only opens and closes the device.
                switch (mode)
                {
                    case 0:
                        CSepSIChipWrap.WriteLatch(handle, 0x0F, 0x0A);
                        break;
                    case 1:
                        CSepSIChipWrap.WriteLatch(handle, 0x0F, 0x0D);
                        break;
                    case 2:
                        CSepSIChipWrap.WriteLatch(handle, 0x0F, 0x03);
                        break;
                    default:
                        CSepSIChipWrap.WriteLatch(handle, 0x0F, 0x0F);
                        break;

                }
            }

            // Every path that opened the device successfully ends here, unless the reset failed.
            // Even after the changes above succeed, a close failure returns false.
            if (Global.SI_SUCCESS != CSepSIChipWrap.close(handle))
            {
                MessageBox.Show("CP210x Close Fail " + mode.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 若 serial Number = 0001，則改為 000110
        /// </summary>
        public void Change_CP2103_Serial_Number()
        {
            // None of the return codes are checked, so the serial number read and the rewrite both
            // go ahead even if the open fails.
            IntPtr handle = IntPtr.Zero;
            uint pNumDevices = 0;
            byte pLength = 0;
            byte[] pDeviceString = new byte[16];

            pDeviceString.Initialize();

            CSepSIChipWrap.getNumberOfDevices(ref pNumDevices);

            CSepSIChipWrap.open(0, ref handle);

            CSepSIChipWrap.getDeviceSerialNumber(handle, ref pDeviceString[0], ref pLength, true);

            // Matches only a four-character serial number whose next two bytes are zero. Longer or
            // different serial numbers are left unchanged.
            if (pDeviceString[0] == 0x30 && pDeviceString[1] == 0x30 && pDeviceString[2] == 0x30 && pDeviceString[3] == 0x31 &&
                pDeviceString[4] == 0x00 && pDeviceString[5] == 0x00)
            {
                pDeviceString[4] = 0x31;
                pDeviceString[5] = 0x30;
                // After writing the six-character serial number, the device is reset and given 2
                // seconds before the handle is closed.
                CSepSIChipWrap.setDeviceSerialNumber(handle, pDeviceString, 6, true);
                CSepSIChipWrap.Reset(handle);
                Thread.Sleep(2000);
            }
            CSepSIChipWrap.close(handle);
        }

        /// <summary>
        /// Returns the system temp folder, or an empty string if it cannot be read. The error goes
        /// only to debug output.
        /// </summary>
        public string GetTmpFilePath()
        {
            string inifilepath = string.Empty;
            try
            {
                inifilepath = Path.GetTempPath();
            }
            catch (Exception e)
            {
                Debug.WriteLine("GetTepmFilePath：" + e.Message);
            }
            return inifilepath;
        }

        /// <summary>
        /// File.AppendText creates tmpFile if it does not exist, so each call adds one line.
        /// Failures are written to debug output and not rethrown.
        /// </summary>
        public void UpdateTmpFile(string tmpFile, string path)
        {
            try
            {
                StreamWriter sw = File.AppendText(tmpFile);    //開啟檔案
                sw.WriteLine(path);      // 寫入一行資料
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                Debug.WriteLine("UpdateTmpFile_1：" + e.Message);
            }
        }

        /// <summary>
        /// Any failure to open the file, such as a missing file, is written to debug output and not
        /// rethrown.
        /// </summary>
        public void ReadTmpFile(string tmpFile)
        {
            try
            {
                StreamReader sr = File.OpenText(tmpFile);  //開啟檔案

                sr.Close();
            }
            catch (Exception e)
            {
                Debug.WriteLine("ReadTmpFile：" + e.Message);
            }
        }

        /// <summary>
        /// Help topic names indexed by Open_Help_File's idx. There are 16 entries, so idx must be
        /// between 0 and 15 or the lookup throws.
        /// </summary>
        public readonly String[] Map_ID1 = { "001.htm", "004.htm", "016.htm", "017.htm", "018.htm", "019.htm", "021.htm", "022.htm", "023.htm", "024.htm", "028.htm", "078.htm", "115.htm", "117.htm", "123.htm", "124.htm" };

        public void Open_Help_File(Form frm, int idx)
        {
            string path = string.Empty;

            // On a 64-bit OS the help file is looked for under the 32-bit Program Files folder.
            if (Environment.Is64BitOperatingSystem)
            {
                path = "C:\\Program Files (x86)\\ZalsaTra\\GSoft2\\Help Files\\GS2_HELP.chm";
            }
            else
            {
                path = "C:\\Program Files\\ZalsaTra\\GSoft2\\Help Files\\GS2_HELP.chm";
            }
            if (File.Exists(path))
            {
                Help.ShowHelp(frm, path, Map_ID1[idx]);
            }
            else
            {
                MessageBox.Show("Help File does not exist");
            }
        }

        /// <summary>
        /// Saves each control's width, height, left, top and font size in its Tag, for example
        /// "100:20:8:12:9", and recurses into child controls. SetControls later scales from these
        /// saved values, so scaling again does not compound.
        /// </summary>
        public void SetTag(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ":" + con.Height + ":" + con.Left + ":" + con.Top + ":" + con.Font.Size;
                if (con.Controls.Count > 0)
                    this.SetTag(con);
            }
        }

        /// <summary>
        /// Scales from the sizes SetTag saved, with widths and lefts multiplied by newx and
        /// heights, tops and font size by newy. For example, with newx 1.5 and newy 2, the tag
        /// "100:20:8:12:9" gives width 150, height 40, left 12, top 24 and a font of 18. Controls
        /// without a Tag are skipped along with all their children.
        /// </summary>
        public void SetControls(float newx, float newy, Control cons)
        {
            string[] mytag;
            float fw;
            foreach (Control con in cons.Controls)
            {
                if (con.Tag != null)
                {
                    mytag = con.Tag.ToString().Split(':');
                    con.Width = System.Convert.ToInt32(System.Convert.ToSingle(mytag[0]) * newx);
                    con.Height = System.Convert.ToInt32(System.Convert.ToSingle(mytag[1]) * newy);
                    con.Left = System.Convert.ToInt32(System.Convert.ToSingle(mytag[2]) * newx);
                    con.Top = System.Convert.ToInt32(System.Convert.ToSingle(mytag[3]) * newy);
                    fw = System.Convert.ToSingle(mytag[4]) * newy;
                    con.Font = new System.Drawing.Font(con.Font.Name, fw, con.Font.Style, con.Font.Unit);
                    if (con.Controls.Count > 0)
                    {
                        SetControls(newx, newy, con);
                    }
                }
            }
        }
    }
}
