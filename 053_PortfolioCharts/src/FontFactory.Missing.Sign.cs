using System;

namespace PortfolioCharts
{
    // The sign of a position's quantity CashFlowChartPanel.HistogramRun picks its side by,
    // which no file holds.
    internal static partial class FontFactory
    {
        internal static int GetSign(double value, int key1, int key2) => Math.Sign(value);
    }
}
