using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The strategy's quick-alerts switch ctlPortfolio's grid compares,
    // which no file holds.
    internal sealed partial class BloombergStrategyImporter2
    {
        internal static bool CheckQuickAlertsEnabled<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext => strategy.QuickAlertsEnabled;
    }
}
