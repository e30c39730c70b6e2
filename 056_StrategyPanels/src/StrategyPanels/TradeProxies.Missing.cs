// Proxy members ctlStrategy and its pieces call and no file holds, pinned by
// their plain twin PositionImportControl.9 (the trade's greeks quotation, the fill date tested against MinValue and
// MaxValue) and by their names (a security's trades).
using System;
using galdaLio;
using galdaLio.Trades;
using beeTheoreticals;

namespace StrategyPanels
{
    internal sealed partial class BasketStrategyControl
    {
        internal static TheoreticalQuotation GetOptionQuotation<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.OptionGreeks;
        }
    }

    internal sealed partial class StrategySettingsPanel3
    {
        internal static TradeList GetTrades<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.Trades;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategyLegs
    {
        internal static bool AreDatesDifferent(DateTime first, DateTime second, int key1, int key2)
        {
            return first != second;
        }
    }
}
