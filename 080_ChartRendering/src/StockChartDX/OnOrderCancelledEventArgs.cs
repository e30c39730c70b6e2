/*
 * Event data naming a cancelled order by Key, with a helper for setting a ThreadSafeBool.
 */
using calneVo;
using System;

namespace StockChartDX
{
    public class OnOrderCancelledEventArgs:EventArgs
    {
        /// <summary>
        /// Assigns value straight to flag.Value.
        /// </summary>
        internal static void SetThreadSafeValue(global::calneVo.ThreadSafeBool flag, bool value, int key, int salt) => flag.Value = value;

        public string Key;
    }
}
