using System;

namespace App.Optimization
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class KeyLookup
    {
        internal static string DecodeString(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }

        internal static string Ⴀ(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }

        internal static string Decode(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }
    }
}
