namespace IxroLio.Portfolio.Resources.Controls
{
    // The progress text SimulationAnalysisView.Simulation shows while it runs; the
    // resource table is not in the source, so it is empty.
    internal static partial class CtlAnalysis
    {
        internal static string GetProgressText() => string.Empty;
    }
}
