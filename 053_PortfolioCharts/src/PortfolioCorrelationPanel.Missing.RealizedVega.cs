namespace PortfolioCharts
{
    // The strategy's realized vega ChartPanel.UnsetMode plots per strategy, which no
    // file holds.
    internal sealed partial class PortfolioCorrelationPanel
    {
        internal static double GetRealizedVega<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.RealizedVega;
    }
}
