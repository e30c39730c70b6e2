namespace PortfolioCharts
{
    // The range's step PayoffAnalysisControl.10.3 and AnalysisChartControl.AnalysisWorker
    // hand to the evaluator input as its step, which no file holds.
    internal sealed partial class SimulationSettingsPanel
    {
        internal static double GetStep<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.Step;
    }
}
