namespace IxroLio.Portfolio.Resources
{
    // The title's visibility and row height StrategyPartControl.ActiveStrategyBinder sets
    // (as the twin AlertsPartControl.21), which no file holds.
    internal sealed partial class Import
    {
        internal static void SetVisible<T0>(T0 element, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.Visible = value;

        internal static void ႣႭ<T0>(T0 row, int height, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridTextRow => row.RowHeight = height;
    }
}
