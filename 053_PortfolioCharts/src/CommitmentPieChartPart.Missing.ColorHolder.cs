namespace PortfolioCharts
{
    // The nested type SimulationAnalysisView's designer hands a decoder as its
    // key (typeof), which no file holds; it carries nothing.
    internal sealed partial class CommitmentPieChartPart
    {
        internal sealed class ColorHolder
        {
        }
    }
}
