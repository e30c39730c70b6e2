// The Filters resource class as its callers name it: the string decoders (their table is not in the source,
// so they return no text); the trailing key arguments are ignored.
namespace lorriTix.Resources.Classes
{
    internal sealed partial class Filters
    {
        internal static string DecodeString(int key1, char key2, int key3, int key4)
        {
            return string.Empty;
        }

        internal static string DecodeCachedString(int key1, int key2, object cache, int key3)
        {
            return string.Empty;
        }
    }
}
