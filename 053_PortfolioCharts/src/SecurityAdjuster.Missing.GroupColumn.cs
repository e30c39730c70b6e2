using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The group-column test StrategyPartControl.RowCells/.SuspendedRows and
    // PortfolioGridControl make before they fill or hide a column (group columns are skipped, as GridPartControl.RowProperties
    // and PortfolioGridControl2.ComponentRows skip column.IsGroupColumn), which no file holds.
    internal sealed partial class SecurityAdjuster
    {
        internal static bool IsGroupColumnEnabled(GridColumn column, char key1, int key2)
        {
            return column.IsGroupColumn;
        }
    }
}
