using System;
using calneVo;

namespace PortfolioCharts
{
    // The numeric checks and date format PortfolioAnalysisControl.AnalysisRun/.MouseEvents call, which no file holds.
    internal sealed partial class PortfolioAnalysisControl
    {
        private static class beeNumericOperators
        {
            // A rate or ratio is usable when it is a finite non-zero number (calneVo's IsValidPrice).
            internal static bool IsValid(double value) => value.IsValidPrice();

            // reading: rounds to four decimals, as rates are quoted.
            internal static double Round(double value) => Math.Round(value, 4);
        }

        private static class Settings
        {
            // The expiry axis's date text: the culture's short date, as Underlying.DateFormat gives it.
            internal static string dateformat => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
    }
}
