using Nevron.Chart;

namespace PortfolioCharts
{
    // The surface chart's standard axis PortfolioAnalysisControl.Surface reads, which
    // no file holds.
    internal partial class PortfolioAnalysisControl2
    {
        internal static NAxis GetAxis<T0>(T0 chart, StandardAxis axis, int key1, int key2) where T0 : NChart => chart.Axis(axis);
    }
}
