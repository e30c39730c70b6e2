namespace PortfolioCharts
{
    // GridPartControl.StrategyActions's strategy calculation, which no file holds.
    internal sealed partial class PieChartSettingsPanel
    {
        internal static void CalculateStrategy<T0>(T0 context, System.DateTime date, galdaLio.Strategies.StrategyCalculationMode mode, int key1, char key2) where T0 : galdaLio.Strategies.StrategyContext => context.Calculate(date, mode);
    }
}
