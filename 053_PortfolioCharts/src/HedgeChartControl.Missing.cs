using DataFeed;

namespace PortfolioCharts
{
    // The main underlying's daily history ixrolio.portfolio_decompiled summarizes
    // (a BarSummary is built from it) and the symbol its history is downloaded by, which GridPartControl.StrategyActions falls back from; no file
    // holds them.
    internal static partial class HedgeChartControl
    {
        internal static BarSerie GetHistoricalData<T0>(T0 underlying, char key1, char key2) where T0 : galdaLio.Underlyings.Underlying => underlying.HistoricalData;

        internal static SymbolSelection GetHistoricalSymbol<T0>(T0 underlying, char key1, char key2) where T0 : galdaLio.Underlyings.Underlying => underlying.HistoricalDataSymbol;
    }
}
