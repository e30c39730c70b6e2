/*
 * Supplies the combobox drop-down editors and preferred column widths for the securities grid,
 * based on static per-font caches that the loader methods build. ApplyGridFont runs those loaders
 * for a grid font. GetColumnWidth reads the cached Position of each column's cache, falling back
 * to 100 pixels. The two Populate methods handle a cell-edit event: they check that the primary
 * connection is open, fill the edit control from the cache for the cell's font, preselect the item
 * matching the current value and copy the cell's colours. An edit goes ahead only when every one
 * of these steps succeeds.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Data;
using System.Drawing;

namespace App.GridEditing
{
    /// <summary>
    /// Contains helper methods for the combobox editors of the grids.
    /// </summary>
    internal static partial class ComboEditHelper
    {
        /// <summary>
        /// Caches read by GetColumnWidth. A null field makes its column fall back to the 100-pixel
        /// default.
        /// </summary>
        private static ComboCache categoryData;
        private static ComboCache marketData;
        private static ComboCache sectorData;
        private static ComboCache cachedData;
        private static ComboCache cachedSource;
        private static ComboCache cachedItems;

        /// <summary>
        /// Loads the cached combobox items for the given font
        /// </summary>
        /// <param name="pFont">Font used by the grid</param>
        public static void ApplyGridFont(Font pFont)
        {
            // The loader is called both with and without the empty leading item, because the
            // Populate methods can ask for either list.
            LoadComboCache(pFont, false);
            LoadComboCache(pFont, true);
            LoadComboCache(pFont);
            LoadComboData(pFont);
            LoadComboSource(pFont);
            LoadItems(pFont);
        }

        /// <summary>
        /// Retrieves the preferred width for a particular Securities Column
        /// </summary>
        /// <param name="pColumn">SecuritiesColumns</param>
        /// <returns>Preferred width in pixels</returns>
        public static int GetColumnWidth(RecordCopier.SecuritiesColumns pColumn)
        {
            int? s;

            // For each column, Position serves as the preferred width. A missing cache gives 100,
            // so the widths are usable before ApplyGridFont has run.
            switch (pColumn)
            {
                case RecordCopier.SecuritiesColumns.CATEGORY:
                    return ((int?)categoryData?.Position ?? 100);
                case RecordCopier.SecuritiesColumns.MARKET:
                    return ((int?)cachedItems?.Position ?? 100);
                case RecordCopier.SecuritiesColumns.SECTOR:
                    return ((int?)sectorData?.Position ?? 100);
                case RecordCopier.SecuritiesColumns.CURRENCY:
                    return ((int?)cachedData?.Position ?? 100);
                case RecordCopier.SecuritiesColumns.TICK:
                    // This gives the same result as the null-coalescing form in the other cases: a
                    // null cache or a null Position yields 100.
                    s = cachedSource?.Position;
                    return s.HasValue ? s.Value : 100;
                default:
                    return 100;
            }
        }

        /// <summary>
        /// Provide appropriate combobox columns for the Securities Grid 
        /// </summary>
        /// <param name="e">GridEditEventArgs</param>
        /// <param name="pGridCell">GridCell for which it is referred</param>
        /// <param name="pWithEmptyRow">Whether the item list is loaded with an empty row</param>
        public static void PopulateComboBox(GridEditEventArgs e, GridCell pGridCell, bool pWithEmptyRow)
        {
            // The edit is cancelled up front, so every early return below leaves the editor
            // closed. Only the final line re-enables it.
            e.Cancel = true;

            if (AppSettings.ConnectionPrimary == null)
                return;

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
                return;

            if (pGridCell == null)
                return;

            var cboBox = e.EditControl as GridComboBoxExEditControl;
            if (cboBox == null)
                return;

            var visualStyle = e.GridCell.GetEffectiveStyle(StyleType.Default);
            var cellVisualStyle = visualStyle as CellVisualStyle;

            // The cache is looked up by the cell's effective font, or by null when the style isn't
            // a CellVisualStyle, so the list matches what the grid renders.
            var cache = LoadComboCache(cellVisualStyle != null ? cellVisualStyle.Font : null, pWithEmptyRow);
            if (cache == null || cache.Items == null)
                return;

            int selectedValue;
            try
            {
                // This unboxes the cell value. A null value, or a boxed type other than int (such
                // as a long or a string), throws, and the edit stays cancelled.
                selectedValue = (int)pGridCell.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            // The items are cleared first because the same edit control is reused across cells and
            // would otherwise pile up entries.
            cboBox.Items.Clear();
            cboBox.StretchBehavior = StretchBehavior.Both;

            int preselectedItemIndex = -1;
            int i = 0;
            foreach (beeUI.ComboItem li in cache.Items)
            {
                // An item whose Value is not a boxed int gets int.MinValue, so it is kept in the
                // list but normally does not match the selection.
                int liValue = int.MinValue;
                try
                {
                    liValue = (int)li.Value;
                }
                catch { liValue = int.MinValue; }

                // Later matches overwrite earlier ones, so with duplicate values the last one
                // wins. For example, item values [0, 5, 5] and a cell value of 5 give index 2.
                if (liValue == selectedValue)
                    preselectedItemIndex = i;
                cboBox.Items.Add(li);
                i++;
            }

            // When nothing matches, SelectedIndex is left untouched, so no item is forced as the
            // selection.
            if (preselectedItemIndex >= 0)
                cboBox.SelectedIndex = preselectedItemIndex;

            if (cellVisualStyle != null)
            {
                // Only the first background colour is used, and only when a Background is set.
                if (cellVisualStyle.Background != null)
                    cboBox.BackColor = cellVisualStyle.Background.Color1;
                cboBox.ForeColor = cellVisualStyle.TextColor;
            }

            // The drop-down is as wide as the cache's Position, the same value GetColumnWidth
            // reports for the column.
            cboBox.DropDownWidth = cache.Position;

            e.Cancel = false;
        }

        /// <summary>
        /// Provide combobox columns specific to a security record
        /// </summary>
        /// <param name="e">GridEditEventArgs</param>
        /// <param name="rw">SecurityRecord</param>
        /// <param name="pWithEmptyRow">Whether the item list is loaded with an empty row</param>
        public static void PopulateComboBoxFromRow(GridEditEventArgs e, RecordCopier.SecurityRecord rw, bool pWithEmptyRow)
        {
            // This mirrors PopulateComboBox, but the value to preselect comes from the record's Id
            // rather than from a cell.
            e.Cancel = true;

            if (AppSettings.ConnectionPrimary == null)
                return;

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
                return;

            if (rw == null)
                return;

            var cboBox = e.EditControl as GridComboBoxExEditControl;
            if (cboBox == null)
                return;

            var visualStyle = e.GridCell.GetEffectiveStyle(StyleType.Default);
            var cellVisualStyle = visualStyle as CellVisualStyle;

            var cache = LoadComboCache(cellVisualStyle != null ? cellVisualStyle.Font : null, pWithEmptyRow);
            if (cache == null || cache.Items == null)
                return;

            // Id is already an int, so no unboxing can fail here, unlike the cell-value path.
            int selectedValue = rw.Id;
            cboBox.Items.Clear();
            cboBox.StretchBehavior = StretchBehavior.Both;

            int preselectedItemIndex = -1;
            int i = 0;
            foreach (beeUI.ComboItem li in cache.Items)
            {
                int liValue = int.MinValue;
                try
                {
                    liValue = (int)li.Value;
                }
                catch { liValue = int.MinValue; }

                // As in PopulateComboBox, the last item whose value equals the Id is preselected.
                if (liValue == selectedValue)
                    preselectedItemIndex = i;
                cboBox.Items.Add(li);
                i++;
            }

            if (preselectedItemIndex >= 0)
                cboBox.SelectedIndex = preselectedItemIndex;

            if (cellVisualStyle != null)
            {
                if (cellVisualStyle.Background != null)
                    cboBox.BackColor = cellVisualStyle.Background.Color1;
                cboBox.ForeColor = cellVisualStyle.TextColor;
            }

            cboBox.DropDownWidth = cache.Position;

            // This is reached only after the list is filled and styled, so the editor opens with a
            // complete item set.
            e.Cancel = false;
        }
    }
}
