// The newer watchlist grid: its pieces (DataManagerUI2*.cs) hold the body; this declaration gives the class its base
// ctlWatchlist.
namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
    }
}
