// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
// A colour proxy whose keys select different colours at its call sites (SpreadViewTemplate's area top and bottom): the keys can't be pinned, so it returns Color.Empty.
namespace App.Charting
{
    internal partial class MarketOrderGrid
    {
        internal static System.Drawing.Color GetStatusColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }
}
