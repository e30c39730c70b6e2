namespace PortfolioCharts
{
    // The legs view's colour PortfolioChartControl reads; no file holds it.
    internal sealed partial class BloombergRateEntry
    {
        internal static System.Drawing.Color GetBackColor(galdaLio.Portfolio.PortfolioViewLegs settings, int key1, char key2) => settings.BackgroundTopColor;
    }
}
