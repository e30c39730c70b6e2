namespace PortfolioCharts
{
    // The axis title colour PortfolioChartControl3.2 sets; no file holds it.
    internal sealed partial class HistoryChartForm
    {
        internal static void SetTitleColor<T0>(T0 axis, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis => axis.TitleForeColor = color;
    }
}
