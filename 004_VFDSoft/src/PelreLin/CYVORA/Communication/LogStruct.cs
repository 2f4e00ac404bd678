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
        public DateTime Start;
        public DateTime End;
        public LogType LogType;
        public string Status;
        public string Info;
        public IEnumerable<byte> Data;
    }
}
