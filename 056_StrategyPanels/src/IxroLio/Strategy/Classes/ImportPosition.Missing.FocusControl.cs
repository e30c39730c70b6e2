// The proxy member of ImportPosition that ctlStrategy.ChainLayout's two chain loops
// call and no file holds. Those loops guard each chain as the redraw guards do (their twin StrategyPartControl.2's plain
// INT_Redraw: IsDisposed, then Disposing), the second test being PriceFilterDialog.IsControlUsable's Disposing, so this
// is the first: IsDisposed.
using System.Windows.Forms;

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static bool FocusControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.IsDisposed;
        }
    }
}
