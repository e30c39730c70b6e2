using calneVo;

namespace dalmeRel
{
    public partial class ctlWatchlist
    {
        // Signatures from their Fire* callers (ctlWatchlist.cs) and the handlers the main program attaches.
        public delegate void OnChangeWatchlistTitleDelegate(object sender, ctlWatchlist watchlist, string title);
        public delegate string OnGetWatchlistTitleDelegate(object sender, ctlWatchlist watchlist);
        public delegate void OnChangeChartSelectionForChartGroupDelegate(object sender, DataFeed.ChartSelection selection, ChartGroup group);
    }
}
