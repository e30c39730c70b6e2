using galdaLio.Trades;

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor
    {
        // A trade can still be edited while it is not complete.
        internal static bool CanEditTrade<T0>(T0 trade, char key1, char key2) where T0 : Trade
        {
            return !trade.IsComplete();
        }
    }
}
