/*
 * Contract for a logger that is started, ended and given pcapng data as bytes.
 */
using System.Collections.Generic;

namespace ECAT_Library.Logger
{
    public interface IECAT_Logger
    {
        void StartLogger();
        void EndLogger();
        void LogPcapngData(IEnumerable<byte> data);
    } 
}
