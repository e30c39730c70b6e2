/*
 * Drives a virtual-mode grid over cachedSymbols. When the grid asks for its row count, the columns
 * are sorted, the rows are invalidated and the count is reset. Each requested row is then filled
 * from the symbol at that index and reselected if it matches loginState.SelectedSymbolId. Vertical
 * scrolling rearms a shared timer whose callback posts column autosizing to the UI thread. Two
 * Enter presses in a row raise categoryChanged, and a row's tagged symbol is turned into a
 * SymbolSelection, marshalled to the UI thread when needed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Login
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        private void UpdateVirtualRowCount(object sender, GridEventArgs e)
        {
            ApplyColumnSorting();
            // Invalidating makes the grid request row contents again through FillVirtualRow. A
            // null cache yields zero rows.
            grid.PrimaryGrid.InvalidateRows();
            grid.PrimaryGrid.VirtualRowCount = cachedSymbols != null ? cachedSymbols.Count : 0;
        }

        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            // Out-of-range requests are ignored. For example, index 10 with 10 cached symbols
            // returns early and leaves the row unfilled.
            if (e == null || e.Index < 0 || cachedSymbols == null || e.Index >= cachedSymbols.Count)
                return;

            PreloadedSymbolData symbol = cachedSymbols[e.Index];
            if (symbol == null)
                return;

            // The row keeps its symbol in Tag so BuildSymbolSelection can read it back later.
            e.GridRow.Tag = symbol;

            foreach (GridCell cell in e.GridRow.Cells)
            {
                if (cell == null || cell.GridColumn == null)
                    continue;

                // Columns without a GenericColumnTag are skipped. A columnID that matches no case
                // below leaves the cell's value unchanged.
                beeUI.GenericColumnTag tag = cell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    continue;

                switch ((SecuritiesColumns)tag.columnID)
                {
                    case SecuritiesColumns.Symbol:
                        cell.Value = symbol.Symbol;
                        break;
                    case SecuritiesColumns.Name:
                        cell.Value = symbol.Name;
                        break;
                    case SecuritiesColumns.Isin:
                        cell.Value = symbol.Isin;
                        break;
                    case SecuritiesColumns.Expiry:
                        cell.Value = symbol.Expiry;
                        break;
                    case SecuritiesColumns.PointValue:
                        cell.Value = symbol.PointValue;
                        break;
                    case SecuritiesColumns.LotSize:
                        cell.Value = symbol.LotSize;
                        break;
                    case SecuritiesColumns.CategoryName:
                        cell.Value = symbol.CategoryName;
                        break;
                    case SecuritiesColumns.MarketName:
                        cell.Value = symbol.MarketName;
                        break;
                    case SecuritiesColumns.SectorName:
                        cell.Value = symbol.SectorName;
                        break;
                    case SecuritiesColumns.CurrencyName:
                        cell.Value = symbol.CurrencyName;
                        break;
                    case SecuritiesColumns.TickName:
                        cell.Value = symbol.TickName;
                        break;
                    case SecuritiesColumns.Owner:
                        cell.Value = symbol.Owner;
                        break;
                    case SecuritiesColumns.CategoryID:
                        cell.Value = symbol.CategoryID;
                        break;
                    case SecuritiesColumns.MarketID:
                        cell.Value = symbol.MarketID;
                        break;
                    case SecuritiesColumns.SectorID:
                        cell.Value = symbol.SectorID;
                        break;
                    case SecuritiesColumns.CurrencyID:
                        cell.Value = symbol.CurrencyID;
                        break;
                    case SecuritiesColumns.TickID:
                        cell.Value = symbol.TickID;
                        break;
                    case SecuritiesColumns.HasOptions:
                        cell.Value = symbol.HasOptions;
                        break;
                    case SecuritiesColumns.UseBidAsk:
                        cell.Value = symbol.UseBidAsk;
                        break;
                }

                // This check sits inside the cell loop, so it repeats for every cell of the row. A
                // negative SelectedSymbolId leaves IsSelected untouched, while any other value
                // deselects every non-matching row and scrolls the matching one into view.
                if (loginState.SelectedSymbolId >= 0)
                {
                    e.GridRow.IsSelected = symbol.ID == loginState.SelectedSymbolId;
                    if (e.GridRow.IsSelected)
                        e.GridRow.EnsureVisible(true);
                }
            }
        }

        private void HandleGridScroll(object sender, GridScrollEventArgs e)
        {
            if (e == null || e.ScrollEventArgs == null)
                return;

            // Each vertical scroll moves the due time to 500 ms from now with no period.
            // AutoSizeGridColumns therefore fires once, about 500 ms after the last scroll event.
            if (e.ScrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll && loginState.ColumnWidthTimer != null)
                loginState.ColumnWidthTimer.Change(500, Timeout.Infinite);
        }

        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            if (cachedSymbols == null)
                return;

            // Any other key clears the flag, so only two consecutive Enter presses count as a
            // confirmation.
            if (e.KeyCode != Keys.Enter)
            {
                loginState.EnterPressed = false;
                return;
            }

            // The flag stays true after firing, so every further Enter press in a row raises
            // categoryChanged again. The handler is copied to a local before the null check and
            // call.
            if (loginState.EnterPressed)
            {
                grid.PrimaryGrid.InvalidateRender();
                EventHandler handler = categoryChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
                return;
            }

            loginState.EnterPressed = true;
        }

        private void AutoSizeGridColumns(object state)
        {
            // Disabling the timer keeps the callback one-shot until the next vertical scroll
            // rearms it.
            if (loginState.ColumnWidthTimer != null)
                loginState.ColumnWidthTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font)));
        }

        private SymbolSelection BuildSymbolSelection(GridRow row)
        {
            // The state object carries this panel and the row so that LoadSelection can run on the
            // UI thread and leave its result in Selection.
            RowSelectionState state = new RowSelectionState();
            state.Parent = this;
            state.Row = row;

            try
            {
                if (IsDisposed || Disposing)
                    return null;

                // Invoke blocks until LoadSelection has run on the UI thread. Selection is cleared
                // first, and whatever it holds afterwards is returned.
                if (InvokeRequired)
                {
                    state.Selection = null;
                    Invoke(new MethodInvoker(state.LoadSelection));
                    return state.Selection;
                }

                PreloadedSymbolData symbol = state.Row.Tag as PreloadedSymbolData;
                if (symbol == null)
                    return null;

                // When no provider is set, parameters stays null and is passed on as null.
                BrokerOrderParameters parameters = OrderParametersProvider?.Invoke();
                return (SymbolSelection)Messages.CreateSymbolSelection(symbol, parameters);
            }
            catch (Exception ex)
            {
                // Any failure, including one raised through Invoke, is logged and turned into a
                // null result, so callers must handle null.
                zalneBex.Logger.DFIWBank.Error(ex);
                return null;
            }
        }
    }
}
