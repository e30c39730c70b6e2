/*
 * Fills a grid's combo-box cell editor from a cached item list, and preselects the entry whose
 * integer value matches either a cell value or a purchase-order record. The list is chosen by the
 * cell's font and an alternate flag, and the cell's colours are copied onto the editor. Each
 * list's Position is used both as the editor's drop-down width and as the number GetColumnIndex
 * reports for a securities column. ApplyGridFont passes one font to GetItemSet for both flag
 * values and to four other load methods. Editing goes ahead only while the database connection is
 * open.
 */
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        /// <summary>
        /// Cached item lists; GetColumnIndex reads five of them by column and treats a null list as
        /// the default of 100.
        /// </summary>
        private static ComboCellEditor.ComboItemList baseItemSet;
        private static ComboCellEditor.ComboItemList altItemSet;
        private static ComboCellEditor.ComboItemList cachedItems;
        private static ComboCellEditor.ComboItemList cachedItems2;
        private static ComboCellEditor.ComboItemList cachedResult;
        private static ComboCellEditor.ComboItemList cachedInstance;

        public static void ApplyGridFont(Font font)
        {
            // The returned values are ignored here; the calls matter only for what they do with
            // the given font.
            GetItemSet(font, false);
            GetItemSet(font, true);
            LoadComboItems2(font);
            LoadComboItems(font);
            LoadDropDownData(font);
            BuildComboCache(font);
        }

        /// <summary>
        /// Maps a securities column to the Position of its cached list, falling back to 100 when
        /// the column has no case here or its list is null; for example MARKET with cachedInstance
        /// null returns 100.
        /// </summary>
        public static int GetColumnIndex(RecordLoader.SecuritiesColumns column)
        {
            int? width;
            switch (column)
            {
                case RecordLoader.SecuritiesColumns.CATEGORY:
                    width = baseItemSet?.Position;
                    break;
                case RecordLoader.SecuritiesColumns.MARKET:
                    width = cachedInstance?.Position;
                    break;
                case RecordLoader.SecuritiesColumns.SECTOR:
                    width = cachedItems?.Position;
                    break;
                case RecordLoader.SecuritiesColumns.CURRENCY:
                    width = cachedItems2?.Position;
                    break;
                case RecordLoader.SecuritiesColumns.TICK:
                    width = cachedResult?.Position;
                    break;
                default:
                    return 100;
            }
            return (!width.HasValue) ? 100 : width.Value;
        }

        public static void PopulateComboEditor(GridEditEventArgs e, GridCell valueCell, bool alternate)
        {
            // Cancel is set first so every early return below leaves the edit cancelled; only the
            // last line re-enables it once the editor is filled.
            e.Cancel = true;
            if (AppDatabase.Connection == null)
                return;
            if (AppDatabase.Connection.State != ConnectionState.Open)
                return;
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;
            if (e.GridPanel == null || e.EditControl == null || valueCell == null)
                return;

            GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
            if (editor == null)
                return;

            CellVisualStyle style = e.GridCell.GetEffectiveStyle(StyleType.Default);
            Font font = (style != null) ? style.Font : null;
            // The list depends on the cell's effective font, which is null when there is no style,
            // and on the alternate flag.
            ComboCellEditor.ComboItemList itemSet = GetItemSet(font, alternate) as ComboCellEditor.ComboItemList;
            if (itemSet == null || itemSet.Items == null)
                return;

            int selectedValue = -1;
            try
            {
                // The unboxing cast succeeds only for a boxed int; a null, long or string value
                // throws and the edit stays cancelled.
                selectedValue = (int)valueCell.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            editor.Items.Clear();
            editor.StretchBehavior = StretchBehavior.Both;
            int selectedIndex = -1;
            int index = 0;
            foreach (ComboItem item in itemSet.Items)
            {
                // Items whose value is not a boxed int get int.MinValue, so they are still listed
                // but normally never match.
                int itemValue = int.MinValue;
                try
                {
                    itemValue = (int)item.Value;
                }
                catch
                {
                    itemValue = int.MinValue;
                }
                // A later match overwrites an earlier one, so with duplicate values the last wins;
                // for item values 3, 5, 5 and selected 5 the index ends at 2.
                if (itemValue == selectedValue)
                    selectedIndex = index;
                editor.Items.Add(item);
                index++;
            }

            // When no item matches, SelectedIndex is not set by this method.
            if (selectedIndex >= 0)
                editor.SelectedIndex = selectedIndex;
            if (style != null)
            {
                if (style.Background != null)
                    editor.BackColor = style.Background.Color1;
                editor.ForeColor = style.TextColor;
            }
            // The list's Position doubles as the drop-down width, the same number GetColumnIndex
            // reports for its column.
            editor.DropDownWidth = itemSet.Position;
            e.Cancel = false;
        }

        /// <summary>
        /// Follows the same steps as PopulateComboEditor, but takes the value to preselect from the
        /// record's eo field, an int, so only the guard checks can cancel the edit.
        /// </summary>
        public static void ApplyCellStyle(GridEditEventArgs e, RecordLoader.PurchaseOrder record, bool alternate)
        {
            e.Cancel = true;
            if (AppDatabase.Connection == null)
                return;
            if (AppDatabase.Connection.State != ConnectionState.Open)
                return;
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;
            if (e.GridPanel == null || e.EditControl == null || record == null)
                return;

            GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
            if (editor == null)
                return;

            CellVisualStyle style = e.GridCell.GetEffectiveStyle(StyleType.Default);
            Font font = (style != null) ? style.Font : null;
            ComboCellEditor.ComboItemList itemSet = GetItemSet(font, alternate) as ComboCellEditor.ComboItemList;
            if (itemSet == null || itemSet.Items == null)
                return;

            int selectedValue = record.eo;
            editor.Items.Clear();
            editor.StretchBehavior = StretchBehavior.Both;
            int selectedIndex = -1;
            int index = 0;
            foreach (ComboItem item in itemSet.Items)
            {
                int itemValue = int.MinValue;
                try
                {
                    itemValue = (int)item.Value;
                }
                catch
                {
                    itemValue = int.MinValue;
                }
                // Items that failed the cast carry int.MinValue and so match only a record whose
                // eo holds that value.
                if (itemValue == selectedValue)
                    selectedIndex = index;
                editor.Items.Add(item);
                index++;
            }

            if (selectedIndex >= 0)
                editor.SelectedIndex = selectedIndex;
            if (style != null)
            {
                if (style.Background != null)
                    editor.BackColor = style.Background.Color1;
                editor.ForeColor = style.TextColor;
            }
            editor.DropDownWidth = itemSet.Position;
            e.Cancel = false;
        }
    }
}
