namespace PortfolioCharts
{
    // The decoder-key type StrategyPartControl.21 takes (typeof), which
    // no file holds; it carries nothing.
    internal sealed partial class PortfolioChartPanel
    {
        internal sealed class PercentHolder { }
    }
}
