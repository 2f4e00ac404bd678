using System;
using System.Collections.Generic;

namespace PelreLin.CYVORA.Communication
{
    public enum LogType
    {
        Send,
        Recv
    }

    /// <summary>
    /// One entry of a module's log (ModuleLogBase.AddLogMessage).
    /// </summary>
    public class LogStruct
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public LogType LogType { get; set; }
        public string Status { get; set; }
        public string Info { get; set; }
        public IEnumerable<byte> Data { get; set; }
    }
}
