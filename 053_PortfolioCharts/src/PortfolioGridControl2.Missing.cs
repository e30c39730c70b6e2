namespace PortfolioCharts
{
    // The holder of the strategy pair whose tooltip PortfolioGridControl2.CellToolTips
    // shows last (it skips showing it again for the same pair); no file holds it.
    internal sealed partial class PortfolioGridControl2
    {
        private readonly System.Runtime.CompilerServices.StrongBox<SuspendedStrategyPair> pendingStrategies = new System.Runtime.CompilerServices.StrongBox<SuspendedStrategyPair>();
    }
}
