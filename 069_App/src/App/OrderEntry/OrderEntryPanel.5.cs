/*
 * Shows a virtual-mode symbol grid, fills its rows from filteredSymbols, and turns a grid row into
 * a SymbolSelection. UpdateVirtualRowCount sorts the data and resets the row count, and the grid
 * then asks FillVirtualRow for each visible index, which stores the item in the row Tag. Vertical
 * scrolling restarts refreshTimer, and ResizeGridColumns stops that timer and posts column
 * auto-sizing to the UI thread. The Enter key uses controls.IsDirty to choose between opening
 * quick edit and raising changeHandler. BuildSymbolSelection reads the Tag that FillVirtualRow
 * stored, so rows must be filled before a selection can be built.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;
using beeUI;

namespace App.OrderEntry
{
    internal sealed partial class OrderEntryPanel : UserControl
    {
        #region EVENTS...

        /// <summary>
        /// Re-sorts the data and resets the virtual row count of the grid.
        /// </summary>
        void UpdateVirtualRowCount(object sender, GridEventArgs e)
        {
            // The sort runs first so that, when the grid asks for rows again, each index maps to
            // the newly sorted order.
            ApplySortOrder();
            // Setting zero first means the next assignment always changes the value, even when the
            // filtered count stays the same.
            controls.Grid.PrimaryGrid.VirtualRowCount = 0;
            controls.Grid.PrimaryGrid.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : 0;
        }

        /// <summary>
        /// Returns without filling the row when the arguments are null, the list is missing, the
        /// index is negative or past the end, or the item is null.
        /// </summary>
        void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (filteredSymbols == null || e.Index < 0)
            {
                return;
            }

            if (e.Index < filteredSymbols.Count)
            {
                var item = filteredSymbols[e.Index];

                if (item == null)
                {
                    return;
                }

                // Storing the item here is what BuildSymbolSelection later reads back from the
                // row.
                e.GridRow.Tag = item;

                foreach (var cell in e.GridRow.Cells)
                {
                    var column = cell as GridCell;

                    if (column == null)
                    {
                        continue;
                    }

                    if (column.GridColumn == null)
                    {
                        continue;
                    }

                    // Each cell's content is chosen by the columnID in its column's tag, not by
                    // the column's position. Cells whose column has no GenericColumnTag keep
                    // whatever value they had.
                    var tag = column.GridColumn.Tag as GenericColumnTag;

                    if (tag == null)
                    {
                        continue;
                    }

                    var columnId = (SecuritiesColumns)tag.columnID;

                    switch (columnId)
                    {
                        // Name, Symbol, TickName, MarketName, SectorName and CategoryName are read
                        // from the item directly, while the other cases cast it to
                        // PreloadedSymbolData first. Column ids not listed leave the cell
                        // unchanged.
                        case SecuritiesColumns.Name: column.Value = item.Name; break;
                        case SecuritiesColumns.Symbol: column.Value = item.Symbol; break;
                        case SecuritiesColumns.ISIN: column.Value = (item as PreloadedSymbolData).Isin; break;
                        case SecuritiesColumns.TickName: column.Value = item.TickName; break;
                        case SecuritiesColumns.TickID: column.Value = (item as PreloadedSymbolData).TickID; break;
                        case SecuritiesColumns.MarketName: column.Value = item.MarketName; break;
                        case SecuritiesColumns.MarketID: column.Value = (item as PreloadedSymbolData).MarketID; break;
                        case SecuritiesColumns.Expiry: column.Value = (item as PreloadedSymbolData).Expiry; break;
                        case SecuritiesColumns.HasOptions: column.Value = (item as PreloadedSymbolData).HasOptions; break;
                        case SecuritiesColumns.PointValue: column.Value = (item as PreloadedSymbolData).PointValue; break;
                        case SecuritiesColumns.LotSize: column.Value = (item as PreloadedSymbolData).LotSize; break;
                        case SecuritiesColumns.CurrencyName: column.Value = (item as PreloadedSymbolData).CurrencyName; break;
                        case SecuritiesColumns.CurrencyID: column.Value = (item as PreloadedSymbolData).CurrencyID; break;
                        case SecuritiesColumns.SectorName: column.Value = item.SectorName; break;
                        case SecuritiesColumns.SectorID: column.Value = (item as PreloadedSymbolData).SectorID; break;
                        case SecuritiesColumns.CategoryName: column.Value = item.CategoryName; break;
                        case SecuritiesColumns.CategoryID: column.Value = (item as PreloadedSymbolData).CategoryID; break;
                        case SecuritiesColumns.UseBidAsk: column.Value = (item as PreloadedSymbolData).UseBidAsk; break;
                        case SecuritiesColumns.Owner: column.Value = (item as PreloadedSymbolData).Owner; break;
                    }

                    // A negative loadAttempts skips selection entirely. Otherwise the row whose ID
                    // equals it is selected and scrolled into view, and every other row is
                    // deselected. This runs once per cell in the row.
                    if (loadAttempts >= 0)
                    {
                        e.GridRow.IsSelected = (item as PreloadedSymbolData).ID == loadAttempts;

                        if (e.GridRow.IsSelected == true)
                        {
                            e.GridRow.EnsureVisible(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restarts the timer that detects whether vertical scrolling is continuing or not.
        /// </summary>
        void OnGridScroll(object sender, GridScrollEventArgs e)
        {
            // Returns early on null arguments and ignores horizontal scrolls.
            if (e == null)
            {
                return;
            }

            if (e.ScrollEventArgs == null)
            {
                return;
            }

            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            if (refreshTimer != null)
            {
                // This sets a single firing 500 ms from now. Because each further vertical scroll
                // pushes it back, it fires only after scrolling has paused for 500 ms.
                refreshTimer.Change(500, Timeout.Infinite);
            }
        }

        void ResizeGridColumns(object state)
        {
            if (refreshTimer != null)
            {
                // The timer is stopped so it stays idle until the next vertical scroll restarts
                // it.
                refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            // The resize itself is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
                return;
            // Font is read when the posted delegate runs on the UI thread, not when it is queued.
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(controls.Grid.PrimaryGrid, Font)));
        }

        #endregion

        #region KEYBOARD...

        void OnGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs k)
        {
            if (filteredSymbols == null)
            {
                return;
            }

            if (k == null)
            {
                return;
            }

            // Any key other than Enter marks the grid dirty. For example, typing "A" then Enter
            // opens quick edit and clears the flag, and a second Enter with no key in between
            // raises changeHandler.
            if (k.KeyCode != System.Windows.Forms.Keys.Enter)
            {
                controls.IsDirty = true;
                return;
            }

            if (controls.IsDirty)
            {
                controls.Grid.PrimaryGrid.ExpandQuickEdit();
                controls.IsDirty = false;
                return;
            }

            // Nothing happens when no handler is attached.
            changeHandler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region OVERRIDES...

        /// <summary>
        /// Returns null when the panel is disposed, focus cannot be taken, the row Tag is not
        /// PreloadedSymbolData, or an exception is thrown.
        /// </summary>
        SymbolSelection BuildSymbolSelection(GridRow row)
        {
            try
            {
                if (IsDisposed)
                {
                    return null;
                }

                if (this.InvokeRequired)
                {
                    SymbolSelection selection = null;
                    // Invoke blocks the calling thread until the UI thread has run the nested
                    // call, so selection is assigned before it is returned.
                    this.Invoke(new MethodInvoker(() => selection = BuildSymbolSelection(row)));
                    return selection;
                }

                // A selection is built only when this control actually takes focus.
                if (!Focus())
                {
                    return null;
                }

                var item = row.Tag as PreloadedSymbolData;

                if (item == null)
                {
                    return null;
                }

                // When OrderParametersProvider is null, null parameters are passed on to
                // BuildSelection.
                BrokerOrderParameters parameters = OrderParametersProvider?.Invoke();
                return SymbolCache.BuildSelection(item, parameters);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller only ever sees null.
                zalneBex.Logger.DFIWBank.Error(ex);
                return null;
            }
        }

        #endregion
    }
}
