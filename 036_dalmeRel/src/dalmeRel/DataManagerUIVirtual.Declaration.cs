// The older watchlist grid: its pieces (DataManagerUIVirtual*.cs) are another version's and stay out of the build; this
// declaration lets ctlWatchlist.LoadWatchlistFromFile and the decoder keys name the class (a file of the
// older grid then loads through ctlWatchlist's LoadTemplate, which refuses it).
namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
    }
}
