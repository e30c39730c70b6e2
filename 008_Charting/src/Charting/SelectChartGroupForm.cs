using System;

namespace Charting
{
    /// <summary>
    /// String decoders, resource texts and call wrappers the chart code calls (the class was not in
    /// the source); the string table and resources are not in the source, so the texts are empty.
    /// </summary>
    internal static partial class SelectChartGroupForm
    {
        internal static DateTime AddMillisecondsToDate(ref DateTime time, double milliseconds, int key1, int key2)
        {
            return time.AddMilliseconds(milliseconds);
        }

        internal static string DecodeString(int id, Type keyType, int salt, object unused)
        {
            return string.Empty;
        }
    }
}
