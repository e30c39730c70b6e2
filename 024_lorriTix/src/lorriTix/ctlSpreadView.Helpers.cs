// ctlSpreadView is in no file of the tree; this holds only the helper the cointegration math calls: the number of bars a series holds.
namespace lorriTix
{
    public partial class ctlSpreadView
    {
        internal static int GetPriceHistoryQuality<T0>(T0 bars) where T0 : DataFeed.BarSerieInterface
        {
            return bars.Count;
        }
    }
}
