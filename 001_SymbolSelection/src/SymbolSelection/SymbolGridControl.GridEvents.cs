/*
 * Binds a virtual SuperGrid to the filtered symbol list and handles its events. When the grid is
 * created, it sets the row count from filteredSymbols, and each visible row is then filled on
 * demand from a PreloadedSymbolData item, which is stored in the row's Tag. GetSymbolSelection
 * later reads that Tag back, on the UI thread. Vertical scrolling restarts a shared resize timer,
 * and AutoSizeGridColumns stops it and posts a column resize to the UI thread. Pressing Enter
 * twice in a row raises SelectionConfirmed.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Windows.Forms;

namespace SymbolSelection
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private void HandleGridCreated(object sender, GridEventArgs e)
        {
            // Sorting is applied before the row count is set. A null list gives zero rows.
            this.ApplyColumnSorting();
            // Setting the count to zero first means the next assignment changes the value even
            // when the filtered count equals the old one.
            this.chartHost.SymbolGrid.PrimaryGrid.VirtualRowCount = 0;
            this.chartHost.SymbolGrid.PrimaryGrid.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : (0);
        }

        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            // Indices outside the list are ignored, so a row count that outlasts a shrunken list
            // leaves those rows blank.
            if (e == null || e.Index < 0 || filteredSymbols == null || e.Index >= filteredSymbols.Count)
                return;

            object item = filteredSymbols[e.Index];
            // Items of any other type leave the row unfilled and untagged.
            if (!(item is PreloadedSymbolData symbolData))
                return;

            // GetSymbolSelection reads this Tag back, so an unfilled row resolves to no selection.
            e.GridRow.Tag = symbolData;

            foreach (var element in e.GridRow.Cells)
            {
                if (element is not GridCell cell)
                    continue;
                if (cell.GridColumn == null)
                    continue;
                // Only columns tagged with a GenericColumnTag are mapped. The tag's columnID picks
                // the symbol field.
                if (cell.GridColumn.Tag is not GenericColumnTag tag)
                    continue;

                var columnId = (SecuritiesColumns)tag.columnID;
                switch (columnId)
                {
                    case SecuritiesColumns.CATEGORY_ID:
                        cell.Value = symbolData.CategoryID;
                        break;
                    case SecuritiesColumns.CATEGORY:
                        cell.Value = symbolData.CategoryName;
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        cell.Value = symbolData.CurrencyID;
                        break;
                    case SecuritiesColumns.CURRENCY:
                        cell.Value = symbolData.CurrencyName;
                        break;
                    case SecuritiesColumns.EXPIRY:
                        cell.Value = symbolData.Expiry;
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        cell.Value = (symbolData.HasOptions);
                        break;
                    case SecuritiesColumns.ISIN:
                        cell.Value = symbolData.Isin;
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        cell.Value = symbolData.LotSize;
                        break;
                    case SecuritiesColumns.MARKET:
                        cell.Value = symbolData.MarketName;
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        cell.Value = symbolData.MarketID;
                        break;
                    case SecuritiesColumns.NAME:
                        cell.Value = symbolData.Name;
                        break;
                    case SecuritiesColumns.OWNER:
                        cell.Value = symbolData.Owner;
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        cell.Value = symbolData.PointValue;
                        break;
                    case SecuritiesColumns.SECTOR:
                        cell.Value = symbolData.SectorName;
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        cell.Value = symbolData.SectorID;
                        break;
                    case SecuritiesColumns.SYMBOL:
                        cell.Value = symbolData.Symbol;
                        break;
                    case SecuritiesColumns.TICK:
                        cell.Value = symbolData.TickName;
                        break;
                    case SecuritiesColumns.TICK_ID:
                        cell.Value = symbolData.TickID;
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        cell.Value = symbolData.UseBidAsk;
                        break;
                    case SecuritiesColumns.TOTAL_RETURN:
                        cell.Value = symbolData.TotalReturn;
                        break;
                    // Column IDs with no case here keep whatever value the cell already holds.
                    default:
                        break;
                }

                // A negative parsedId means there is no symbol to preselect, and row selection is
                // left as is.
                if (parsedId < 0)
                    continue;

                // Each row is selected only if its ID equals parsedId. For example, with parsedId
                // 42, the row whose ID is 42 is selected and scrolled into view, and every other
                // row filled here is deselected.
                e.GridRow.IsSelected = symbolData.ID == parsedId;
                if (e.GridRow.IsSelected)
                    e.GridRow.EnsureVisible(true);
            }
        }

        private void HandleGridScroll(object sender, GridScrollEventArgs e)
        {
            if (e == null)
                return;
            if (e.ScrollEventArgs == null)
                return;
            // Only vertical scrolling restarts the timer.
            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;
            // A due time of 500 ms with an infinite period fires once. Each scroll pushes it back,
            // so scrolls at 0, 200 and 400 ms make it fire at 900 ms.
            if (this.chartHost.ResizeTimer != null)
                this.chartHost.ResizeTimer.Change(500, System.Threading.Timeout.Infinite);
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (filteredSymbols == null)
                return;
            // Enter confirms only when the previous key was also Enter. The first press just sets
            // isInitialized, and any other key clears it. After a confirmation the flag stays set,
            // so each further Enter confirms again.
            if (e.KeyCode == Keys.Enter)
            {
                if (this.isInitialized)
                {
                    AssemblyResolver.SelectAllItems(this.chartHost.SymbolGrid.PrimaryGrid, 0, 75);
                    // The delegate is copied to a local before the null check, so the value that
                    // was checked is the one invoked.
                    var handler = this.chartHost.SelectionConfirmed;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
                else
                {
                    this.isInitialized = true;
                }
            }
            else
            {
                this.isInitialized = false;
            }
        }

        private void AutoSizeGridColumns(object state)
        {
            if (this.chartHost.ResizeTimer != null)
            {
                // Stops the timer so the resize runs once per scroll pause; the callback runs on
                // a timer thread, so the resize is posted to the UI thread.
                this.chartHost.ResizeTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
            // BeginInvoke needs a live window handle, so a disposed control or one without a
            // handle skips the resize.
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(this.chartHost.SymbolGrid.PrimaryGrid, this.Font)));
        }

        private DataFeed.SymbolSelection GetSymbolSelection(GridRow row)
        {
            var handler = new RowSelectionHandler();
            handler.Panel = this;
            handler.Row = row;
            object result;
            try
            {
                if (this.IsDisposed)
                {
                    result = null;
                }
                else
                {
                    // Invoke blocks until ResolveSelection has run on the UI thread, so
                    // handler.Selection can be read right after it. Clearing it first keeps a
                    // stale value from being returned.
                    if (this.InvokeRequired)
                    {
                        handler.Selection = null;
                        this.Invoke(new MethodInvoker(handler.ResolveSelection));
                        result = handler.Selection;
                    }
                    else
                    {
                        // On the UI thread, the row Tag set by FillVirtualRow is converted
                        // directly. Rows without PreloadedSymbolData give null.
                        if ((handler.Row.Tag is PreloadedSymbolData symbolData))
                            result = SymbolCache.ToSymbolSelection(symbolData);
                        else
                            result = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one raised inside the marshalled call, is logged and
                // turned into a null selection.
                Logger.DFBarChart.Error(e);
                result = null;
            }
            // The as cast yields null when the result is not a DataFeed.SymbolSelection.
            return result as DataFeed.SymbolSelection;
        }
    }
}
