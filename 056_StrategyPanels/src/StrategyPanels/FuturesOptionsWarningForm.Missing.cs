// The proxy the basket's price-type command (ctlBasket.ContextMenu) sets a trade's
// request price with (Trade.SetRequestPrice, as the plain line of the other branch). The trailing keys are obfuscation and are ignored.
using galdaLio.Trades;

namespace StrategyPanels
{
    partial class FuturesOptionsWarningForm
    {
        internal static void SetTradeValues<T0>(T0 trade, double price, int key1, int key2) where T0 : Trade
        {
            trade.SetRequestPrice(price);
        }
    }
}
