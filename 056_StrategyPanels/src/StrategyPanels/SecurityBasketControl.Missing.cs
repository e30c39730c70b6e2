// The proxy the basket (ctlBasket.OpenPositions) and the full-auto order notice
// (frmFullAutoOrderNotification) read a trade's value with: its filled amount in the security's currency (Trade.Amount_SecurityCurrency),
// which the notice formats with the security's currency symbol. The trailing keys are obfuscation and are ignored.
using galdaLio.Trades;

namespace StrategyPanels
{
    partial class SecurityBasketControl
    {
        internal static double GetTradeValue<T0>(T0 trade, int key1, char key2) where T0 : Trade
        {
            return trade.Amount_SecurityCurrency;
        }
    }
}
