// The string decoders callers name on this resource class; their table is not in the source, so they return no text.
namespace lorriTix.Resources.Classes
{
    internal sealed partial class AssetInternalPosition
    {
        internal static string DecodeString(int key1, object cache, int key2)
        {
            return string.Empty;
        }
    }
}
