// The event delegate type Security raises (onAddTrade, onRemoveTrade); no file of the tree held it.
namespace galdaLio
{
    public partial class Security
    {
        public delegate void OnAddRemoveTradeDelegate(Security sender, galdaLio.Trades.Trade trade);
    }
}
