namespace PortfolioCharts
{
    // The portfolio's delta percent HedgeHistoryChartPart's designer
    // shows, which no file holds.
    internal sealed partial class PortfolioViewSettingsPanel
    {
        internal static double GetDeltaPercent<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.DeltaPercent;
    }
}
