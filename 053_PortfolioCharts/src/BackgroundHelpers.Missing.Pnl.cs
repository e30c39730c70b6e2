using System;
using galdaLio;
using galdaLio.Trades;

namespace PortfolioCharts
{
    // The payoff PortfolioChartControl3.2 reads of a security at a price (as the twin PortfolioChartControl reads
    // it); no file holds it.
    internal static partial class BackgroundHelpers
    {
        internal static double CalculatePnl<T0>(T0 security, double price, DateTime analysisDate, double referencePrice, bool showDividends, TradeSelection selection, char key1, char key2) where T0 : Security
            => security.GetPayoffAt(price, analysisDate, referencePrice, showDividends, selection);
    }
}
