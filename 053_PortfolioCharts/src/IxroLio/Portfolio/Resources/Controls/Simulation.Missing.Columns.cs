using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The column-list getter StrategyPartControl.Columns walks the
    // strategies grid's columns with, which no file holds.
    internal partial class Simulation
    {
        internal static GridColumnCollection GetColumns<T0>(T0 panel, int key1, char key2) where T0 : GridPanel
        {
            return panel.Columns;
        }
    }
}
