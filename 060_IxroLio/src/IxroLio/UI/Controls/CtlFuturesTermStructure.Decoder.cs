namespace IxroLio.UI.Controls
{
    // DecodeString: the string table it reads is not in the source, so it returns no text.
    public sealed partial class CtlFuturesTermStructure
    {
        internal static string DecodeString(object key1, int id, int key2)
        {
            return "";
        }
    }
}
