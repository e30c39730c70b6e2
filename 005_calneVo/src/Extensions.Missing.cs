// Two extensions of double that 051's option pain chart (OpenInterestChartControl.ChartRefresh.cs) calls and no file holds.
using System;

namespace calneVo
{
    public static partial class Extensions
    {
        // The count of the value's decimal places (the strike labels' precision): GetDecimalDigits (Extensions.2.cs) under
        // another name.
        public static int CountDecimals(this double value)
        {
            return value.GetDecimalDigits();
        }

        // True for a value above zero (NaN is not).
        public static bool IsNotValueNegativeOrZero(this double value)
        {
            return value > 0;
        }
    }
}
