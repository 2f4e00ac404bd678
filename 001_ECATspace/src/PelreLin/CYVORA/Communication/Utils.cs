/*
 * Sleep busy-waits the calling thread on a Stopwatch, keeping one core spinning; zero or negative
 * time returns at once.
 */
using System.Diagnostics;

namespace PelreLin.CYVORA.Communication
{
    public class Utils
    {
        /// <summary>
        /// 毫秒delay
        /// </summary>
        public static void Sleep(int time)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            while (stopwatch.ElapsedMilliseconds < time)
            { }
        }
    }
}
