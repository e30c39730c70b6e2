// The redraw proxies of PriceFilterDialog and SecuritySelectionForm that
// ctlStrategy and its pieces call and no file holds, pinned by their plain twin StrategyPartControl.2 (INT_Redraw/INT_FullRedraw:
// IsDisposed, then Disposing, then each part's FullRedraw) and by StrategySettingsPanel2.OrderParameters, which copies the label's Enabled.
using System.Windows.Forms;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class PriceFilterDialog
    {
        // The key XOR 14 is the redraw guard's second test, 16 the control's Enabled; 15 (ctlStrategy.ChainLayout's chain loops,
        // guarded like the redraws after ImportPosition.FocusControl's IsDisposed) the same second test.
        internal static bool IsControlUsable<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 14:
                case 15:
                    return control.Disposing;
                case 16:
                    return control.Enabled;
                default:
                    return false;
            }
        }
    }

    internal sealed partial class SecuritySelectionForm
    {
        internal static void RedrawPart<T0>(T0 part, int key1, char key2) where T0 : AbstractPartControl
        {
            part.FullRedraw();
        }
    }
}
