using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The hedge history's equity series value ChartPartControl2.Redraw plots
    // (HedgeMarkToMarket: the series ChartPartControl2.HedgeSettings colours with MarkToMarket beside the non-hedge price series) and the
    // report's per-symbol divisor ixrolio.portfolio_decompiled reads (reading: the symbol's hedge weight, 0 when it has none);
    // no file holds them.
    internal static partial class StrategyHelpers
    {
        internal static double GetEquityValue(PortfolioHedgeHistoryData data, int key1, int key2) => data.HedgeMarkToMarket;

        internal static double GetSymbolQuantity<T0, T1>(T1 portfolio, T0 symbol, char key1, int key2) where T0 : class where T1 : PortfolioData
            => portfolio.HedgeWeights != null && portfolio.HedgeWeights.TryGetValue(symbol as string, out double weight) ? weight : 0d;
    }
}
