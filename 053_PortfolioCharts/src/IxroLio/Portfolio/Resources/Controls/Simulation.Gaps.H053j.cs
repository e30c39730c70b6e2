using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Portfolio.Resources.Controls
{
    // Written for ctlIxroLioPortfolio's closure (H053j): the column-list getter StrategyPartControl.6 walks the
    // strategies grid's columns with, which no file holds.
    internal partial class Simulation
    {
        internal static GridColumnCollection GetColumns<T0>(T0 panel, int key1, char key2) where T0 : GridPanel
        {
            return panel.Columns;
        }
    }
}
