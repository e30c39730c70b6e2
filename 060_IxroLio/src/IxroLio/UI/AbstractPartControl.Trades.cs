using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Trades;

namespace IxroLio.UI
{
    // Members the trades panel (CtlStrategyTrades) reads from its base: the trade last clicked, the host control
    // (hostControl2, set under this name), and the active-cell and lock proxies.
    public partial class AbstractPartControl
    {
        protected Trade m_trade;

        internal Control Host
        {
            get { return hostControl2; }
            set { hostControl2 = value; }
        }

        internal static GridCell GetActiveCell<T0>(T0 grid, int key1, char key2) where T0 : SuperGridControl
        {
            return grid.ActiveCell;
        }

        internal static void SetCellLocked<T0>(T0 cell, bool locked, int key1, int key2) where T0 : GridCell
        {
            cell.ReadOnly = locked;
        }
    }
}
