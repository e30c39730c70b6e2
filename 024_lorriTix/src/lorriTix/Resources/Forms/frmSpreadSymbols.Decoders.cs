// The string decoders callers name on this resource class; their table is not in the source, so they return no text.
namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmSpreadSymbols
    {
        internal static string DecodeSymbolKey(System.Type key1, int key2, object cache, int key3)
        {
            return string.Empty;
        }
    }
}
