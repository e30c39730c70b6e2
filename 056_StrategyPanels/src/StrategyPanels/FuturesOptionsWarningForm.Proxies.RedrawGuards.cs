// Proxy members of FuturesOptionsWarningForm that ctlStrategy and its pieces
// call and no file holds. The redraw guards and part redraws are pinned by their twin, StrategyPartControl.2's plain
// INT_Redraw (IsDisposed, then Disposing, then the parts' FullRedraw); the key XOR 55 by frmFullAutoOrderNotification,
// which creates the handle when the answer is false.
using System.Windows.Forms;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class FuturesOptionsWarningForm
    {
        internal static bool IsControlReady<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 54:
                    return control.IsDisposed;
                case 55:
                    return control.IsHandleCreated;
                default:
                    return false;
            }
        }

        internal static void RefreshPartControl<T0>(T0 part, char key1, int key2) where T0 : AbstractPartControl
        {
            part.FullRedraw();
        }
    }
}
