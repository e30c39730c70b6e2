using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// String decoder and call wrappers; the decoder's string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal static partial class RibbonOverSpreadWatchlist
    {
        internal static string DecodeString(int id, int key, object unused)
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static string JoinNames<T>(string separator, T[] values, int key, int salt)
        {
            return string.Join(separator, values);
        }
    }
}
