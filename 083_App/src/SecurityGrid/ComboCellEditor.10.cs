/*
 * Fills a SuperGrid combo-box edit control with items from a font-based cache, selects the entry
 * whose integer value matches the value being edited, and copies the cell's background and text
 * colours onto the control. Both methods first mark the edit as cancelled and return early
 * whenever a connection, cell, row, column, panel, edit control or cache is missing. The edit is
 * re-enabled only at the very end. The two methods differ only in where the current value comes
 * from: the first unboxes the cell's value, while the second reads the record's Category.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void PopulateComboEditor2(GridEditEventArgs e, GridCell cell)
        {
            // Cancelling up front means every early return below leaves the edit cancelled. Only
            // the last statement turns editing back on.
            EventArgsHelper.SetCancel<CancelEventArgs>(e, true, 140, '\u008E');
            // Editing proceeds only when the second connection exists and its state is Open.
            if (ConnectionHolder.Connection2 == null)
                return;
            if (LegendForm.GetConnectionState(ConnectionHolder.Connection2, 80, 79) != ConnectionState.Open)
                return;
            if (e == null)
                return;
            if (EventArgsHelper.GetEditCell(e, 'Ɍ', 586) == null)
                return;
            if (SymbolManager2.Resources.NewSecurities.Common.GetRow(EventArgsHelper.GetEditCell(e, '\u0095', 147), 640, 664) == null)
                return;
            if (ProgressForm.GetGridColumn(EventArgsHelper.GetEditCell(e, 'ɵ', 627), 1022, 958) == null)
                return;
            if (OptionChainForm.GetGridPanel(e, 624, 570) == null)
                return;
            if (GetEditControl(e, 'ώ', 1001) == null)
                return;
            if (cell == null)
                return;

            GridComboBoxExEditControl combo = GetEditControl(e, 'ʾ', 665) as GridComboBoxExEditControl;
            if (combo == null)
                return;

            VisualStyle style = FuturesSymbolForm.GetCellStyle(EventArgsHelper.GetEditCell(e, 'ʙ', 671), StyleType.Default, 657, 764);
            CellVisualStyle cellStyle = style as CellVisualStyle;

            Font font = null;
            if (cellStyle != null)
                font = SymbolManager2.DataManagerExt.GetFont<VisualStyle>(cellStyle, 965, 'Ϛ');

            // The cache is built from the cell's font, which stays null when the cell style is not
            // a CellVisualStyle. It must expose a non-null Items list, or the edit stays
            // cancelled.
            ComboItemCache cache = MeasureComboItems(font) as ComboItemCache;
            if (cache == null)
                return;
            if (cache.Items == null)
                return;

            int currentValue = -1;
            try
            {
                // The cast unboxes only a boxed int. A null, long or string value throws, so the
                // catch cancels the edit again and returns before the control is touched.
                currentValue = (int)SymbolListForm.GetCellValue(cell, 610, 522);
            }
            catch
            {
                EventArgsHelper.SetCancel<CancelEventArgs>(e, true, 732, '˞');
                return;
            }

            // The control's existing items are cleared first, so repeated edits do not pile up
            // duplicate entries.
            SymbolManager2.Resources.Forms.FormLegend.GetItems<ComboBoxEx>(combo, 606, 514).Clear();
            ComboEditorStretcher.SetStretch(combo, StretchBehavior.VerticalOnly, 720, '˩');

            int selectedIndex = -1;
            int index = 0;
            // When several items share the current value, the last one wins. For example, item
            // values 1, 2, 2 with a current value of 2 give a selectedIndex of 2.
            foreach (ComboItem item in cache.Items)
            {
                int value;
                try
                {
                    value = (int)(object)item.Value;
                }
                catch
                {
                    // An item value that is not a boxed int becomes int.MinValue. Such an item is
                    // still added, but it matches only when the current value is int.MinValue
                    // itself.
                    value = int.MinValue;
                }
                if (value == currentValue)
                    selectedIndex = index;
                combo.Items.Add(item);
                index++;
            }

            // If no item matched, the control's SelectedIndex is left as it was after the items
            // were cleared and re-added.
            if (selectedIndex >= 0)
                combo.SelectedIndex = selectedIndex;

            if (cellStyle != null)
            {
                // The background colour is copied only when the style has a Background. The text
                // colour is copied whenever the style is a CellVisualStyle.
                if (cellStyle.Background != null)
                    combo.BackColor = cellStyle.Background.Color1;
                combo.ForeColor = cellStyle.TextColor;
            }

            combo.DropDownWidth = cache.ItemIndex;
            // Reaching this point means every check passed, so the edit is allowed to go ahead.
            e.Cancel = false;
        }

        public static void PopulateComboEditorForColumn(GridEditEventArgs e, LegendLoader.PageRecord record)
        {
            // Same cancel-first pattern as the method above: any failed check below leaves the
            // edit cancelled.
            EventArgsHelper.SetCancel<CancelEventArgs>(e, true, 787, '̑');
            if (ConnectionHolder.Connection2 == null)
                return;
            if (LegendForm.GetConnectionState(ConnectionHolder.Connection2, 974, 977) != ConnectionState.Open)
                return;
            if (e == null)
                return;
            if (EventArgsHelper.GetEditCell(e, 'ϡ', 999) == null)
                return;
            if (SymbolManager2.Resources.NewSecurities.Common.GetRow(EventArgsHelper.GetEditCell(e, 'Ō', 330), 526, 534) == null)
                return;
            if (ProgressForm.GetGridColumn(EventArgsHelper.GetEditCell(e, 'ŗ', 337), 356, 292) == null)
                return;
            if (OptionChainForm.GetGridPanel(e, 250, 176) == null)
                return;
            if (GetEditControl(e, 'ȓ', 564) == null)
                return;
            // A null record stops population, since the selection depends on the record's
            // Category.
            if (record == null)
                return;

            GridComboBoxExEditControl combo = GetEditControl(e, 'ȥ', 514) as GridComboBoxExEditControl;
            if (combo == null)
                return;

            object style = FuturesSymbolForm.GetCellStyle(EventArgsHelper.GetEditCell(e, 'Ϡ', 998), StyleType.Default, 259, 366);
            CellVisualStyle cellStyle = style as CellVisualStyle;

            Font font = null;
            if (cellStyle != null)
                font = SymbolManager2.DataManagerExt.GetFont<VisualStyle>(cellStyle, 248, 'ç');

            ComboItemCache cache = MeasureComboItems(font) as ComboItemCache;
            if (cache == null)
                return;
            if (cache.Items == null)
                return;

            // The current value comes straight from the record as an int, so unlike the cell-based
            // method there is no cast that can fail here.
            int currentValue = record.Category;
            SymbolManager2.Resources.Forms.FormLegend.GetItems<ComboBoxEx>(combo, 937, 1013).Clear();
            ComboEditorStretcher.SetStretch(combo, StretchBehavior.VerticalOnly, 341, 'Ŭ');

            int selectedIndex = -1;
            int index = 0;
            // The matching loop is the same as above: the last item whose value equals Category is
            // selected.
            foreach (ComboItem item in cache.Items)
            {
                int value;
                try
                {
                    value = (int)(object)item.Value;
                }
                catch
                {
                    value = int.MinValue;
                }
                if (value == currentValue)
                    selectedIndex = index;
                combo.Items.Add(item);
                index++;
            }

            if (selectedIndex >= 0)
                combo.SelectedIndex = selectedIndex;

            if (cellStyle != null)
            {
                if (cellStyle.Background != null)
                    combo.BackColor = cellStyle.Background.Color1;
                combo.ForeColor = cellStyle.TextColor;
            }

            combo.DropDownWidth = cache.ItemIndex;
            e.Cancel = false;
        }
    }
}
