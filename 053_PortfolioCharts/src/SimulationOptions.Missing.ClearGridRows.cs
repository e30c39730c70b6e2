using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The child-row clearing StrategyPartControl.ProcessData calls on a grid or a row before
    // it drops the top-level rows (its comment says so), which no file holds.
    internal static partial class SimulationOptions
    {
        internal static void ClearGridRows(GridContainer container)
        {
            foreach (var item in container.Rows)
                if (item is GridContainer row) row.Rows.Clear();
        }
    }
}
