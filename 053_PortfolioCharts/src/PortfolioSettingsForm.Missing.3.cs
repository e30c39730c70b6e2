namespace PortfolioCharts
{
    // The wrappers HedgeHistoryChartPart.Designer and GallalorImport.StrategyFiles call,
    // which no file holds (reading: the hedge delta shown is the portfolio's hedge target delta; a strategy saved to a file
    // takes the file's name). The keys are not read.
    internal sealed partial class PortfolioSettingsForm
    {
        internal static double GetHedgeDelta<T0>(T0 portfolio, char key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.HedgeTargetDelta;

        internal static void SetStrategyName<T0, T1>(T1 strategy, T0 path, int key1, char key2) where T1 : galdaLio.Strategies.StrategyContext => strategy.Name = System.IO.Path.GetFileNameWithoutExtension(path.ToString());
    }
}
