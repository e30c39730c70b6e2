namespace App.OptionStrategyEditors
{
    internal sealed partial class OptionEditorControl
    {
        internal static void ApplyFilterImageVisibility<T0>(T0 row, DevComponents.DotNetBar.SuperGrid.ImageVisibility visibility, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
        {
            row.FilterImageVisibility = visibility;
        }
    }
}
