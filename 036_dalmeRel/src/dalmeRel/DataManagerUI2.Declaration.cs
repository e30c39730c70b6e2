// The newer watchlist grid: its 48 pieces (DataManagerUI2*.cs) come into the build as they compile; this declaration
// lets ctlWatchlist name the class meanwhile.
namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
    }
}
