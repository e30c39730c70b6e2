using System;
using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The index clamp CashFlowChartPanel.AxisScale applies (the smaller of two) and the hedge
    // history chart's accent colour ChartPartControl2.HedgeSettings reads beside the positive one (the settings' negative colour), which no file holds.
    internal sealed partial class HistoryChartForm
    {
        internal static int MinimumOf(int first, int second, int key1, char key2) => Math.Min(first, second);

        internal static Color GetNegativeColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHedgeHistoryDataSettings => settings.NegativeColor;
    }
}
