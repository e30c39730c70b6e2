/*
 * Drives a virtual-mode grid of securities from the sorted, filtered symbol list kept on the
 * panel. Rebuilding that list resets the grid's virtual row count, and the grid then asks for each
 * row through FillVirtualRow. FillVirtualRow copies the record's fields into cells by column tag
 * and re-marks the row whose ID matches selectedSymbolId. Vertical scrolling pushes RefreshTimer
 * half a second ahead, and AutoSizeColumnsAfterLoad stops that timer and posts a column resize to
 * the UI thread. Key presses track a two-step Enter confirmation, and GetSelectedSymbol turns a
 * row's stored record into a selection on the UI thread.
 */
using renlaVel;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        #region RefreshVirtualRowCount

        private void RefreshVirtualRowCount(object sender, GridEventArgs e)
        {
            // The list is rebuilt before counting so that the row count and the indexes later
            // passed to FillVirtualRow refer to the same list.
            BuildSortedSymbolList();
            // Dropping to zero first means the new count is always a change, so rows already shown
            // are requested again even when the filtered count stays the same.
            gridHost.DataGrid.PrimaryGrid.VirtualRowCount = 0;
            gridHost.DataGrid.PrimaryGrid.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : 0;
        }

        #endregion
        #region FillVirtualRow

        /// <summary>
        /// An index past the end of filteredSymbols, or a null entry at that index, leaves the row
        /// untouched.
        /// </summary>
        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null || e.Index < 0)
            {
                return;
            }
            /// virtual rows data loading
            if (filteredSymbols != null && e.Index < filteredSymbols.Count)
            {
                PreloadedSymbolData psd = filteredSymbols[e.Index];
                if (psd == null)
                {
                    return;
                }
                // The record is kept on the row so GetSelectedSymbol can read it back from the row
                // without looking up the index again.
                e.GridRow.Tag = psd;
                foreach (GridCell cell in e.GridRow.Cells)
                {
                    if (cell == null || cell.GridColumn == null)
                    {
                        continue;
                    }
                    // Columns without a GenericColumnTag are skipped, and the tag's columnID is
                    // cast to SecuritiesColumns to pick which field fills the cell.
                    GenericColumnTag cellTag = cell.GridColumn.Tag as GenericColumnTag;
                    if (cellTag == null)
                    {
                        continue;
                    }

                    var eID = (SecuritiesColumns)cellTag.columnID;
                    switch (eID)
                    {
                        // This column gets no value here, the same as any ID outside the listed
                        // cases.
                        case SecuritiesColumns.BrokerOrderParameter:
                            break;
                        case SecuritiesColumns.Category:
                            cell.Value = psd.CategoryName;
                            break;
                        case SecuritiesColumns.CategoryID:
                            cell.Value = psd.CategoryID;
                            break;
                        case SecuritiesColumns.Currency:
                            cell.Value = psd.CurrencyName;
                            break;

                        case SecuritiesColumns.CurrencyID:
                            cell.Value = psd.CurrencyID;
                            break;
                        case SecuritiesColumns.Expiry:
                            cell.Value = psd.Expiry;
                            break;
                        case SecuritiesColumns.HasOptions:
                            cell.Value = psd.HasOptions;
                            break;
                        case SecuritiesColumns.ISIN:
                            cell.Value = psd.Isin;
                            break;
                        case SecuritiesColumns.LotSize:
                            cell.Value = psd.LotSize;
                            break;
                        case SecuritiesColumns.Market:
                            cell.Value = psd.MarketName;
                            break;
                        case SecuritiesColumns.MarketID:
                            cell.Value = psd.MarketID;
                            break;
                        case SecuritiesColumns.Name:
                            cell.Value = psd.Name;
                            break;
                        case SecuritiesColumns.Owner:
                            cell.Value = psd.Owner;
                            break;
                        case SecuritiesColumns.PointValue:
                            cell.Value = psd.PointValue;
                            break;
                        case SecuritiesColumns.Sector:
                            cell.Value = psd.SectorName;
                            break;
                        case SecuritiesColumns.SectorID:
                            cell.Value = psd.SectorID;
                            break;
                        case SecuritiesColumns.Symbol:
                            cell.Value = psd.Symbol;
                            break;
                        case SecuritiesColumns.Tick:
                            cell.Value = psd.TickName;
                            break;
                        case SecuritiesColumns.TickID:
                            cell.Value = psd.TickID;
                            break;
                        case SecuritiesColumns.UseBidAsk:
                            cell.Value = psd.UseBidAsk;
                            break;
                        default:
                            break;
                    }

                    // A negative selectedSymbolId means there is nothing to select, so the row's
                    // selection state is left as the grid holds it.
                    if (selectedSymbolId < 0)
                    {
                        continue;
                    }
                    // This runs for every tagged cell and gives the same result each time for the
                    // row: a matching row is selected and scrolled into view, and any other row is
                    // deselected.
                    e.GridRow.IsSelected = psd.ID == selectedSymbolId;
                    if (e.GridRow.IsSelected)
                    {
                        e.GridRow.EnsureVisible(true);
                    }
                }
            }
        }

        #endregion
        #region OnGridScrolled

        private void OnGridScrolled(object sender, GridScrollEventArgs e)
        {
            if (e != null && e.ScrollEventArgs != null && e.ScrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                if (gridHost.RefreshTimer != null)
                {
                    // Each vertical scroll reschedules a single firing 500 ms ahead with no
                    // repeat, so a run of scroll events leads to one firing after the last one.
                    gridHost.RefreshTimer.Change(500, Timeout.Infinite);
                }
            }
        }

        #endregion
        #region OnKeyDown

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (filteredSymbols == null)
            {
                return;
            }

            // Enter works in two presses: the first only sets isDirty, and the second commits the
            // current cell edit and raises confirmedHandler. Any other key clears isDirty, so the
            // sequence Enter, A, Enter does not confirm.
            if (e.KeyCode == Keys.Enter)
            {
                if (isDirty)
                {
                    gridHost.DataGrid.PrimaryGrid.CurrentCellEndEdit();
                    // Copying the delegate to a local before the null check keeps the call on the
                    // same instance that was checked.
                    EventHandler eventHandler = confirmedHandler;
                    if (eventHandler != null)
                    {
                        eventHandler(this, EventArgs.Empty);
                    }
                }
                else
                {
                    // isDirty is not cleared after a confirmation, so a third Enter in a row
                    // confirms again.
                    isDirty = true;
                }
            }
            else
            {
                isDirty = false;
            }
        }

        #endregion
        #region AutoSizeColumnsAfterLoad

        /// <summary>
        /// Takes a single state object, the shape of a timer callback. Stopping RefreshTimer first
        /// keeps it from firing again until a scroll reschedules it.
        /// </summary>
        private void AutoSizeColumnsAfterLoad(object state)
        {
            if (gridHost.RefreshTimer != null)
            {
                gridHost.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            // BeginInvoke returns without waiting, so the timer thread is not held while the
            // columns are measured.
            BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(gridHost.DataGrid.PrimaryGrid, this.Font)));
        }

        #endregion
        #region GetSelectedSymbol

        /// <summary>
        /// Returns null when the row holds no record, when the control is disposed before its
        /// handle exists, or when anything throws, in which case the exception is logged first.
        /// </summary>
        private SymbolSelection GetSelectedSymbol(GridRow gridRow, BrokerOrderParameters bop)
        {
            try
            {
                if (IsHandleCreated)
                {
                    // From another thread, the method calls itself through Invoke and blocks until
                    // the UI thread has built the selection, then returns that result.
                    if (InvokeRequired)
                    {
                        SymbolSelection selection = null;
                        Invoke(new MethodInvoker(() => selection = GetSelectedSymbol(gridRow, bop)));
                        return selection;
                    }
                }
                else if (IsDisposed)
                {
                    return null;
                }

                PreloadedSymbolData psd = gridRow.Tag as PreloadedSymbolData;
                if (psd == null)
                {
                    return null;
                }
                // Building the selection from the record and the broker order parameters is left
                // to SymbolCacheStore.
                return SymbolCacheStore.BuildSymbolSelection(psd, bop);
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
