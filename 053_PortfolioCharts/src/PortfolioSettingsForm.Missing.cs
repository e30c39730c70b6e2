namespace PortfolioCharts
{
    // The evaluator input's percent flag AnalysisChartControl.AnalysisWorker sets (its
    // twin PayoffAnalysisControl.10.3 sets the percent flag there), which no file holds.
    internal sealed partial class PortfolioSettingsForm
    {
        internal static void SetPercentMode<T0>(T0 input, bool value, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput => input.IsPercent = value;
    }
}
