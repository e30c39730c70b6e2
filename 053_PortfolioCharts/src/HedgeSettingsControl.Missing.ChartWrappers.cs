using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl2.Redraw (the first of the hedge history's
    // three P&L labels; reading: the hedge's unrealized P&L, as the first series plots the hedge), GridPartControl.StrategyActions (a
    // trade finalized before recalculation; reading: placed as a paper trade, as ctlStrategyTrades.AutoFinalize finalizes a
    // due trade) and PortfolioGridControl2.CellToolTips (a text line, trimmed when the flag asks) call, which no file holds.
    internal sealed partial class HedgeSettingsControl
    {
        internal static double GetLowValue(PortfolioData portfolio, int key1, int key2) => portfolio.HedgeUnRealized;

        internal static void FinalizeTrade<T0>(T0 trade, int key1, int key2) where T0 : galdaLio.Trades.Trade => trade.PlacePaperTrading();

        internal static string TrimString(string text, bool trim, int key1, int key2) => trim ? text.Trim() : text;
    }
}
