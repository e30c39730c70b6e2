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
    }
}
