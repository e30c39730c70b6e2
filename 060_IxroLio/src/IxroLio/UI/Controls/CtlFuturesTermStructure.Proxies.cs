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
    }
}
