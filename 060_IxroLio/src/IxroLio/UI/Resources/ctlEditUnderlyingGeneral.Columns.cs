namespace IxroLio.UI.Resources
{
    internal sealed partial class ctlEditUnderlyingGeneral
    {
        // Only columns tagged with a property carry a value the row refresh can set.
        internal static bool IsColumnUsable<T0>(T0 column, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return column.Tag is beeUI.GenericColumnTag;
        }
    }
}
