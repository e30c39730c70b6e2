namespace PortfolioCharts
{
    // The correlation switch AnalysisChartControl.AnalysisWorker reads (the twin
    // PayoffColorPanel.UsesCorrelation reads the same flag, with keys that do not fit this call), which no file holds.
    internal sealed partial class PortfolioSettingsPanel4
    {
        internal static bool ShouldUseCorrelation<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.UseCorrelationForMontecarloResults;
    }
}
