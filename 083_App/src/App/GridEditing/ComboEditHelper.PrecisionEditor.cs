/*
 * Fills a SuperGrid combo box edit control before a cell edit begins: one variant takes the
 * current value from the grid cell, the other from a security record's Precision. Each marks the
 * edit event cancelled first and clears that flag only as its last step, so any failed check,
 * missing item list or unreadable cell value leaves the edit refused. Both get the item list from
 * LoadItems using the cell's default font, copy every item into the editor, preselect the item
 * whose integer value equals the current value, copy the cell's colours and set the drop-down
 * width from the cache's Position.
 */
namespace App.GridEditing {
    internal static partial class ComboEditHelper {
        public static void PopulateComboEditor(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs m, DevComponents.DotNetBar.SuperGrid.GridCell _Cell) {
            // Cancelled up front so every early return below refuses the edit without setting the
            // flag again.
            m.Cancel = true;

            // The edit is refused unless the primary connection exists and is open.
            if (AppSettings.ConnectionPrimary == null) { return; }
            if (AppSettings.ConnectionPrimary.State != System.Data.ConnectionState.Open) { return; }

            if (m == null) { return; }
            if (m.GridCell == null) { return; }
            if (m.GridCell.GridRow == null) { return; }
            if (m.GridCell.GridColumn == null) { return; }
            if (m.GridPanel == null) { return; }
            if (m.EditControl == null) { return; }
            if (_Cell == null) { return; }

            var editor = (m.EditControl as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            if (!(editor is DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl)) { return; }

            // The default style supplies the font passed to LoadItems and, further down, the
            // editor's colours; a style that isn't a CellVisualStyle leaves the font null and the
            // colours unchanged.
            var standardCellStyle = m.GridCell.GetVisualStyle(DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default);

            System.Drawing.Font cellFont = null;
            if (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle != null) {
                cellFont = (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Font;
            }

            var comboCache = LoadItems(cellFont);
            if (comboCache == null) { return; }

            var comboboxDataSource = comboCache.Items;
            if (comboboxDataSource == null) { return; }

            var originalValue = -1;

            try {
                // Unboxing cast: a null cell value or one that is not a boxed int throws here, and
                // the edit is refused.
                originalValue = (int)_Cell.Value;
            }
            catch {
                m.Cancel = true;
                return;
            }

            // Clearing first stops items from an earlier edit of the same control from piling up.
            editor.Items.Clear();
            editor.StretchBehavior = DevComponents.DotNetBar.SuperGrid.StretchBehavior.Both;

            // move to original
            var selectedIndex = -1;
            var index = 0;

            foreach (var objItem in comboCache.Items) {
                // Items whose Value is not a boxed int get int.MinValue, so they are still listed
                // but do not match an ordinary current value.
                var objValue = int.MinValue;
                try {
                    objValue = (int)objItem.Value;
                }
                catch {
                    objValue = int.MinValue;
                }

                // With duplicate values the last match wins, e.g. item values 2, 4, 2 and a
                // current value of 2 give selectedIndex 2.
                if (objValue == originalValue) { selectedIndex = index; }

                editor.Items.Add(objItem);
                index++;
            }

            // When nothing matches, SelectedIndex is not set.
            if (selectedIndex >= 0) { editor.SelectedIndex = selectedIndex; }

            if (standardCellStyle is DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle) {
                if ((standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background != null) {
                    editor.BackColor = (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background.Color1;
                }

                editor.ForeColor = (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).TextColor;
            }

            // Position from the cache is used as the drop-down width in pixels.
            editor.DropDownWidth = comboCache.Position;

            // Reached only when all checks passed and the editor is filled, so only now is the
            // edit allowed.
            m.Cancel = false;
        }

        /// <summary>
        /// Same flow as PopulateComboEditor, but the value to preselect comes from the record's
        /// Precision instead of the cell, so there is no cast that can refuse the edit.
        /// </summary>
        public static void PopulateComboEditorForRow(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs m, RecordCopier.SecurityRecord _Record) {
            m.Cancel = true;

            if (AppSettings.ConnectionPrimary == null) { return; }
            if (AppSettings.ConnectionPrimary.State != System.Data.ConnectionState.Open) { return; }

            if (m == null) { return; }
            if (m.GridCell == null) { return; }
            if (m.GridCell.GridRow == null) { return; }
            if (m.GridCell.GridColumn == null) { return; }
            if (m.GridPanel == null) { return; }
            if (m.EditControl == null) { return; }
            if (_Record == null) { return; }

            var editor = m.EditControl as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
            if (editor as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl == null) { return; }

            var standardCellStyle = m.GridCell.GetVisualStyle(DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default);

            System.Drawing.Font cellFont = null;
            if (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle != null) {
                cellFont = (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Font;
            }

            var comboCache = LoadItems(cellFont);
            if (comboCache == null) { return; }

            var comboboxDataSource = comboCache.Items;
            if (comboboxDataSource == null) { return; }

            // Compared against each item's int value below; a record whose Precision matches no
            // item leaves the selection unset.
            var originalValue = _Record.Precision;

            editor.Items.Clear();
            editor.StretchBehavior = DevComponents.DotNetBar.SuperGrid.StretchBehavior.Both;

            // move to original
            var selectedIndex = -1;
            var index = 0;
            foreach (var item in comboCache.Items) {
                var objValue = int.MinValue;
                try {
                    objValue = (int)item.Value;
                }
                catch {
                    objValue = int.MinValue;
                }

                if (objValue == originalValue) { selectedIndex = index; }

                editor.Items.Add(item);
                index++;
            }

            if (selectedIndex >= 0) { editor.SelectedIndex = selectedIndex; }

            if (standardCellStyle is DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle) {
                if ((standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background != null) {
                    editor.BackColor = (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background.Color1;
                }

                editor.ForeColor = (standardCellStyle as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).TextColor;
            }

            editor.DropDownWidth = comboCache.Position;

            m.Cancel = false;
        }
    }
}
