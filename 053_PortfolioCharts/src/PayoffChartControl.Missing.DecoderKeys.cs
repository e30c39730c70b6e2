namespace PortfolioCharts
{
    // The decoder-key type ColorSettingsControl passes (its table is
    // not in the source: it holds nothing), which no file holds.
    internal sealed partial class PayoffChartControl
    {
        internal sealed class CacheInitializer { }
    }
}
