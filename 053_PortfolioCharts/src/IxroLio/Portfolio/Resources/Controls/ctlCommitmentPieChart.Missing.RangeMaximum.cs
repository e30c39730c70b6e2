namespace IxroLio.Portfolio.Resources.Controls
{
    // A range's maximum, which AnalysisChartControl.AnalysisWorker sets as the evaluator
    // input's maximum, which no file holds.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static double GetRangeMaximum<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.MaxValue;
    }
}
