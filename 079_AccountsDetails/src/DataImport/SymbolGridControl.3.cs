/*
 * Displays the filteredSymbols list in a virtual-mode SuperGrid, filling each row's cells only
 * when the grid asks for that row. UpdateRowCount sorts the list and resets the row count, and
 * FillVirtualRow then copies each symbol's fields into cells by column ID and stores the symbol in
 * the row's Tag. Vertical scrolling re-arms refreshTimer, whose callback ResetLayout stops it and
 * auto-sizes the columns on the UI thread. The Enter key raises acceptHandler, and
 * ResolveSymbolSelection reads a row's Tag back to build a SymbolSelection on the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace DataImport {
    internal sealed partial class SymbolGridControl : UserControl {
        /// <summary>
        /// Sorting comes first so the rows rebuilt after the count change follow the new order;
        /// dropping the count to zero before the real value makes the assignment a change even when
        /// the size is the same, such as 40 rows re-sorted into 40 rows.
        /// </summary>
        private void UpdateRowCount(object sender, GridEventArgs e) {
            SortGridRows();

            GridPanel panel = gridHost.GridControl.PrimaryGrid;
            panel.VirtualRowCount = 0;
            panel.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : 0;
        }

        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e) {
            // Indexes outside the list, a null list or a null entry leave the row unfilled rather
            // than throwing.
            if (e == null || e.Index < 0 || filteredSymbols == null || e.Index >= filteredSymbols.Count) {
                return;
            }

            PreloadedSymbolData symbol = filteredSymbols[e.Index];
            if (symbol == null) {
                return;
            }

            // The Tag is what ResolveSymbolSelection later reads to recover the symbol behind a
            // row.
            e.GridRow.Tag = symbol;

            foreach (GridCell cell in e.GridRow.Cells) {
                if (cell == null || cell.GridColumn == null) {
                    continue;
                }

                // Columns are matched by the numeric columnID in their GenericColumnTag, so a
                // column with no such tag, or an ID not listed below, keeps whatever value it had.
                GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;
                if (tag == null) {
                    continue;
                }

                switch ((SecuritiesColumns) tag.columnID) {
                case SecuritiesColumns.SYMBOL:
                    cell.Value = symbol.Symbol;
                    break;
                case SecuritiesColumns.NAME:
                    cell.Value = symbol.Name;
                    break;
                case SecuritiesColumns.ISIN:
                    cell.Value = symbol.Isin;
                    break;
                case SecuritiesColumns.EXPIRY:
                    cell.Value = symbol.Expiry;
                    break;
                case SecuritiesColumns.POINT_VALUE:
                    cell.Value = symbol.PointValue;
                    break;
                case SecuritiesColumns.LOT_SIZE:
                    cell.Value = symbol.LotSize;
                    break;
                case SecuritiesColumns.CATEGORY:
                    cell.Value = symbol.CategoryName;
                    break;
                case SecuritiesColumns.MARKET:
                    cell.Value = symbol.MarketName;
                    break;
                case SecuritiesColumns.SECTOR:
                    cell.Value = symbol.SectorName;
                    break;
                case SecuritiesColumns.CURRENCY:
                    cell.Value = symbol.CurrencyName;
                    break;
                case SecuritiesColumns.TICK:
                    cell.Value = symbol.TickName;
                    break;
                case SecuritiesColumns.OWNER:
                    cell.Value = symbol.Owner;
                    break;
                case SecuritiesColumns.CATEGORY_ID:
                    cell.Value = symbol.CategoryID;
                    break;
                case SecuritiesColumns.MARKET_ID:
                    cell.Value = symbol.MarketID;
                    break;
                case SecuritiesColumns.SECTOR_ID:
                    cell.Value = symbol.SectorID;
                    break;
                case SecuritiesColumns.CURRENCY_ID:
                    cell.Value = symbol.CurrencyID;
                    break;
                case SecuritiesColumns.TICK_ID:
                    cell.Value = symbol.TickID;
                    break;
                case SecuritiesColumns.HAS_OPTIONS:
                    cell.Value = symbol.HasOptions;
                    break;
                case SecuritiesColumns.USE_BIDASK:
                    cell.Value = symbol.UseBidAsk;
                    break;
                }

                // A negative retryCount leaves selection alone; otherwise it is treated as a
                // symbol ID, so with 17 the row whose symbol.ID is 17 is selected and scrolled
                // into view and every other filled row is deselected.
                if (retryCount < 0) {
                    continue;
                }

                e.GridRow.IsSelected = symbol.ID == retryCount;
                if (e.GridRow.IsSelected) {
                    e.GridRow.EnsureVisible(true);
                }
            }
        }

        private void OnGridScroll(object sender, GridScrollEventArgs e) {
            if (e == null || e.ScrollEventArgs == null) {
                return;
            }

            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll) {
                return;
            }

            if (refreshTimer != null) {
                // Each vertical scroll restarts the one-shot 500 ms countdown, so a burst of
                // scroll events ends in a single ResetLayout 500 ms after the last one.
                refreshTimer.Change(500, -1);
            }
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e) {
            if (filteredSymbols == null || e.KeyCode != Keys.Enter) {
                return;
            }

            // When gridHost is active, that Enter only clears the flag; a later Enter goes on to
            // the grid call and raises acceptHandler.
            if (gridHost.IsActive) {
                gridHost.IsActive = false;
                return;
            }

            AccountTabsControl.SelectAllAndBeginUpdate(gridHost.GridControl.PrimaryGrid, 704, 'ʄ');

            // Copying the delegate to a local means the null check and the call use the same
            // handler even if the field changes in between.
            EventHandler handler = acceptHandler;
            if (handler == null) {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stopping the timer keeps it from firing again until the next vertical scroll re-arms it;
        /// BeginInvoke needs a live window handle, hence the disposed and handle checks before
        /// posting.
        /// </summary>
        private void ResetLayout(object state) {
            if (refreshTimer != null) {
                refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated) {
                return;
            }

            BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(gridHost.GridControl.PrimaryGrid, this.Font)));
        }

        /// <summary>
        /// Returns null when the control is disposed, the row's Tag holds no symbol, or any step
        /// throws (the exception is logged); from another thread it calls itself through a blocking
        /// Invoke and hands back the result captured there.
        /// </summary>
        private SymbolSelection ResolveSymbolSelection(GridRow row) {
            try {
                if (IsDisposed) {
                    return null;
                }

                if (InvokeRequired) {
                    SymbolSelection result = null;
                    Invoke(new MethodInvoker(() => result = ResolveSymbolSelection(row)));
                    return result;
                }

                PreloadedSymbolData symbol = row.Tag as PreloadedSymbolData;
                if (symbol == null) {
                    return null;
                }

                // With no OrderParametersProvider set, null parameters are passed on to
                // BuildSelection.
                BrokerOrderParameters parameters = OrderParametersProvider?.Invoke();
                return SymbolCache.BuildSelection(symbol, parameters);
            } catch (Exception ex) {
                Logger.DFZenvirel.Error(ex);
                return null;
            }
        }
    }
}
