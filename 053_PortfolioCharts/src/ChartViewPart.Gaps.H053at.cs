namespace PortfolioCharts
{
    // Written for ctlIxroLioPortfolio's closure (H053at): the decoder-key type GridPartControl's summary export
    // (ixrolio.portfolio_decompiled.cs) takes (typeof), which no file holds; it carries nothing.
    internal sealed class ChartViewPart
    {
    }
}
