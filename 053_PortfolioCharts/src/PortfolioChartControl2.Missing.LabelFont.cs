namespace PortfolioCharts
{
    // The axis labels' font PortfolioChartControl3.2 sets; no file holds it.
    internal sealed partial class PortfolioChartControl2
    {
        internal static void SetLabelFont<T0, T1>(T1 style, T0 font, int key1, int key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.LabelStyle => style.Font = (System.Drawing.Font)(object)font;
    }
}
