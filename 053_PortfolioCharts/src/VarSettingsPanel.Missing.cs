namespace PortfolioCharts
{
    // The range's step count AnalysisChartControl.AnalysisWorker sets (its twin
    // PayoffAnalysisControl.10.3 sets the steps there), which no file holds.
    internal sealed partial class VarSettingsPanel
    {
        internal static void SetNumSteps<T0>(T0 range, int value, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.NumSteps = value;
    }
}
