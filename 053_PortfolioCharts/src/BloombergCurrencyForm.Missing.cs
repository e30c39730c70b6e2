namespace PortfolioCharts
{
    // The evaluator input's step AnalysisChartControl.AnalysisWorker sets (its twin
    // PayoffAnalysisControl.10.3 sets the step there), which no file holds.
    internal static partial class BloombergCurrencyForm
    {
        internal static void SetEvaluatorStep<T0>(T0 input, double value, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput => input.Step = value;
    }
}
