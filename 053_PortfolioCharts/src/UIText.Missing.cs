namespace PortfolioCharts
{
    // The resource text CashFlowChartPanel.ChartModel's chart model takes as its
    // caption, which no file holds. The resource table the text comes from is not in the source, so it gives no text.
    internal static class UIText
    {
        internal static string USAGE_GREEKS_TAB => string.Empty;
    }
}
