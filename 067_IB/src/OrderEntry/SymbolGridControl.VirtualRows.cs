/*
 * Feeds a virtually-backed SuperGrid from the displayedSymbols list and reacts to the grid's
 * events. UpdateVirtualRowCount sorts the list and sizes the grid. PopulateVirtualRow then fills
 * each row on demand and stores the symbol in the row's Tag, which ResolveSymbolSelection reads
 * later. Vertical scrolling re-arms refreshTimer, whose callback AutoSizeGridColumns stops the
 * timer and posts a column resize to the UI thread. A second consecutive Enter key press runs the
 * grid panel processing and raises refreshHandler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;
using IB;


namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Sorting comes before the count is set so that later row population indexes the reordered
        /// list. A null list yields zero rows.
        /// </summary>
        private void UpdateVirtualRowCount(object b, GridEventArgs c)
        {
            ApplySortOrder();
            // Dropping to zero first means the next assignment is always a change, even when the
            // count is the same as before.
            gridHost.GridControl.PrimaryGrid.VirtualRowCount = 0;

            gridHost.GridControl.PrimaryGrid.VirtualRowCount = displayedSymbols != null ? displayedSymbols.Count : 0;
        }

        /// <summary>
        /// Called by the grid for each virtual row it needs. Out-of-range indexes, a null list and
        /// non-PreloadedSymbolData entries leave the row untouched.
        /// </summary>
        private void PopulateVirtualRow(object b, GridVirtualRowEventArgs c)
        {
            if (c == null)
            {
                return;
            }

            if (c.Index < 0)
            {
                return;
            }

            if (displayedSymbols == null
                || c.Index >= displayedSymbols.Count)
            {
                return;
            }

            var _PreloadedSymbol = displayedSymbols[c.Index];
            if (!(_PreloadedSymbol is PreloadedSymbolData))
            {
                return;
            }

            // The Tag is the link from a grid row back to its symbol, and ResolveSymbolSelection
            // depends on it.
            c.GridRow.Tag = _PreloadedSymbol;

            foreach (GridCell d in c.GridRow.Cells)
            {
                if (d == null)
                {
                    continue;
                }

                if (d.GridColumn == null)
                {
                    continue;
                }

                // Columns without a GenericColumnTag are skipped. A columnID that matches none of
                // the cases below leaves the cell's value as it was.
                var _Column = d.GridColumn.Tag as beeUI.GenericColumnTag;
                if (_Column == null)
                {
                    continue;
                }

                switch ((SecuritiesColumns)_Column.columnID)
                {
                case SecuritiesColumns.SECTOR_ID:
                    d.Value = _PreloadedSymbol.SectorID;
                    break;
                case SecuritiesColumns.SYMBOL:
                    d.Value = _PreloadedSymbol.Symbol;
                    break;
                case SecuritiesColumns.CURRENCY_ID:
                    d.Value = _PreloadedSymbol.CurrencyID;
                    break;
                case SecuritiesColumns.MARKET_ID:
                    d.Value = _PreloadedSymbol.MarketID;
                    break;
                case SecuritiesColumns.TICK_ID:
                    d.Value = _PreloadedSymbol.TickID;
                    break;
                case SecuritiesColumns.SECTOR:
                    d.Value = _PreloadedSymbol.SectorName;
                    break;
                case SecuritiesColumns.CATEGORY_ID:
                    d.Value = _PreloadedSymbol.CategoryID;
                    break;
                case SecuritiesColumns.CATEGORY:
                    d.Value = _PreloadedSymbol.CategoryName;
                    break;
                case SecuritiesColumns.CURRENCY:
                    d.Value = _PreloadedSymbol.CurrencyName;
                    break;
                case SecuritiesColumns.MARKET:
                    d.Value = _PreloadedSymbol.MarketName;
                    break;
                case SecuritiesColumns.TICK:
                    d.Value = _PreloadedSymbol.TickName;
                    break;
                case SecuritiesColumns.HAS_OPTIONS:
                    d.Value = _PreloadedSymbol.HasOptions;
                    break;
                case SecuritiesColumns.USE_BIDASK:
                    d.Value = _PreloadedSymbol.UseBidAsk;
                    break;
                case SecuritiesColumns.OWNER:
                    d.Value = _PreloadedSymbol.Owner;
                    break;
                case SecuritiesColumns.NAME:
                    d.Value = _PreloadedSymbol.Name;
                    break;
                case SecuritiesColumns.TOTAL_RETURN:
                    d.Value = _PreloadedSymbol.TotalReturn;
                    break;
                case SecuritiesColumns.EXPIRY:
                    d.Value = _PreloadedSymbol.Expiry;
                    break;
                case SecuritiesColumns.LOT_SIZE:
                    d.Value = _PreloadedSymbol.LotSize;
                    break;
                case SecuritiesColumns.POINT_VALUE:
                    d.Value = _PreloadedSymbol.PointValue;
                    break;
                case SecuritiesColumns.ISIN:
                    d.Value = _PreloadedSymbol.Isin;
                    break;
                }

                // A negative pendingCount means no row is being targeted for selection, so the
                // row's selection state is not touched.
                if (pendingCount < 0)
                {
                    continue;
                }

                // This runs once per cell with the same result. For example, with pendingCount 42,
                // only the row whose symbol ID is 42 ends up selected and scrolled into view, and
                // every other populated row is deselected.
                c.GridRow.IsSelected = _PreloadedSymbol.ID == pendingCount;
                if (c.GridRow.IsSelected)
                {
                    c.GridRow.EnsureVisible(true);
                }
            }
        }

        /// <summary>
        /// Only vertical scrolls count. Horizontal scrolls never re-arm the timer.
        /// </summary>
        private void OnGridScroll(object b, GridScrollEventArgs c)
        {
            if (c == null
                || c.ScrollEventArgs == null
                || c.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            if (refreshTimer == null)
            {
                return;
            }

            // The timer is set to fire once after 500 ms, with a period of -1 so it does not
            // repeat. Each further scroll pushes the deadline back, so the resize runs only after
            // scrolling has paused for half a second.
            refreshTimer.Change(500, -1);
        }

        /// <summary>
        /// Enter has to be pressed twice in a row. The first press only arms isInitialized, and any
        /// other key disarms it. After that, every further Enter triggers the processing until a
        /// different key is pressed.
        /// </summary>
        private void OnGridKeyDown(object b, KeyEventArgs c)
        {
            if (displayedSymbols == null)
            {
                return;
            }

            if (c.KeyCode != Keys.Enter)
            {
                isInitialized = false;
                return;
            }

            if (!isInitialized)
            {
                isInitialized = true;
                return;
            }

            IB.SerializationSupport.ProcessGridPanel(gridHost.GridControl.PrimaryGrid, 321, 'Č');

            if (refreshHandler == null)
            {
                return;
            }

            refreshHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A due time and period of -1 disable the timer, so one burst of scrolling produces a
        /// single resize.
        /// </summary>
        private void AutoSizeGridColumns(object b)
        {
            if (refreshTimer != null)
            {
                refreshTimer.Change(-1, -1);
            }

            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
            {
                // BeginInvoke needs a live window handle, so a disposed control or one without a
                // handle skips the resize.
                return;
            }

            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(gridHost.GridControl.PrimaryGrid, Font)));
        }

        /// <summary>
        /// Returns null when the control is disposed or disposing, when the row carries no
        /// PreloadedSymbolData, or when any exception is thrown, which is logged first.
        /// </summary>
        private SymbolSelection ResolveSymbolSelection(GridRow b, BrokerOrderParameters c)
        {
            var context = new SelectionContext();
            context.Panel = this;
            context.Row = b;
            context.OrderParameters = c;

            try
            {
                if (IsDisposed)
                {
                    return null;
                }

                if (Disposing)
                {
                    return null;
                }

                // From a non-UI thread the work is marshalled synchronously through Invoke. The
                // result is whatever ApplySelection leaves in context.Selection, which was cleared
                // to null beforehand so a stale value is never returned.
                if (InvokeRequired)
                {
                    context.Selection = null;
                    Invoke(new MethodInvoker(context.ApplySelection));
                    return context.Selection;
                }

                var _Symbol = context.Row.Tag as PreloadedSymbolData;
                if (_Symbol == null)
                {
                    return null;
                }

                return ContractCache.BuildSymbolSelection(_Symbol, context.OrderParameters);
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFIB.Error(e);
                return null;
            }
        }
    }
}
