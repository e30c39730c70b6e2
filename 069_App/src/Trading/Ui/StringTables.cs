// The string decoders that the LannoVia files call. Their string tables are not in the source, so
// each returns no text.
namespace Trading.Ui
{
    internal sealed partial class QuoteRecord
    {
        internal static string DecodeString(int length, int id, char key)
        {
            return string.Empty;
        }
    }

    internal partial class SymbolDetailsPanel
    {
        internal static string DecodeString(int id, int length, int key)
        {
            return string.Empty;
        }
    }

    internal sealed partial class OrderEntryPanel : System.Windows.Forms.UserControl
    {
        internal static string DecodeString(char key, int length, int id)
        {
            return string.Empty;
        }
    }
}

namespace LannoVia.Resources
{
    internal static partial class ErrCodes
    {
        internal static string DecodeString(int id, int length, int key1, int key2)
        {
            return string.Empty;
        }
    }
}

namespace LannoVia.Properties
{
    internal partial class Resources
    {
        internal static string DecryptString(int id, long key, object table, int length)
        {
            return string.Empty;
        }
    }
}
