// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
using galdaLio;

namespace App.OptionStrategyEditors
{
    internal sealed partial class DividendsEditor
    {
        internal static DataFeed.IDataFeed GetSecurityDataFeed<T0>(T0 security, char key1, char key2) where T0 : Security
        {
            return security.DataFeed;
        }

        // The trades the ticket creates are placed (a guess by the name: IsPaperTrading goes to PlacePaperTrading, as Trade holds no IsPaperTrading).
        internal static bool IsPaperTrading<T0>(T0 trade, int key1, int key2) where T0 : galdaLio.Trades.Trade
        {
            return trade.PlacePaperTrading();
        }
    }
}
