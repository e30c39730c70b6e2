namespace PortfolioCharts
{
    // The security's payoff at a price and date ChartPartControl3.UnderlyingValues plots for
    // each security, which no file holds.
    internal abstract partial class SecurityPricer
    {
        internal static double GetPayoff<T0>(T0 security, double price, System.DateTime analysisDate, double referencePrice, bool showDividends, galdaLio.Trades.TradeSelection selection, int key1, int key2) where T0 : galdaLio.Security => security.GetPayoffAt(price, analysisDate, referencePrice, showDividends, selection);
    }
}
