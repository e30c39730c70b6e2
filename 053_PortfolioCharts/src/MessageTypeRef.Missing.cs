namespace PortfolioCharts
{
    // The decoder-key type StrategyPartControl.ActiveStrategyBinder and
    // PayoffAnalysisControl.11 take (typeof), which no file holds; it carries nothing.
    internal sealed class MessageTypeRef
    {
    }
}
