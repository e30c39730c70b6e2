namespace PortfolioCharts
{
    // The resume of a suspended strategy's file GridPartControl.StrategyFiles's
    // RedrawAfterUpdate runs, which no file holds; reading: as the twin PortfolioChartControl4.IsStrategyResumed.
    internal static partial class HedgeChartControl
    {
        internal static bool IsStrategyResumed<T0>(T0 name, int key1, char key2) where T0 : class => galdaLio.Portfolio.PortfolioData.ResumeStrategy(name as string);
    }
}
