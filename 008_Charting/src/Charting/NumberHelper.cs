using System;

namespace Charting
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class NumberHelper
    {
        internal static string Decode(char key, int id, Type keyType, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(char key, int id, Type keyType, int salt)
        {
            return string.Empty;
        }
    }
}
