namespace PortfolioCharts
{
    // The strategy's main underlying ExposureChartControl.Data reads (as its
    // twin AxisHelper.GetStrategyUnderlying in ComputeContext), which no file holds.
    internal sealed partial class ControlDockHelper
    {
        internal static galdaLio.Security GetStrategyUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.MainUnderlying;
    }
}
