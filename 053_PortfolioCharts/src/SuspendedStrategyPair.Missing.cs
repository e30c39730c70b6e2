using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The underlying's 30-day historical volatility StrategyPartControl.StrategyCommands
    // writes per strategy, as the twin frmPendingOrdersWarning.GetHistoricalVolatility30 (056), which no file holds.
    internal sealed partial class SuspendedStrategyPair
    {
        internal static double GetHistoricalVolatility<T0>(T0 underlying, int key1, char key2) where T0 : Underlying => underlying.HistoricalVolatility30;
    }
}
