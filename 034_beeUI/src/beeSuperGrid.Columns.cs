using System;
using System.Globalization;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class beeSuperGrid
    {
        /// <summary>The column whose GenericColumnTag carries the given id, in the panel (the primary one when null).</summary>
        public GridColumn GetColumnByID(object id, GridPanel panel = null)
            => (panel ?? PrimaryGrid).Columns.FirstOrDefault(c => c.Tag is GenericColumnTag tag && tag.columnID != null && (Equals(tag.columnID, id) || tag.ColumnIDString == Convert.ToString(id)));

        public GridColumn FindColumnById(object id, GridPanel panel = null) => GetColumnByID(id, panel);

        public GridColumn GetColumn(object id, GridPanel panel = null) => GetColumnByID(id, panel);

        public GridColumn this[object id, GridPanel panel] => GetColumnByID(id, panel);

        /// <summary>The tool tip the grid's cell tips are shown in.</summary>
        public System.Windows.Forms.ToolTip ToolTip { get; } = new System.Windows.Forms.ToolTip();

        /// <summary>The cell of a row under the column with the given id, or null.</summary>
        public GridCell GetCell(GridRow row, object columnId)
        {
            var column = row == null ? null : GetColumnByID(columnId, row.GridPanel);
            return column == null || column.ColumnIndex >= row.Cells.Count ? null : row.Cells[column.ColumnIndex];
        }

        /// <summary>The cell's value as a number, or the default when there is no such cell or its value is not a number.</summary>
        public double GetDoubleCell(GridRow row, object columnId, double defaultValue)
        {
            var value = GetCell(row, columnId)?.Value;
            if (value == null || value is DBNull)
                return defaultValue;
            try { return Convert.ToDouble(value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return defaultValue; }
        }

        /// <summary>The cell's value as a whole number, or the default when there is no such cell or its value is not a number.</summary>
        public int GetIntCell(GridRow row, object columnId, int defaultValue)
        {
            var value = GetCell(row, columnId)?.Value;
            if (value == null || value is DBNull)
                return defaultValue;
            try { return Convert.ToInt32(value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return defaultValue; }
        }

        /// <summary>The cell's value when it is a text, else null.</summary>
        public string GetStringCell(GridRow row, object columnId) => GetCell(row, columnId)?.Value as string;
    }
}
