namespace PortfolioCharts
{
    // The nested type StrategyPartControl.StrategyCommands's decoder call takes as its key
    // (typeof), which no file holds; it carries nothing.
    static partial class CurrencyRegionIndex
    {
        internal sealed class RegionSelectors
        {
        }
    }
}
