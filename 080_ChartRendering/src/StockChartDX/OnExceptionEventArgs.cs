/*
 * Passes an exception to event handlers, with an infinity check.
 */
using System;

namespace StockChartDX
{
    public class OnExceptionEventArgs : EventArgs
    {
        internal static bool IsInfiniteValue(double value, int key, int salt) => double.IsInfinity(value);

        public Exception Exception;
    }
}
