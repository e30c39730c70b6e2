using System;
using galdaLio;
using galdaLio.Trades;

namespace PortfolioCharts
{
    // The payoff PortfolioChartControl reads of a security at a price; no file holds it.
    internal sealed partial class PortfolioPanel3
    {
        internal static double GetPayoff(Security security, double price, DateTime analysisDate, double referencePrice, bool showDividends, TradeSelection selection, char key1, int key2)
            => security.GetPayoffAt(price, analysisDate, referencePrice, showDividends, selection);
    }
}
