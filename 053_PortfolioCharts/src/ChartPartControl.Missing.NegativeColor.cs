namespace PortfolioCharts
{
    // The legs view's colour PortfolioChartControl reads; no file holds it.
    internal sealed partial class ChartPartControl
    {
        internal static System.Drawing.Color GetNegativeValueColor(galdaLio.Portfolio.PortfolioViewLegs settings, int key1, int key2) => settings.NegativeValueColor;
    }
}
