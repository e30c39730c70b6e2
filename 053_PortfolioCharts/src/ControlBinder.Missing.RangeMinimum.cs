namespace PortfolioCharts
{
    // The holder AnalysisChartControl.AnalysisWorker calls as ControlBinder (a range's minimum,
    // which it sets as the evaluator input's minimum), which no file holds.
    internal static partial class ControlBinder
    {
        internal static double GetRangeMinimum<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.MinValue;
    }
}
