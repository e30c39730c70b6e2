namespace PortfolioCharts
{
    // The axis line colour PortfolioChartControl3.2 sets and the series switch PortfolioChartControl5 sets; no file holds it.
    internal sealed partial class CashFlowSettingsControl
    {
        internal static void SetAxisLineColor<T0>(T0 axis, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis => axis.LineColor = color;

        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series => series.Enabled = enabled;
    }
}
