namespace PortfolioCharts
{
    // The point's analysis date AnalysisChartControl.AnalysisPoints matches as the time
    // dimension (beside the price, volatility and rate its siblings read), which no file holds.
    internal abstract partial class SecurityBuilder
    {
        internal static double GetAnalysisValue<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData => point.AnalysisDate;
    }
}
