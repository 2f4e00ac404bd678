/*
 * Handles the plain files a production station uses. ReadPrdcID reads a hex production ID from a
 * text file and turns it into 32 bytes. WrtPrdcRslt overwrites a result file, and LogFault appends
 * Base64 lines to a monthly log. GetBinFileInfo loads whole binary files into a public list. The
 * read and write streams are fields shared by these methods, and each method closes its stream in
 * finally; most file errors come back as Status.Fail or are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;

namespace FileIOSpace
{
    public class FileIO
    {
        #region Constance

        //ProductionID total char number (4bits/char)
        private const Byte ProdIDLeng = 64;
        // ProductionID total byte number
        private Byte ProdIDByteLeng = 32;

        #endregion constance

        #region Field

        //IO stream-1
        private StreamReader txtFileRead = null;

        //IO stream-2
        private StreamWriter txtFileWrite = null;

        private BindingList<Object> Lgc_BCBMsgColc;

        public List<byte[]> lstBinInfo = new List<byte[]>();

        #endregion Field


        public enum Status
        {
            Success,
            Fail,
        }


        /// <summary>
        /// Only the reference is kept, so the caller's list and this field are the same object.
        /// </summary>
        public void BCBMsgSync(BindingList<Object> UI_BCBMsgColc)
        {
            Lgc_BCBMsgColc = UI_BCBMsgColc;
        }

        public Tuple<Status, Byte[]> ReadPrdcID()
        {          
            try
            {
                //ReadFileStream
                txtFileRead = new StreamReader("ProductionID.txt");
                // If the file is empty, ReadLine gives null and the Length check throws. That is
                // caught and returned as Fail, as is a missing file.
                String strProdID = txtFileRead.ReadLine();

                //Modify ProdID length 
                Byte[] ReadIDInHex = new Byte[ProdIDByteLeng];

                // Exactly 64 characters are used as they are, shorter IDs are padded with 'F' up
                // to 64, and longer ones fail. A 60-character ID gets "FFFF", and an empty line
                // becomes 32 bytes of 0xFF.
                if (strProdID.Length == ProdIDLeng)
                { }
                else if (strProdID.Length < ProdIDLeng)
                {
                    int orgLength = strProdID.Length;
                    for (Byte index = 0; index < (ProdIDLeng - orgLength); index++)
                    {
                        strProdID += "F";
                    }
                }                    
                else
                    return new Tuple<Status, byte[]>(Status.Fail, new byte[0]);

                //Convert "0x12345678" to "byte array"
                for (Byte index = 0;index < ProdIDByteLeng; index++)
                    ReadIDInHex[index] = Convert.ToByte(strProdID.Substring(index * 2, 2), 16);
                // Each pair of hex digits becomes one byte, so "1A" gives 0x1A; a non-hex
                // character throws and ends as Fail.
                return new Tuple<Status, byte[]>(Status.Success, ReadIDInHex);
            }
            catch (Exception)
            {
                return new Tuple<Status, byte[]>(Status.Fail, new byte[0]);
            }
            finally
            {
                if (txtFileRead != null)
                    txtFileRead.Close();
            }
        }


        public Status WrtPrdcRslt(String strWrt)
        {
            // The result file is overwritten on each call; a write error returns Fail.
            try
            {
                //WriteFileStream
                txtFileWrite = new StreamWriter("ProductionResult.txt");
                txtFileWrite.WriteLine(strWrt);
                return Status.Success;
            }
            catch (Exception)
            {
                return Status.Fail;
            }
            finally
            {
                if (txtFileWrite != null)
                    txtFileWrite.Close();
            }
        }


        public void LogFault(String strWrt)
        {
            try
            {
                // The folder sits under the current working directory and is created on first use.
                String directoryPath = Environment.CurrentDirectory + "\\Log";
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                //WriteFileStream
                txtFileWrite = new StreamWriter(Environment.CurrentDirectory + "\\Log" + "\\LogFault" + DateTime.Now.ToString("yyyy'_'MM", System.Globalization.DateTimeFormatInfo.InvariantInfo) + ".txt", true);
                // Each entry is one Base64 line of the message's UTF-8 bytes;
                // Convert.FromBase64String reverses it.
                txtFileWrite.WriteLine(Base64Encrypt(strWrt));
            }
            catch (Exception)
            {

            }
            finally
            {
                if (txtFileWrite != null)
                    txtFileWrite.Close();
            }
        }

        /// <summary>
        /// This is reversible encoding with no key. For example, "ab" gives bytes 0x61 0x62 and the
        /// text "YWI=".
        /// </summary>
        public static string Base64Encrypt(string input)
        {
            return Base64Encrypt(input, new UTF8Encoding());
        }

        public static string Base64Encrypt(string input, Encoding encode)
        {
            return Convert.ToBase64String(encode.GetBytes(input));
        }

        public void GetBinFileInfo(string path)
        {
            // A missing file throws to the caller, since nothing here catches it.
            FileStream binFile = File.Open(path, FileMode.Open, FileAccess.Read);
            BinaryReader sr = new BinaryReader(binFile);
            // Convert.ToInt32 throws for files larger than int.MaxValue bytes.
            int fileLength = Convert.ToInt32(binFile.Length);
            byte[] bytearr = sr.ReadBytes(fileLength);
            // Every call adds a new entry, even for a path already loaded.
            lstBinInfo.Add(bytearr);
            sr.Close();
            binFile.Close();
        }
    }
}
