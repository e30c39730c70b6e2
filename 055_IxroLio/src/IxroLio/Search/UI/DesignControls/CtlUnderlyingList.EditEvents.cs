/*
 * Handles edits to the underlying grid's Type and TradingClassFilter columns, and wires key and
 * button events to the control's add, remove, display and selection actions. When a Type edit
 * begins, the combo box is refilled with every TradingClassFilterType value and the cell's current
 * type is preselected. Starting an edit in the trading class cell first sets the row's Type cell
 * to UserDefined. On commit, the chosen type or custom class is stored in TradingClassFilters
 * under the row symbol's identifier, and clearing the custom class resets the row's Type cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using beeUI;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList : UserControl
    {
        private void HandleGridEditBegin(object sender, GridEditEventArgs e)
        {
            if (e?.GridCell?.Value == null) return;
            if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag gc)) return;
            // The column tag's columnID decides which branch runs, and any other column is left to
            // the grid's default editing.
            var col = (CtlUnderlyingList.ColumnId)gc.columnID;

            if (col == CtlUnderlyingList.ColumnId.Type)
            {
                var cb = e.EditControl as GridComboBoxExEditControl;
                if (cb == null) return;

                TradingClassFilterType currentType;
                // If the cell holds something other than a TradingClassFilterType, the cast throws
                // and the enum's default is used, so the combo box still opens.
                try { currentType = (TradingClassFilterType)e.GridCell.Value; }
                catch { currentType = default(TradingClassFilterType); }

                ComboItem cbiSelected = null;

                // Clearing first means repeated edits never stack duplicate items in the shared
                // edit control.
                cb.Items.Clear();
                foreach (var tcft in calneVo.Extensions.GetEnumValues<TradingClassFilterType>())
                {
                    var cbi = new ComboItem(tcft.EnumToString(), tcft);
                    cb.Items.Add(cbi);
                    if (tcft == currentType)
                        cbiSelected = cbi;
                }

                // No item matches the cell's value, so no selection is set.
                if (cbiSelected == null) return;

                var idx = cb.Items.IndexOf(cbiSelected);
                cb.SelectedIndex = idx;
            }
            else if (col == CtlUnderlyingList.ColumnId.TradingClassFilter)
            {
                // The edit stays cancelled if any early return below is taken, so the trading
                // class cell opens for editing only after its Type cell has been switched.
                e.Cancel = true;

                var typeColumn = designControls.grid.GetColumnByID(CtlUnderlyingList.ColumnId.Type, designControls.grid.PrimaryGrid) as GridColumn;
                if (typeColumn == null) return;

                var typeCell = e.GridCell.GridRow.Cells[typeColumn] as GridCell;
                if (typeCell == null) return;

                typeCell.Value = TradingClassFilterType.UserDefined;
                // Both invalidations are needed so the grid redraws the changed Type cell while
                // the other cell is being edited.
                typeCell.InvalidateRender();
                typeCell.InvalidateLayout();

                e.Cancel = false;
            }
        }

        /// <summary>
        /// Writes the committed Type or custom trading class into TradingClassFilters keyed by the
        /// row's symbol identifier. Rows without a SymbolSelection tag, or whose symbol is not in
        /// Underlyings, are ignored.
        /// </summary>
        private void HandleGridEditCommit(object sender, GridEditEventArgs e)
        {
            string symbol;
            CtlUnderlyingList.ColumnId col;
            TradingClassFilter tcf;

            // The dictionary is created lazily, so commit works even if nothing assigned it
            // before.
            if (TradingClassFilters == null)
                TradingClassFilters = new Dictionary<string, TradingClassFilter>();

            if (e?.GridCell?.Value == null) return;
            if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag gc)) return;

            var testSymbol = e.GridCell.GridRow.Tag as SymbolSelection;
            if (testSymbol == null) return;
            // Only rows whose symbol is currently in Underlyings get a filter entry.
            if (!Underlyings.Contains(testSymbol)) return;

            symbol = testSymbol.Identifier;
            col = (CtlUnderlyingList.ColumnId)gc.columnID;

            if (col == CtlUnderlyingList.ColumnId.Type)
            {
                var cb = e.EditControl as GridComboBoxExEditControl;
                if (cb == null) return;

                // An existing filter is reused so the field this column doesn't edit keeps its
                // value.
                if (!TradingClassFilters.TryGetValue(symbol, out tcf))
                    tcf = null;

                if (tcf == null)
                    tcf = new TradingClassFilter();

                // This is the enum's zero value, kept when no combo item is selected or its value
                // can't be cast.
                TradingClassFilterType type = new TradingClassFilterType();

                var cbi = cb.SelectedItem as ComboItem;
                if (cbi != null)
                {
                    try
                    {
                        type = (TradingClassFilterType)cbi.Value;
                    }
                    catch
                    {
                        type = new TradingClassFilterType();
                    }
                }

                //now update the cell value
                e.GridCell.Value = type;
                e.Cancel = false;
                tcf.FilterType = type;
                // Removing before Add avoids the duplicate-key exception Dictionary.Add would
                // throw for an existing symbol.
                TradingClassFilters.Remove(symbol);
                TradingClassFilters.Add(symbol, tcf);
            }
            else if (col == CtlUnderlyingList.ColumnId.TradingClassFilter)
            {
                if (!TradingClassFilters.TryGetValue(symbol, out tcf))
                    tcf = null;

                if (tcf == null)
                    tcf = new TradingClassFilter();

                e.Cancel = false;
                // A null editor value gives a null custom class, which the check below treats the
                // same as empty.
                tcf.CustomTradingClass = e.EditControl.EditorValue?.ToString();

                if (string.IsNullOrEmpty(tcf.CustomTradingClass))
                {
                    // With no custom class, the filter type goes back to the enum's zero value,
                    // and the Type cell is updated to match.
                    tcf.FilterType = 0;

                    var typeColumn = designControls.grid.GetColumnByID(CtlUnderlyingList.ColumnId.Type, designControls.grid.PrimaryGrid) as GridColumn;
                    if (typeColumn == null) return;

                    var typeCell = e.GridCell.GridRow.Cells[typeColumn] as GridCell;
                    if (typeCell == null) return;

                    typeCell.Value = tcf.FilterType;
                    typeCell.InvalidateRender();
                    typeCell.InvalidateLayout();
                }

                TradingClassFilters.Remove(symbol);
                TradingClassFilters.Add(symbol, tcf);
            }
        }

        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                // Marking the key handled stops the grid from acting on it, and the removal is
                // queued through DelayedActions rather than run inside the key event.
                e.Handled = true;
                DelayedActions.AddAction(10, RemoveSelectedUnderlying);
            }
        }

        private void OnAddClick(object sender, EventArgs e) => AddUnderlying();
        private void OnRemoveClick(object sender, EventArgs e) => RemoveSelectedUnderlying();
        /// <summary>
        /// Shared handler for cancelable events, such as a menu opening, that blocks them while the
        /// control is ReadOnly.
        /// </summary>
        private void OnCancelIfReadOnly(object sender, CancelEventArgs e) => e.Cancel = ReadOnly;
        private void OnDisplayClick(object sender, EventArgs e) => DisplayData();
        private void OnSelectAllClick(object sender, EventArgs e) => SelectAllUnderlying();
        private void OnDeselectAllClick(object sender, EventArgs e) => DeselectAllUnderlying();
    }
}
