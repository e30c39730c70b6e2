namespace PortfolioCharts
{
    // The trade's completion reason GallalorImport.RecordFiles sets on import and the
    // cash-flow view's negative value colour ctlViewCashFlowHistogram.Settings reads (as the twin PortfolioChartControl2.
    // GetNegativeValueColor); no file holds them.
    internal sealed partial class PortfolioPanel3
    {
        internal static void SetCompletionReason(galdaLio.Trades.Trade trade, galdaLio.Trades.OrderCompletionReason reason, int key1, char key2) => trade.CompletionReason = reason;

        internal static System.Drawing.Color GetNegativeValueColor<T0>(T0 settings, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewCashFlowSettings => settings.NegativeValueFontColor;
    }
}
