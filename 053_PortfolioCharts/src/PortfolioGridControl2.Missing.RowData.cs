// PortfolioGridControl2.ApplyRowData, which .Redraw's redraw and row build call and no file holds; written from AlertsPartControl.8's twin: a pair with a context fills its row from it (this class
// fills rows from a context with UpdateComponentRow and has no filler for a context-less pair's data).
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2
    {
        private void ApplyRowData(GridRow row, SuspendedStrategyPair pair)
        {
            if (row == null || pair == null || pair.GetContext() == null)
                return;
            UpdateComponentRow(row, pair.GetContext());
        }
    }
}
