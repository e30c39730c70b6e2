namespace PortfolioCharts
{
    // The strategy's security StrategyPartControl.ConditionActions puts its
    // break-even alerts on (an underlying: its MainUnderlying, as the twin AlertsPartControl.17), which no file holds.
    internal sealed partial class ControlDockHelper
    {
        internal static galdaLio.Security GetStrategySecurity<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.MainUnderlying;
    }
}
