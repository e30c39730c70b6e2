namespace PortfolioCharts
{
    // A strategy bar's name ChartPanel.UnsetMode labels and plots it under (the
    // strategy's name, as ChartPanel.PrimaryMode reads it), which no file holds.
    internal sealed partial class PortfolioViewSettingsPanel
    {
        internal static object GetSuggestedStrategyName<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.Name;
    }
}
