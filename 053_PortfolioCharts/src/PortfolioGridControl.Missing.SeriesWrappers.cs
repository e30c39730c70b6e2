using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The tag's text and the series' legend PortfolioChartControl3.2 calls and the strategy's
    // suspended flag PortfolioChartControl5 and PortfolioChartControl.8 read;
    // no file holds them.
    internal sealed partial class PortfolioGridControl
    {
        internal static string ToText<T0>(T0 value, int key1, int key2) => System.Convert.ToString(value);

        internal static bool IsSuspended<T0>(T0 strategy, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.Suspended;

        internal static void SetSeriesLegend<T0, T1>(T0 series, T1 legend, char key1, int key2) where T0 : Series where T1 : class => series.Legend = (string)(object)legend;
    }
}
