namespace PortfolioCharts
{
    // The strip line's offset PortfolioChartControl5 parks its cursor line at; no file holds it.
    internal sealed partial class PortfolioSettingsControl3
    {
        internal static void SetStripLineOffset<T0>(T0 stripLine, double offset, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.StripLine => stripLine.IntervalOffset = offset;
    }
}
