/*
 * Drives a virtual grid over filteredSymbols. Initialization sets the grid's virtual row count
 * from that list, and FillVirtualRow fills each row on demand from a PreloadedSymbolData item,
 * choosing each cell's value by the column's GenericColumnTag. Vertical scrolling re-arms
 * refreshTimer, and AutoSizeGridColumns stops that timer and resizes the columns on the UI thread.
 * Key handling switches gridState.IsExpanded and calls its ClickHandler on a second Enter.
 * GetSelectionForRow turns the item tagged on a row into a SymbolSelection, moving to the UI
 * thread when needed and returning null on any exception.
 */
namespace SymbolGrid
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.SuperGrid;
    using beeUI;
    using System.Threading;
    using DataFeed;
    using static SymbolManagerConnector.UnderlyingGrid;
    using zalneBex;

    internal sealed partial class SymbolGridControl : UserControl
    {
        void OnGridInitialized(object sender, GridEventArgs e)
        {
            ApplyColumnSorting();
            // Setting the count to zero first registers a change even when the new count equals
            // the old one, so the grid asks for its rows again.
            superGrid.PrimaryGrid.VirtualRowCount = 0;
            superGrid.PrimaryGrid.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : 0;
        }

        void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            // A missing list or an index outside it leaves the requested row unfilled.
            if (e == null ||
                e.Index < 0 ||
                filteredSymbols == null ||
                filteredSymbols.Count <= e.Index)
            {
                return;
            }

            object row;
            // Only PreloadedSymbolData items are shown; a null or any other item leaves the row
            // blank and without a Tag.
            if ((row = filteredSymbols[e.Index]) == null || !(row is PreloadedSymbolData))
            {
                return;
            }

            // The item is kept on the row so GetSelectionForRow can later build a selection from
            // it.
            e.GridRow.Tag = row;

            // Fill cells
            foreach (GridCell cell in e.GridRow.Cells)
            {
                if (cell == null || cell.GridColumn == null)
                {
                    continue;
                }

                object column = null;

                // Columns whose Tag is not a GenericColumnTag have no known field and are left
                // empty.
                if ((column = cell.GridColumn.Tag as GenericColumnTag) == null)
                {
                    continue;
                }

                // The tag's columnID is read as a SecuritiesColumns value, which picks the item
                // property for this cell.
                SecuritiesColumns identification = (SecuritiesColumns)(column as GenericColumnTag).columnID;

                switch (identification)
                {
                    case SecuritiesColumns.CATEGORY:
                        cell.Value = (row as PreloadedSymbolData).CategoryName;
                        break;
                    case SecuritiesColumns.CATEGORY_ID:
                        cell.Value = (row as PreloadedSymbolData).CategoryID;
                        break;
                    case SecuritiesColumns.CURRENCY:
                        cell.Value = (row as PreloadedSymbolData).CurrencyName;
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        cell.Value = (row as PreloadedSymbolData).CurrencyID;
                        break;
                    case SecuritiesColumns.EXPIRY:
                        cell.Value = (row as PreloadedSymbolData).Expiry;
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        cell.Value = (row as PreloadedSymbolData).HasOptions;
                        break;
                    case SecuritiesColumns.ISIN:
                        cell.Value = (row as PreloadedSymbolData).Isin;
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        cell.Value = (row as PreloadedSymbolData).LotSize;
                        break;
                    case SecuritiesColumns.MARKET:
                        cell.Value = (row as PreloadedSymbolData).MarketName;
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        cell.Value = (row as PreloadedSymbolData).MarketID;
                        break;
                    case SecuritiesColumns.NAME:
                        cell.Value = (row as PreloadedSymbolData).Name;
                        break;
                    case SecuritiesColumns.OWNER:
                        cell.Value = (row as PreloadedSymbolData).Owner;
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        cell.Value = (row as PreloadedSymbolData).PointValue;
                        break;
                    case SecuritiesColumns.SECTOR:
                        cell.Value = (row as PreloadedSymbolData).SectorName;
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        cell.Value = (row as PreloadedSymbolData).SectorID;
                        break;
                    case SecuritiesColumns.SYMBOL:
                        cell.Value = (row as PreloadedSymbolData).Symbol;
                        break;
                    case SecuritiesColumns.TICK:
                        cell.Value = (row as PreloadedSymbolData).TickName;
                        break;
                    case SecuritiesColumns.TICK_ID:
                        cell.Value = (row as PreloadedSymbolData).TickID;
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        cell.Value = (row as PreloadedSymbolData).UseBidAsk;
                        break;
                    default:
                        // An unmatched column skips the selection check below as well as the
                        // value.
                        continue;
                }

                // The selection check runs once per filled cell, not once per row, with the same
                // result each time; a negative currentSymbolId means no current symbol, so
                // selection is left as it is.
                if (currentSymbolId < 0)
                {
                    continue;
                }

                e.GridRow.IsSelected = (row as PreloadedSymbolData).ID == currentSymbolId;
                if (e.GridRow.IsSelected)
                {
                    // Scrolls the grid so the row for the current symbol can be seen when it is
                    // filled.
                    e.GridRow.EnsureVisible(true);
                }
            }
        }

        void OnGridScroll(object sender, GridScrollEventArgs e)
        {
            if (e == null ||
                e.ScrollEventArgs == null ||
                e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            // The field is copied to a local so a null written between the check and the call
            // cannot be used. Change(500, Infinite) sets a one-shot delay, so repeated scroll
            // events keep pushing it back and it fires 500 ms after the last one.
            System.Threading.Timer timer = refreshTimer;
            if (timer != null) timer.Change(500, Timeout.Infinite);
        }

        void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            // With no list loaded, keys do not change gridState.
            if (filteredSymbols == null)
            {
                return;
            }

            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Enter:
                    // The first Enter only sets IsExpanded; a second Enter while it is still set
                    // calls ClickHandler.
                    if (!gridState.IsExpanded)
                    {
                        gridState.IsExpanded = true;
                        return;
                    }

                    EventHandler handler = gridState.ClickHandler;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                    return;
                case Keys.A:
                    // A clears IsExpanded like any other key, and Ctrl+A also selects every row.
                    gridState.IsExpanded = false;
                    if (e.Control)
                    {
                        superGrid.PrimaryGrid.SelectAll();
                    }
                    return;
                default:
                    // Any other key clears IsExpanded, so a following Enter expands again instead
                    // of calling the handler.
                    gridState.IsExpanded = false;
                    return;
            }
        }

        void AutoSizeGridColumns(object state)
        {
            System.Threading.Timer timer = refreshTimer;
            // The timer is stopped first so it does not fire again until a later scroll re-arms
            // it.
            if (timer != null) timer.Change(Timeout.Infinite, Timeout.Infinite);

            if (this.IsDisposed || this.Disposing)
            {
                return;
            }

            // The grid and font are touched only on the UI thread.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the work without waiting, and the control may be disposed
                // before it runs, so disposal is checked again inside.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (!this.IsDisposed && !this.Disposing)
                    {
                        GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, this.Font);
                    }
                }));
                return;
            }

            GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, this.Font);
        }

        SymbolSelection GetSelectionForRow(GridRow row)
        {
            try
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return null;
                }

                // Invoke waits for the UI thread, where the recursive call takes the direct path
                // and its result is passed back through the captured variable.
                if (this.InvokeRequired)
                {
                    SymbolSelection selection = null;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        selection = GetSelectionForRow(row);
                    }));
                    return selection;
                }

                PreloadedSymbolData element = row.Tag as PreloadedSymbolData;
                if (element == null)
                {
                    return null;
                }

                // With no ItemFactory or no context, the selection is built without broker
                // parameters and OrderType keeps the value BuildSymbolSelection gave it.
                SymbolCache.LoadContext context = ItemFactory?.Invoke();
                SymbolSelection result = SymbolCache.BuildSymbolSelection(element, context != null ? context.BrokerParams : null);
                if (context != null)
                {
                    // OrderType is taken from the context's Attempts value.
                    result.OrderType = context.Attempts;
                }

                return result;
            }
            catch (Exception E)
            {
                // Every failure is logged and becomes a null result, so callers must handle null.
                Logger.DFObbeno.Error(E);
                return null;
            }
        }
    }
}
