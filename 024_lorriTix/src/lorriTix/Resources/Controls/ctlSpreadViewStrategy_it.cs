// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewStrategy_it
    {
        internal static int GetSeriesCount<T0>(T0 bars, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.Count;
        }

        // The subscriber's feed state: its reference count, last tick and the close time of the open bar.
        internal sealed class TickState
        {
            public string Symbol;
            public System.DateTime Timestamp;
            public int Index;
            public int Position;
            public DataFeed.Tick Tick;
        }
    }
}
