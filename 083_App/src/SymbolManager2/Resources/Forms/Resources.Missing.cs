// Members that this part's files call and that no file of it holds. The proxy wrappers do what
// their names say (their trailing key arguments are obfuscation and are ignored). The string
// decoders here read tables that are not in the source, so they return no text.
using System.Windows.Forms;

namespace SymbolManager2.Resources.Forms
{
    // Its string table is not in the source: the decoder returns no text.
    internal static class FormWizardCommissioni
    {
        internal static string DecodeString(int index, char key, int salt)
        {
            return string.Empty;
        }
    }

    // Its resource texts are not in the source: the lookups return no text.
    internal static class FormCurrencies
    {
        internal static string GetCurrencyFormat()
        {
            return string.Empty;
        }

        internal static string GetCurrencyDisplay()
        {
            return string.Empty;
        }

        internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 type, char key1, int key2) where T0 : System.Type
        {
            return type.Assembly;
        }
    }

    internal static class FormTicks
    {
        internal static bool IsControlReady<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            // One key pair asks whether the control is being disposed, the other whether its
            // window handle exists (as the callers pass them).
            switch ((key1 ^ key2) - 27)
            {
                case 0:
                    return control.Disposing;
                case 1:
                    return control.IsHandleCreated;
                default:
                    return false;
            }
        }
    }
}

namespace SymbolManager2
{
    public partial class CtlSecurityDetailsVirtual
    {
        // The character table and the caches that DecodeString reads are not in the source.
        private static object charTable;
        private static object sharedKeyTwo;
        private static object cachedArray;
    }

    // Its string table is not in the source: the decoder returns no text.
    public static partial class DataManagerExt
    {
        internal static string ResolveText(int index, int key, object fallback, int salt)
        {
            return string.Empty;
        }
    }
}
