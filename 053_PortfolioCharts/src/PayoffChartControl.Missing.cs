namespace PortfolioCharts
{
    // The strategy's redraw mode StrategyPartControl.ActiveStrategyBinder's redraw tests,
    // which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class PayoffChartControl
    {
        internal static galdaLio.Strategies.StrategyRedrawMode ResolveRedrawMode<T0>(T0 strategy, int key1, char key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.RedrawMode;
    }
}
