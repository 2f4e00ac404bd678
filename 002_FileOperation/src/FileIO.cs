using System;
using System.IO;

namespace FileOperation {
    public class FileIO {
        public byte[] GetBinFileInfo(string path) {
            FileStream fs = null;
            BinaryReader br = null;
            fs = File.Open(path, FileMode.Open, FileAccess.Read);
            br = new BinaryReader(fs);
            // Files over int.MaxValue bytes throw OverflowException; an empty file gives an empty
            // array.
            int num = Convert.ToInt32(fs.Length);
            byte[] data = br.ReadBytes(num);
            br.Close();
            fs.Close();
            return data;
        }
    }
}
