using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static bool EvaluateControlState<T0>(T0 d, short e, short m) where T0 : Control
        {
            // True while the control is being disposed: its callers skip the redraw then, as they do
            // once it is disposed.
            return d.Disposing;
        }

        // Key types the string decoders are called with.
        internal sealed class ႠႰႼႷ
        {
        }

        internal static void SetClass<T0, T1>(T0 style, T1 name, int key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.Class = name as string;
        }
    }
}
