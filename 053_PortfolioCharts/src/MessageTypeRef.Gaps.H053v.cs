namespace PortfolioCharts
{
    // Written for ctlIxroLioPortfolio's closure (H053v): the decoder-key type StrategyPartControl.25 and
    // PayoffAnalysisControl.11 take (typeof), which no file holds; it carries nothing.
    internal sealed class MessageTypeRef
    {
    }
}
