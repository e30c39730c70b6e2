namespace PortfolioCharts
{
    // The trade proxy GallalorImportPhysical (and StrategyPartControl.11) call on
    // each trade of a strategy, which no file holds; it fills the trade on paper (Trade.PlacePaperTrading, the member
    // GallalorImport.Portfolio calls as trade.IsPaperTrade()). The trailing keys are obfuscation.
    internal sealed partial class CorrelationPartControl
    {
        internal static bool IsPaperTrade<T0>(T0 trade, int key1, char key2) where T0 : galdaLio.Trades.Trade
        {
            return trade.PlacePaperTrading();
        }
    }
}
