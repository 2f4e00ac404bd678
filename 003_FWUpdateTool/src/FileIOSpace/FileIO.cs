/*
 * Handles file input and output for the tool. It reads a product ID from a text file, overwrites a
 * result file, appends Base64-encoded fault lines to a monthly log, and loads binary files into
 * lstBinInfo. Errors in the text operations are shown in a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FileIOSpace
{
    public class FileIO
    {
        private const byte ProdIDLeng = 64;

        /// <summary>
        /// Half of ProdIDLeng, since every two hex characters make one byte.
        /// </summary>
        private byte ProdIDByteLeng = 32;

        public List<byte[]> lstBinInfo = new List<byte[]>();

        // FileCommand
        private StreamReader txtFileRead = null;

        private StreamWriter txtFileWrite = null;

        public enum Status
        {
            Success = 0,
            Fail
        }
        private BindingList<object> Lgc_BCBMsgColc;

        /// <summary>
        /// 橋接UI訊息物件.
        /// </summary>
        /// <param name="UI_BCBMsgColc">Receive From BindingList<String></param>
        public void BCBMsgSync(BindingList<object> UI_BCBMsgColc)
        {
            // Keeps a reference to the caller's list rather than a copy.
            Lgc_BCBMsgColc = UI_BCBMsgColc;
        }

        /// <summary>
        /// 讀取產品號碼.
        /// </summary>
        /// <returns><see cref="Status"/></returns>
        public Tuple<Status, byte[]> ReadPrdcID()
        {
            try
            {
                // The path is relative, so the file is looked up in the current working directory.
                txtFileRead = new StreamReader("ProductionID.txt");
                string strProdID = txtFileRead.ReadLine();
                byte[] pID = new byte[ProdIDByteLeng];
                if (strProdID.Length == ProdIDLeng)
                {   // 正確長度，不須更動
                }
                else if (strProdID.Length < ProdIDLeng)
                {   // 部分填充小於64的長度補F
                    // Short IDs are padded with 'F'. Example: "12AB" becomes 64 characters and
                    // gives bytes 0x12, 0xAB, then thirty 0xFF bytes.
                    var readLeng = strProdID.Length;
                    for (byte i = 0; i < (ProdIDLeng - readLeng); i++)
                    {
                        strProdID += "F";
                    }
                }
                else
                {
                    return new Tuple<Status, byte[]>(Status.Fail, new byte[0]);
                }

                // A non-hex character makes Convert.ToByte throw; an empty file makes ReadLine
                // return null, so the Length check throws. Both end in the catch and return Fail.
                for (byte i = 0; i < ProdIDByteLeng; i++)
                {
                    pID[i] = Convert.ToByte(strProdID.Substring(i * 2, 2), 16);
                }
                return new Tuple<Status, byte[]>(Status.Success, pID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("There is something wrong to open ProductionID.txt\n" +
                    "Product ID should be between 0x0~0xF\n" +
                    ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new Tuple<Status, byte[]>(Status.Fail, new byte[0]);
            }
            finally
            {
                if (txtFileRead != null)
                {
                    txtFileRead.Close();
                }
            }
        }

        /// <summary>
        /// 寫入單一筆產品號碼到檔案.
        /// </summary>
        /// <param name="strWrt"></param>
        public void WrtPrdcRslt(string strWrt)
        {
            try
            {
                // Without the append flag the file is truncated, so it holds only the latest line
                // written.
                txtFileWrite = new StreamWriter("ProductionResult.txt");
                txtFileWrite.WriteLine(strWrt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("There is something wrong to write ProductionID.txt\n" +
                    ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (txtFileWrite != null)
                {   // 寫入部分務必在close之前，否則close前不會有值
                    txtFileWrite.Close();
                }
            }
        }

        /// <summary>
        /// 寫入不可恢復3次的錯誤日誌.
        /// </summary>
        /// <param name="strWrt"></param>
        public void LogFault(string strWrt)
        {
            try
            {
                string path = Environment.CurrentDirectory + @"\Log";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Appends to one file per month, named by year, underscore and two-digit month,
                // under Log in the current directory.
                txtFileWrite = new StreamWriter(Environment.CurrentDirectory + @"\Log\LogFault" + DateTime.Now.ToString("yyyy'_'MM", System.Globalization.DateTimeFormatInfo.InvariantInfo) + ".txt", true);
                txtFileWrite.WriteLine(Base64Encrypt(strWrt));
            }
            catch (Exception ex)
            {
                MessageBox.Show("There is something wrong to write LogFault.txt\n" +
                    ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (txtFileWrite != null)
                {   // 寫入部分務必在close之前，否則close前不會有值
                    txtFileWrite.Close();
                }
            }
        }

        public static string Base64Encrypt(string input)
        {
            return Base64Encrypt(input, new UTF8Encoding());
        }

        /// <summary>
        /// Returns the Base64 text of the encoded bytes, which decodes back to the input.
        /// </summary>
        public static string Base64Encrypt(string input, Encoding encode)
        {
            return Convert.ToBase64String(encode.GetBytes(input));
        }

        public void GetBinFileInfo(string path)
        {
            // Reads the whole file into memory; a file longer than int.MaxValue bytes makes
            // Convert.ToInt32 throw, and nothing here catches it.
            FileStream fs = System.IO.File.Open(path, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            int length = Convert.ToInt32(fs.Length);
            byte[] binData = br.ReadBytes(length);
            lstBinInfo.Add(binData);
            br.Close();
            fs.Close();
        }
    }
}
