using System;

namespace Charting
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class LogHelper
    {
        internal static string Decode(int id, char key, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(int id, char key, int salt)
        {
            return string.Empty;
        }
    }
}
