namespace PortfolioCharts
{
    // The decoder-key type StrategyPartControl.ActiveStrategyBinder and
    // PayoffAnalysisControl.AnalysisCompletion take (typeof), which no file holds; it carries nothing.
    internal sealed class MessageTypeRef
    {
    }
}
