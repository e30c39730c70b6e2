// The string decoders callers name on this resource class; their table is not in the source, so they return no text.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewComplete
    {
        internal static string DecodeString(object cache, int key1, object key2, int key3)
        {
            return string.Empty;
        }
    }
}
