/*
 * Resizes the grid columns to fit their content, marshalling the call onto the control's UI thread
 * and doing nothing once the control is disposed.
 */
using System.Windows.Forms;
using static beeUI.GridStyle;

namespace PortfolioCharts
{
    sealed partial class PortfolioPanel2 : UserControl
    {
        void DelayedAutoSizeColumns()
        {
            if (IsDisposed) return;
            Invoke(new MethodInvoker(AutoSizeGridColumns));
        }

        void AutoSizeGridColumns()
        {
            if (IsDisposed) return;
            AutoSizeColumns(superGrid.PrimaryGrid, Font);
        }
    }
}
