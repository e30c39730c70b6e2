using System;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The underlying's net price PortfolioChartControl reads for an option's trading class; no file holds it.
    internal sealed partial class HistogramSettingsView
    {
        internal static double ComputeNetPrice(Underlying underlying, DateTime analysisDate, string tradingClass, DateTime finalDate, double lastPrice, char key1, char key2)
            => underlying.GetNetPrice(analysisDate, tradingClass, finalDate, lastPrice);
    }
}
