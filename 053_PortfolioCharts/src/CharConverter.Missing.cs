namespace PortfolioCharts
{
    // The holder AnalysisChartControl.AnalysisWorker calls as CharConverter (the
    // selected input's percent flag, copied to the range's input as its twin PayoffAnalysisControl.10.3 does), which no file holds.
    internal static partial class CharConverter
    {
        internal static bool GetPercentMode<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput => input.IsPercent;
    }
}
