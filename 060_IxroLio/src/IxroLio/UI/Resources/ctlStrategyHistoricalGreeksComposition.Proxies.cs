using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Resources
{
    internal sealed partial class ctlStrategyHistoricalGreeksComposition
    {
        // The caller does not name the flag; it is the chain preview's tree-button switch, which the same constructor
        // turns on next to it.
        internal static void SetGridPanelFlag(GridPanel panel, bool value, char key1, int key2)
        {
            panel.ShowTreeButtons = value;
        }
    }
}
