namespace PortfolioCharts
{
    // The profit/loss price setter GallalorImportPhysical calls on each imported
    // strategy, which no file holds (StrategyContext.ProfitLossMode); the trailing keys are obfuscation.
    internal sealed partial class HistogramSettingsView
    {
        internal static void SetProfitLossMode(galdaLio.Strategies.StrategyContext context, DataFeed.ProfitLossPrice mode, int key1, int key2)
        {
            context.ProfitLossMode = mode;
        }
    }
}
