/*
 * Buffers captured packets in memory and saves them to one pcapng file when EndLogger runs.
 * LogPcapngData timestamps each byte sequence and appends it to the shared list. EndLogger first
 * prunes old files in the log directory. Then, only if packets are buffered, it opens a writer on
 * a new time-named file and drains the list into it.
 */
using Haukcode.PcapngUtils.Common;
using Haukcode.PcapngUtils.PcapNG.BlockTypes.EnhancedPacket;
using Haukcode.PcapngUtils.PcapNG.OptionTypes;
using Haukcode.PcapngUtils.Pcap;
using Haukcode.PcapngUtils.PcapNG;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ECAT_Library.Logger
{
    public class ECAT_Logger : IECAT_Logger
    {
        private PcapNGWriter writer;
        private string directoryName;
        private int maxLogFiles;
        private List<PcapPacket> logMesList = new List<PcapPacket>();
        public ECAT_Logger(string directoryName = "ECAT_Log", int maxLogFiles = 50)
        {
            this.directoryName = directoryName;
            this.maxLogFiles = maxLogFiles;
        }

        private void DeleteOldestLogFile()
        {
            // Sorts every file in the directory newest first and deletes all after the first
            // maxLogFiles, whatever their extension. For example, with 52 files and a limit of 50,
            // the two oldest go.
            var query = new DirectoryInfo(GetDocumentPath())
                        .GetFiles()
                        .OrderByDescending(x => x.LastWriteTime)
                        .Skip(maxLogFiles);
            foreach (var file in query)
                file.Delete();
        }

        private void writeFromRamToFile()
        {
            // The list is copied and cleared before writing, so the buffer is empty afterwards.
            var logList = logMesList.ToList();
            logMesList.Clear();
            if (writer != null)
            {
                foreach (var packet in logList)
                {
                    writer.WritePacket(packet);
                }
            }
        }
        private String GetLogPath()
        {
            // The file name is the local time as year, month, day, an underscore, then hour,
            // minute and second, all in digits. Two runs in the same second would get the same
            // name.
            return GetDocumentPath() + "/Log" + DateTime.Now.ToString("yyyy''MM''dd'_'HH''mm''ss", DateTimeFormatInfo.InvariantInfo) + ".pcapng";
        }

        private String GetDocumentPath()
        {
            string path = System.Environment.CurrentDirectory + "/" + directoryName;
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
            // Pruning runs before the new file is created, so the directory can end up with
            // maxLogFiles plus the new one.
            DeleteOldestLogFile();
            if (logMesList.Count > 0)
            {
                using (var writer = this.writer = new PcapNGWriter(GetLogPath(), false))
                {
                    writeFromRamToFile();
                }
            }
        }
        public void LogPcapngData(IEnumerable<byte> data)
        {
            // Seconds since 1970 (UTC); the microsecond field is Ticks/10 mod 1,000,000.
            long ticks = DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
            // Example: ticks 12,345,678,901 gives 1234 seconds and 1,234,567,890 mod 1,000,000 =
            // 567,890 microseconds.
            logMesList.Add(new PcapPacket((uint)(ticks / 10000000), (uint)(ticks / 10 % 1000000), data.ToArray(), 1));

        }
    }
}
