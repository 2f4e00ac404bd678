/*
 * Extension methods that run a delegate on the thread owning an ISynchronizeInvoke target (such as
 * a control), or run it directly when already on that thread.
 */
using System;
using System.ComponentModel;

namespace FW_Update_Tool
{
    public static class ExtensionMethod
    {
        /// <summary>
        /// 跨執行緒呼叫函式，有返回值
        /// </summary>
        /// <param name="isi"></param>
        /// <param name="call">類型帶有 "ISynchronizeInvoke" 的函式</param>
        /// <returns>返回值</returns>
        public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call)
    where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                // BeginInvoke followed by EndInvoke blocks the caller until the owning thread has
                // run call, then returns its result.
                var result = isi.BeginInvoke(call, new object[] { isi });
                return (TResult)isi.EndInvoke(result);
            }
            else
                return call(isi);
        }


        /// <summary>
        /// 跨執行緒呼叫函式，無返回值
        /// </summary>
        /// <param name="isi"></param>
        /// <param name="call">類型帶有 "ISynchronizeInvoke" 的函式</param>
        public static void SafeInvoke<T>(this T isi, Action<T> call)
          where T : ISynchronizeInvoke
        {
            // This overload only posts the call and does not wait, so call may run after
            // SafeInvoke returns.
            if (isi.InvokeRequired)
                isi.BeginInvoke(call, new object[] { isi});
            else
                call(isi);
        }
    }
}
