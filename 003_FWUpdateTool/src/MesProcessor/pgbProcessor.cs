/*
 * Keeps a shared pool of progress-bar models. Each element holds matching lists of maximum and
 * current values. Renew passes the sum of the current values to renewHandler, and AddMaxValue
 * passes the full list of maxima to bindMaxhandler.
 */
using System.Collections.Generic;
using System.Linq;

namespace MesProcessor
{
    public static class pgbProcessor
    {
        public static List<pgbPoolElem> PgbPool = new List<pgbPoolElem>();

        /// <summary>
        /// 建立ProgressBar Controller pool.
        /// </summary>
        /// <param name="num">Controller 數量</param>
        public static void Create(int num)
        {
            // Appends to the existing pool, so calling Create twice leaves both sets of elements
            // in it.
            for (int k = 0; k < num; k++)
            {
                PgbPool.Add(new pgbPoolElem());
            }
        }
    }

    public class pgbPoolElem
    {
        public delegate void RenewHandler(int val);

        public delegate void lstFuncHandler(List<int> lst);

        public List<int> lstMaxValue = new List<int>();
        public List<int> lstNowValue = new List<int>();

        public event RenewHandler renewHandler = null;

        public event lstFuncHandler bindMaxhandler = null;

        /// <summary>
        /// 更新進度條進度.
        /// </summary>
        public void Renew()
        {
            // Clear runs this on empty lists, so subscribers receive 0.
            int nowValue = lstNowValue.Sum();
            renewHandler?.Invoke(nowValue);
        }

        /// <summary>
        /// 清除pool資料，並更新進度條.
        /// </summary>
        public void Clear()
        {
            lstMaxValue.Clear();
            lstNowValue.Clear();
            Renew();
        }

        /// <summary>
        /// 新增pool元素的最大值.
        /// </summary>
        /// <param name="value">數值.</param>
        public void AddMaxValue(int value)
        {
            lstMaxValue.Add(value);
            // A 0 entry is added for every maximum so the two lists keep the same length.
            lstNowValue.Add(0);
            bindMaxhandler?.Invoke(lstMaxValue);
        }
    }
}
