using System;

namespace PortfolioCharts
{
    // Members HedgeSummaryPanel's pieces (.3 RefreshInfoBar, .4 SaveChartToFile) and PayoffChartControl.Export call and no
    // file holds.
    internal sealed partial class HedgeSummaryPanel
    {
        // The number format of the info bar's open/high/low/close prices; the distance beside them is written "f" too.
        private string FloatFormatProvider
        {
            get { return "f"; }
        }

        internal static string ConcatText<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat(first, second);
        }
    }

    // The percent text .3 shows for the payoff distance ("2.50" -> "2.50%").
    internal static class PercentTextExtensions
    {
        internal static string ToPercent(this string text, bool appendSign)
        {
            return appendSign ? text + "%" : text;
        }
    }
}
