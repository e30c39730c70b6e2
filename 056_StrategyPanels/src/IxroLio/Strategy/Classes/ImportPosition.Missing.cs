// The proxy members of ImportPosition the basket (ctlBasket.OpenPositions) calls and no file holds:
// placing a trade in its book window at a start position (the trade's own Place) and a book window's request tag
// (as its twin BasketWarningForm.GetRequestTag; the tag frmLoadFromPortfolio.SetRequestTag sets). The trailing keys are obfuscation and are ignored.
using System.Windows.Forms;
using DataFeed;
using galdaLio.Trades;

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static bool PlaceTrade<T0>(T0 trade, FormStartPosition position, int key1, int key2) where T0 : Trade
        {
            return trade.Place(position);
        }

        internal static object GetRequestTag<T0>(T0 form, int key1, int key2) where T0 : FrmBaseDOM
        {
            return form.RequestTag;
        }
    }
}
