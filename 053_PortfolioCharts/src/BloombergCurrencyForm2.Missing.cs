namespace PortfolioCharts
{
    // The underlying's correlation AnalysisChartControl.AnalysisWorker and
    // SimulationAnalysisView.RunContext scale the price range by, which no file holds.
    internal sealed partial class BloombergCurrencyForm2
    {
        internal static double GetUnderlyingCorrelation<T0>(T0 portfolio, string underlyingName, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.GetCorrelationValueForUnderlying(underlyingName);
    }
}
