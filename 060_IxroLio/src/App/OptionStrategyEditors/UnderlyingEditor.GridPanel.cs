namespace App.OptionStrategyEditors
{
    internal static partial class UnderlyingEditor
    {
        // The caller does not name the flag; the trades grid's rows are flat, so it is the tree buttons.
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ShowTreeButtons = value;
        }
    }
}
