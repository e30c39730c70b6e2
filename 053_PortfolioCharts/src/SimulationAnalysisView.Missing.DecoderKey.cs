namespace PortfolioCharts
{
    // The decoder-key type SimulationAnalysisView.Simulation passes for its
    // cancel caption (its table is not in the source: it holds nothing), which no file holds.
    internal sealed partial class SimulationAnalysisView
    {
        internal sealed class StringResourceAnchor { }
    }
}
