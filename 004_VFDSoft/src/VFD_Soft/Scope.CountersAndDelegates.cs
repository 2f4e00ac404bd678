using System.Windows.Forms;

namespace VFD_Soft
{
    public partial class Scope : System.Windows.Forms.Form
    {
        /// <summary>
        /// These counters are static, so every Scope form shares them, and closing a form leaves
        /// them at their last values.
        /// Count of network frames staged in ScopeData_tmp since the last flush to ChannelData. It
        /// is kept between 0 and 3 by the flush at every fourth frame.
        /// </summary>
        private static int DoMonitor_Network_Count = 0;

        /// <summary>
        /// Count of serial frames staged in ScopeData_Modbus_tmp since the last flush. It follows
        /// the same four-frame rule as the network counter.
        /// </summary>
        private static int DoMonitor_Modbus_Count = 0;

        private static int DoMonitor_receive_error_count = 0;

        private delegate void SetDataTypeCallback();

        private delegate void SetHexDecimalCallback();

        private delegate void SetValueItemTextCallback(string[] text);

        private delegate void SetWaveformCallback(double[,] data);

        private delegate void SetWaveformXRangeCallback(double Base, double Interval, double min, double max);

        private delegate void SetWaveformYRangeCallback(double Base, double Interval, double min, double max);
    }
}
