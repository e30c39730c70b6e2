// The string decoder callers name on this class; its table is not in the source, so it returns no text.
namespace lorriTix
{
    public partial class ctlSpreadViewTechnical
    {
        internal static string DecodeString(int key1, int key2, int key3, object cache)
        {
            return string.Empty;
        }
    }
}
