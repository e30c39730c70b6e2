namespace PortfolioCharts
{
    // A strategy's theta ChartPanel.UnsetMode plots in its theta series (beside
    // GallalorImport.GetVegaMeasure's vega), which no file holds.
    internal static partial class BloombergCurrencyForm
    {
        internal static double GetRiskValue(galdaLio.Strategies.StrategyContext strategy, int key1, char key2) => strategy.Theta;
    }
}
