/*
 * Buffers log entries in memory and writes JSON text to timestamped files in a configurable
 * directory, pruning older files. Subclasses queue entries with AddLogMessage, and
 * GetModuleLogMessage drains them. SaveLogMessage takes ready-made text, prunes the directory,
 * then appends the text on a background task.
 */
namespace PelreLin.CYVORA.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    public class ModuleLogBase
    {
        private void DeleteOldestLogFile()
        {
            try
            {
                var docDir = new DirectoryInfo(this.GetDocumentPath());
                // Every file in the directory counts, not only .json logs, and files beyond the
                // MaxLogFiles newest by last write time are deleted. A failed delete is ignored so
                // the rest are still tried. Pruning runs before the new write, so up to
                // MaxLogFiles + 1 files can remain.
                var logFiles = docDir.GetFiles().OrderByDescending(x => x.LastWriteTime).Skip(this.MaxLogFiles);
                foreach (var fileInfo in logFiles)
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private string GetLogPath()
        {
            // The name is FileName plus the local time to the second in invariant digits
            // (yyyyMMdd_HHmmss) plus .json, so saves within the same second append to one file.
            return $"{this.GetDocumentPath()}/{this.FileName}{DateTime.Now.ToString("yyyy''MM''dd'_'HH''mm''ss", DateTimeFormatInfo.InvariantInfo)}.json";
        }

        private string GetDocumentPath()
        {
            string path = $"{this.DirectoryRootPath}/{this.DirectoryName}";
            // The directory is created on demand, so every path lookup also makes sure it exists.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        public void StartLogger()
        {

        }

        public void EndLogger()
        {

        }

        protected void AddLogMessage(DateTime Start, DateTime End, LogType LogType, string Status, string Info = "", IEnumerable<byte> Data = null)

        {

            if (Data == null)

            {

                // Null data becomes an empty list, so stored entries never hold null Data.
                Data = new List<byte>();

            }

 

            var log_struct = new LogStruct() { Start = Start, End = End, LogType = LogType, Status = Status, Info = Info, Data = Data };

 

            this.moduleLogMessage.Add(log_struct);

        }

        private List<LogStruct> moduleLogMessage = new List<LogStruct>();

 

        public List<LogStruct> GetModuleLogMessage()

        {

            // Returns a copy and empties the buffer, so each entry is handed out once and the next
            // call sees only entries added after this one.
            List<LogStruct> Log = this.moduleLogMessage.ToList();

            this.moduleLogMessage.Clear();

            return Log;

        }

        public string DirectoryName = "LogFiles";

        public string DirectoryRootPath = Environment.CurrentDirectory;

        public string FileName = "Log";

        public int MaxLogFiles = 50;

        /// <summary>
        /// The field is static, so the lock orders writes from all instances, not just this one.
        /// </summary>
        private static readonly object logFileLocker = new object();

        public void SaveLogMessage(string JSONcontents)
        {
            this.DeleteOldestLogFile();
            // The write runs on a background task that the caller does not wait for, and any
            // failure is swallowed. The tasks write one at a time, so two saves in the same second
            // do not open the one file at once.
            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        lock (logFileLocker)
                        {
                            using (StreamWriter w = File.AppendText(this.GetLogPath()))
                            {
                                w.Write(JSONcontents);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
        }
    }
}
