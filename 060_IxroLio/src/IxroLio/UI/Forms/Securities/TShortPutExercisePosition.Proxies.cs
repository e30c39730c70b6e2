using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Forms.Securities
{
    // Not in the source: grid proxies the snapshot views call.
    public partial class TShortPutExercisePosition
    {
        internal static void ConfigureGridContainer(GridPanel container, bool value, char key1, char key2)
        {
            // The plain properties view sets AllowEdit in its init; the mixed legs view turns it off.
            container.AllowEdit = value;
        }

        internal static GridCell FindCellForColumn(GridCellCollection cells, GridColumn column, char key1, int key2)
        {
            return column.ColumnIndex < cells.Count ? cells[column] : null;
        }
    
        internal static object GetCell<T0, T1, T2>(T1 grid, T0 row, T2 columnId, int key1, int key2) where T0 : GridRow where T1 : beeUI.beeSuperGrid
        {
            return grid.GetCell(row, columnId);
        }

        internal static void SetAllowEmptyState<T0>(T0 input, bool value, char key1, int key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.AllowEmptyState = value;
        }

        internal static DevComponents.Editors.InputButtonSettings GetButtonFreeText<T0>(T0 input, int key1, char key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            return input.ButtonFreeText;
        }
}
}
