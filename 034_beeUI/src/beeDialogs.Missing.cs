using System.Windows.Forms;

namespace beeUI
{
    public static partial class beeDialogs
    {
        // 008's strategy panel calls it on itself after InitializeComponent; no version held it,
        // and no caller pins what it adjusts: it does nothing.
        public static void AdjustFormControlsToFontSize(Control control)
        {
        }
    }
}
