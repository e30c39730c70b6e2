// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewStrategy_it
    {
        internal static int GetSeriesCount<T0>(T0 bars, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.Count;
        }
    }
}
