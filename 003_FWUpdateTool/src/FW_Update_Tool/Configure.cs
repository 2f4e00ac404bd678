using ECATspace;
using System.ComponentModel;

namespace FW_Update_Tool
{
    /// <summary>
    /// 用於共通存取的資訊集合
    /// </summary>
    static class Configure
    {
        /// <summary>
        /// 用於MessageBox訊息存放集合
        /// </summary>
        public static BindingList<object> BCBMsgColc = new BindingList<object>();

        /// <summary>
        /// ECAT Update FW 狀態存放區
        /// </summary>
        public static ECAT.UpdateSta UpdateStatus = ECAT.UpdateSta.STA_BEGIN;

        /// <summary>
        /// 建立ECAT物件
        /// </summary>
        public static IECAT ecat = new ECAT();

        /// <summary>
        /// Milliseconds WaitAndShowLog waits for the drive to restart. At 0 its loop never runs and
        /// the poll follows at once.
        /// </summary>
        public static int WaitBootToAppDelay = 0;

        public static string FWPathVer2;
    }
}
