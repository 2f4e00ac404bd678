/*
 * Reads an entire file, opened read-only, into a byte array sized from the stream length.
 */
using System;
using System.IO;

namespace FileOperation {
    public class FileIO {
        public byte[] GetBinFileInfo(string path) {
            FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            // Convert.ToInt32 throws OverflowException for files over int.MaxValue bytes.
            int length = Convert.ToInt32(fs.Length);
            byte[] data = br.ReadBytes(length);
            br.Close();
            fs.Close();
            return data;
        }
    }
}
