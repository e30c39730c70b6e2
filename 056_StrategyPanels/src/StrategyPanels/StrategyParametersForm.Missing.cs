// The proxy the basket's flatten step (ctlBasket.Nested) removes a trade from a
// security's trade list with (TradeList.RemoveTrade, as its twin 060 frmUnderlyingInfo.RemoveTradeFromList). The trailing keys are obfuscation and are ignored.
using galdaLio.Trades;

namespace StrategyPanels
{
    partial class StrategyParametersForm
    {
        internal static void RemoveTradeFromList<T0, T1>(T1 tradeList, T0 trade, bool withEvents, int key1, int key2) where T0 : Trade where T1 : TradeList
        {
            tradeList.RemoveTrade(trade, withEvents);
        }
    }
}
