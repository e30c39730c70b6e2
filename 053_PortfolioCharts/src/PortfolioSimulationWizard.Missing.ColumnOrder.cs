using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The column-order getter StrategyPartControl.Columns reads when it
    // collects the strategies grid's visible columns in their shown order, which no file holds.
    internal sealed partial class PortfolioSimulationWizard
    {
        internal static int GetColumnDisplayIndex<T0>(T0 column, char key1, int key2) where T0 : GridColumn
        {
            return column.DisplayIndex;
        }
    }
}
