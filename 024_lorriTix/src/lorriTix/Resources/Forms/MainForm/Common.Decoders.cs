// The string decoders callers name on this resource class; their table is not in the source, so they return no text.
namespace lorriTix.Resources.Forms.MainForm
{
    internal sealed partial class Common
    {
        internal static string DecodeString(object cache, object key1, int key2, int key3)
        {
            return string.Empty;
        }
    }
}
