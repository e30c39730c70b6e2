namespace PortfolioCharts
{
    // The decoder-key type PortfolioChartPart hands a decoder (typeof; it
    // carries nothing), which no file holds.
    internal sealed partial class PortfolioChartPanel
    {
        internal sealed class DelegateCache { }
    }
}
