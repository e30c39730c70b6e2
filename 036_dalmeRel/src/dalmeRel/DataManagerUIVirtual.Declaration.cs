// The older watchlist grid: its 33 pieces (DataManagerUIVirtual*.cs) are left out of the build until they compile; this
// declaration lets ctlWatchlist.LoadWatchlistFromFile and the decoder keys name the class meanwhile (a file of the
// older grid then loads through ctlWatchlist's LoadTemplate, which refuses it).
namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
    }
}
