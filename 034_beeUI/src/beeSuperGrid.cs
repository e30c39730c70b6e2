using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    /// <summary>
    /// The program's grid: a SuperGridControl with the shared colours for positions and
    /// moneyness, group search, button-like cells and column auto-sizing.
    /// </summary>
    public partial class beeSuperGrid : SuperGridControl
    {
        public static Color BackgroundLongPositionColor { get; set; } = Color.FromArgb(220, 240, 220);
        public static Color BackgroundSelectLongPositionColor { get; set; } = Color.FromArgb(170, 215, 170);
        public static Color BackgroundShortPositionColor { get; set; } = Color.FromArgb(245, 220, 220);
        public static Color BackgroundSelectShortPositionColor { get; set; } = Color.FromArgb(225, 170, 170);
        public static Color ITM_BackColor { get; set; } = Color.FromArgb(255, 250, 215);
        public static Color ITM_SelectedBackColor { get; set; } = Color.FromArgb(240, 225, 160);
        public static Color OTM_BackColor { get; set; } = Color.White;
        public static Color OTM_SelectedBackColor { get; set; } = Color.FromArgb(200, 215, 235);
        public static Color TheoreticalTextColor { get; set; } = Color.RoyalBlue;

        /// <summary>Removes every row below a container (a panel or a group row).</summary>
        public static void ClearRowsForContainer(GridContainer container)
        {
            if (container == null)
                return;
            foreach (var row in container.Rows.OfType<GridContainer>().ToArray())
                row.Dispose();
            container.Rows.Clear();
        }

        /// <summary>Makes a cell look like a button: centred text on a raised background.</summary>
        public static void DisplayAsButton(GridCell cell) => DisplayAsButton(cell, SystemColors.ButtonFace);

        public static void DisplayAsButton(GridCell cell, Color color)
        {
            if (cell == null)
                return;
            var style = cell.CellStyles.Default;
            style.Background = new Background(color);
            style.Alignment = Alignment.MiddleCenter;
            style.BorderColor = new BorderColor(SystemColors.ControlDark);
            style.BorderPattern = new BorderPattern(LinePattern.Solid);
            cell.ReadOnly = true;
            cell.InvalidateRender();
        }

        /// <summary>
        /// Shows only the rows whose cell in the given column matches the value (equal to it, or
        /// accepted by it when it is a Func&lt;object, bool&gt;); groups stay visible when one of
        /// their rows matches. Returns the number of matching rows.
        /// </summary>
        public int SearchForGroup(GridItemsCollection rows, object value, Enum column, bool caseSensitive)
        {
            int columnIndex = Convert.ToInt32(column);
            int found = 0;
            foreach (var element in rows)
            {
                if (!(element is GridContainer container))
                    continue;
                int inside = container.Rows.Count > 0 ? SearchForGroup(container.Rows, value, column, caseSensitive) : 0;
                bool match = false;
                if (container is GridRow row && columnIndex >= 0 && columnIndex < row.Cells.Count)
                {
                    object cellValue = row.Cells[columnIndex].Value;
                    if (value is Func<object, bool> predicate)
                        match = predicate(cellValue);
                    else if (value is string text && cellValue != null)
                        match = string.Equals(text, cellValue.ToString(), caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
                    else
                        match = Equals(value, cellValue) || (value != null && cellValue != null && value.ToString() == cellValue.ToString());
                }
                container.Visible = match || inside > 0;
                if (match)
                    found++;
                found += inside;
            }
            PrimaryGrid.InvalidateRender();
            return found;
        }

        /// <summary>Selects and activates the only visible row of a panel, if there is exactly one.</summary>
        public void AutoSelectRowIfOnlyVisible(GridPanel panel)
        {
            if (panel == null)
                return;
            var visible = panel.Rows.OfType<GridRow>().Where(r => r.Visible).Take(2).ToList();
            if (visible.Count != 1)
                return;
            visible[0].IsSelected = true;
            visible[0].SetActive();
        }

        public static void GetAutoSizeColumns(GridPanel panel, Dictionary<GridPanel, Dictionary<GridColumn, ColumnAutoSizeMode>> modes)
        {
            if (panel == null)
                return;
            modes[panel] = panel.Columns.ToDictionary(c => c, c => c.AutoSizeMode);
            foreach (var child in panel.Rows.OfType<GridPanel>())
                GetAutoSizeColumns(child, modes);
        }

        public static void RemoveAutoSizeFromColumns(GridPanel panel)
        {
            if (panel == null)
                return;
            foreach (var column in panel.Columns)
                column.AutoSizeMode = ColumnAutoSizeMode.None;
            foreach (var child in panel.Rows.OfType<GridPanel>())
                RemoveAutoSizeFromColumns(child);
        }

        public static void RestoreAutoSizeColumns(GridPanel panel, Dictionary<GridPanel, Dictionary<GridColumn, ColumnAutoSizeMode>> modes)
        {
            foreach (var pair in modes)
                foreach (var column in pair.Value)
                    column.Key.AutoSizeMode = column.Value;
        }

        /// <summary>Sizes the columns of the primary panel to their contents.</summary>
        public void AutoSizeColumns(Font font) => AutoSizeColumns(PrimaryGrid, font, null);

        /// <summary>Sets each column as wide as its header or its widest cell text, but not wider than its limit in maxWidths.</summary>
        public void AutoSizeColumns(GridPanel panel, Font font, Dictionary<GridColumn, int> maxWidths)
        {
            if (panel == null)
                return;
            font = font ?? Font;
            foreach (var column in panel.Columns)
            {
                int width = TextRenderer.MeasureText(column.HeaderText ?? column.Name ?? "", font).Width;
                int index = column.ColumnIndex;
                foreach (var row in panel.Rows.OfType<GridRow>())
                    if (index < row.Cells.Count)
                        width = Math.Max(width, TextRenderer.MeasureText(row.Cells[index].FormattedValue ?? "", font).Width);
                width += 8;
                if (maxWidths != null && maxWidths.TryGetValue(column, out int max) && max > 0)
                    width = Math.Min(width, max);
                column.Width = Math.Max(width, column.MinimumWidth);
            }
            panel.InvalidateLayout();
        }
    }
}
