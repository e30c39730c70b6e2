namespace PortfolioCharts
{
    // The strategy value ChartPartControl.Histogram's margins histogram bars take,
    // which no file holds (reading: the strategy's margin, as ChartPartControl.designer's GetStrategyValue reads first). The
    // keys are not read.
    internal sealed partial class PortfolioSimulationWizard
    {
        internal static double GetStrategyValue<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.MarginBaseline_AssetCurrency;
    }
}
