namespace PortfolioCharts
{
    // Written for ctlIxroLioPortfolio's closure (H053x): the nested type SimulationAnalysisView's designer hands a decoder as its
    // key (typeof), which no file holds; it carries nothing.
    internal sealed partial class CommitmentPieChartPart
    {
        internal sealed class ColorHolder
        {
        }
    }
}
