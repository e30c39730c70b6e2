namespace App.PriceStyles
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class ResourceLookup
    {
        internal static string DecodeText(int id, object unused, object unused2, int salt)
        {
            return string.Empty;
        }

        internal static string Ⴓ(int id, object unused, object unused2, int salt)
        {
            return string.Empty;
        }

        internal static string DecryptString(int id, object unused, object unused2, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(int id, object unused, object unused2, int salt)
        {
            return string.Empty;
        }

        internal static string GetText(int id, object unused, object unused2, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, object unused, object unused2, int salt)
        {
            return string.Empty;
        }
    }
}
