using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace PortfolioCharts
{
    // Members StrategyPartControl.Columns and ChartSettingsHelper.SecurityCreation name
    // here and no file holds: the strategies grid's column lookup by its property id (beeSuperGrid.GetColumnByID),
    // and a nested type ChartSettingsHelper.SecurityCreation hands a decoder as key (no text: its table is not in the source).
    internal sealed partial class PortfolioChartControl
    {
        internal static GridColumn FindGridColumn<T0, T1, T2>(T0 grid, T1 id, T2 panel, char key1, int key2) where T0 : beeSuperGrid where T2 : GridPanel
        {
            return grid.GetColumnByID(id, panel);
        }

        internal sealed class DeviationAccumulator
        {
        }
    }
}
