using System;

namespace PortfolioCharts
{
    // The dividend date's month CashFlowChartPanel.HistogramRun groups by, which no file holds.
    internal partial class ChartLegendHelpers
    {
        internal static int GetMonth(ref DateTime date, int key1, int key2) => date.Month;
    }
}
