namespace PortfolioCharts
{
    // The decoder-key type GridPartControl's summary export
    // (ixrolio.portfolio_decompiled.cs) takes (typeof), which no file holds; it carries nothing.
    internal sealed class ChartViewPart
    {
    }
}
