// The string decoders callers name on this resource class; their table is not in the source, so they return no text.
namespace App.Charting
{
    internal sealed partial class PairChartControl
    {
        internal static string DecodeString(int key1, int key2, int key3, System.Type key4)
        {
            return string.Empty;
        }
    }
}
