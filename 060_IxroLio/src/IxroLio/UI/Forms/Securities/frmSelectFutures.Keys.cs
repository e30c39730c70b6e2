using DevComponents.DotNetBar.Metro;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectFutures : MetroForm
    {
        // Key types the string decoders are called with.
        internal sealed class FuturesSelectionKey
        {
        }

        internal sealed class SelectionCallbacks
        {
        }

        internal sealed class ႰႥႥႷ
        {
        }
    }
}
