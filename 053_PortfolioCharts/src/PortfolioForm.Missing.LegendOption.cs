namespace PortfolioCharts
{
    // The legend switch PortfolioChartControl3.2's designer sets (Enabled, where the twin PortfolioChartControl's
    // designer switches its legend off); no file holds it.
    internal sealed partial class PortfolioForm
    {
        internal static void SetLegendOption<T0>(T0 legend, bool value, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend => legend.Enabled = value;
    }
}
