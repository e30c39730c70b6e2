namespace PortfolioCharts
{
    // The range's lower end AnalysisChartControl.AnalysisWorker sets (its twin
    // PayoffAnalysisControl.10.3 sets the minimum there), which no file holds.
    internal sealed partial class BloombergRateRow
    {
        internal static void ApplyMinValue<T0>(T0 range, double value, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.MinValue = value;
    }
}
