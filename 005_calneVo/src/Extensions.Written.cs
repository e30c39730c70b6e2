// Written: two extensions of double that 051's option pain chart (OpenInterestChartControl.4.cs) calls and no file holds.
using System;
using System.Globalization;

namespace calneVo
{
    public static partial class Extensions
    {
        // The count of the value's decimal places (the strike labels' precision).
        public static int CountDecimals(this double value)
        {
            string text = value.ToString("R", CultureInfo.InvariantCulture);
            int point = text.IndexOf('.');
            return point < 0 ? 0 : text.Length - point - 1;
        }

        // True for a value above zero (NaN is not).
        public static bool IsNotValueNegativeOrZero(this double value)
        {
            return value > 0;
        }
    }
}
