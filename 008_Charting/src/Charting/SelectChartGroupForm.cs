using System;

namespace Charting
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class SelectChartGroupForm
    {
        internal static string DecodeString(int id, Type keyType, int salt, object unused)
        {
            return string.Empty;
        }
    }
}
