// The string decoder callers name on this class; its table is not in the source, so it returns no text.
namespace App.Charting
{
    internal sealed partial class SpreadUtilities
    {
        internal static string GetCachedString(object cache, int key1, int key2)
        {
            return string.Empty;
        }
    }
}
