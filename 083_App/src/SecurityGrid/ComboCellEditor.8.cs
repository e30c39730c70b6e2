/*
 * Fills a SuperGrid combo-box editor with cached items, preselects the item whose integer value
 * matches a target, and copies the cell's colours onto the editor. PopulateComboBoxFromCell takes
 * the target from the cell's Value, and PopulateComboBoxFromContext takes it from record.Sort.
 * Both methods depend on ConnectionHolder.Connection2 being open. Both get their items from
 * GetCachedItems, keyed by the cell's default font. The edit stays cancelled unless every step
 * succeeds.
 */
namespace SecurityGrid
{
    using System.Data;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using beeUI;

    internal static partial class ComboCellEditor
    {
        public static void PopulateComboBoxFromCell(GridEditEventArgs e, GridCell cell)
        {
            GridComboBoxExEditControl editControl;
            VisualStyle visualStyle;
            ComboItemCache cbi;
            int cellValue;
            int commissioneTipo;
            int i;
            int value;

            // The edit is refused by default, so any early return below leaves it cancelled. Only
            // the final line allows editing.
            e.Cancel = true;

            // Editing is refused unless ConnectionHolder.Connection2 exists and its state is Open.
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null
                || e.GridPanel == null || e.EditControl == null || cell == null)
            {
                return;
            }

            editControl = e.EditControl as GridComboBoxExEditControl;
            if (editControl == null)
            {
                return;
            }

            visualStyle = e.GridCell.CellStyles[StyleType.Default];

            // The item list is looked up by the default style's font. A style that is not a
            // CellVisualStyle passes null.
            cbi = GetCachedItems(visualStyle is CellVisualStyle cellStyle ? cellStyle.Font : null);

            if (cbi == null || cbi.Items == null)
            {
                return;
            }

            cellValue = -1;
            try
            {
                // This is an unboxing cast, so a null value or a boxed non-int throws and the edit
                // stays cancelled. For example, a boxed long 5 fails here even though its number
                // fits.
                cellValue = (int)cell.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            // The editor's previous items are cleared before the cached list is copied in, so
            // repeated edits never accumulate entries.
            editControl.Items.Clear();
            editControl.StretchBehavior = StretchBehavior.Both;

            commissioneTipo = -1;
            i = 0;

            foreach (ComboItem item in cbi.Items)
            {
                value = int.MinValue;

                try
                {
                    // An item whose Value is not a boxed int gets int.MinValue, so it can match
                    // only a target that is itself int.MinValue.
                    value = (int)(object)item.Value;
                }
                catch
                {
                    value = int.MinValue;
                }

                // If several items carry the same value, the last one wins, because the index is
                // overwritten on each match. For example, with values 1, 3, 3 and a target of 3,
                // index 2 is selected.
                if (value == cellValue)
                {
                    commissioneTipo = i;
                }

                editControl.Items.Add(item);
                i++;
            }

            // When no item matches, SelectedIndex is not set here.
            if (commissioneTipo >= 0)
            {
                editControl.SelectedIndex = commissioneTipo;
            }

            // The editor's background and text colours are copied from the cell's default style so
            // it blends with the cell. Background is checked because it may be null.
            if (visualStyle is CellVisualStyle cellVisualStyle)
            {
                if (cellVisualStyle.Background != null)
                {
                    editControl.BackColor = cellVisualStyle.Background.Color1;
                }
                editControl.ForeColor = cellVisualStyle.TextColor;
            }

            // The drop-down width is taken from cbi.ItemIndex.
            editControl.DropDownWidth = cbi.ItemIndex;
            e.Cancel = false;
        }


        public static void PopulateComboBoxFromContext(GridEditEventArgs e, LegendLoader.PageRecord record)
        {
            GridComboBoxExEditControl editControl;
            VisualStyle visualStyle;
            ComboItemCache cbi;
            int commissioneTipo;
            int j;
            int value;

            e.Cancel = true;

            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null
                || e.GridPanel == null || e.EditControl == null || record == null)
            {
                return;
            }

            editControl = e.EditControl as GridComboBoxExEditControl;
            if (editControl == null)
            {
                return;
            }

            visualStyle = e.GridCell.CellStyles[StyleType.Default];

            cbi = GetCachedItems(visualStyle is CellVisualStyle cellStyle ? cellStyle.Font : null);

            if (cbi == null || cbi.Items == null)
            {
                return;
            }

            // The target comes from record.Sort rather than the cell's value. Because no cast is
            // needed, this method has no conversion step that can cancel the edit.
            int realCommissioneTipo = record.Sort;
            editControl.Items.Clear();
            editControl.StretchBehavior = StretchBehavior.Both;

            commissioneTipo = -1;
            j = 0;

            foreach (ComboItem item in cbi.Items)
            {
                value = int.MinValue;

                try
                {
                    value = (int)(object)item.Value;
                }
                catch
                {
                    value = int.MinValue;
                }

                // This uses the same match rule as the cell-based method: the last matching item's
                // position is kept.
                if (value == realCommissioneTipo)
                {
                    commissioneTipo = j;
                }

                editControl.Items.Add(item);
                j++;
            }

            if (commissioneTipo >= 0)
            {
                editControl.SelectedIndex = commissioneTipo;
            }

            if (visualStyle is CellVisualStyle cellVisualStyle)
            {
                if (cellVisualStyle.Background != null)
                {
                    editControl.BackColor = cellVisualStyle.Background.Color1;
                }
                editControl.ForeColor = cellVisualStyle.TextColor;
            }

            editControl.DropDownWidth = cbi.ItemIndex;
            e.Cancel = false;
        }

    }
}
