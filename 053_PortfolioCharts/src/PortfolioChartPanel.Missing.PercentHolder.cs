namespace PortfolioCharts
{
    // The decoder-key type StrategyPartControl.WorkflowExecution takes (typeof), which
    // no file holds; it carries nothing.
    internal sealed partial class PortfolioChartPanel
    {
        internal sealed class PercentHolder { }
    }
}
