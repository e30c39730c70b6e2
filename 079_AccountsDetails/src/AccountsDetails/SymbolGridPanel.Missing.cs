using System;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace AccountsDetails
{
    // The grid handlers SymbolGridPanel's constructor wires and no piece holds, written from what the grid and the
    // fields they touch imply, as the same symbol grid of 067 (SymbolGrid/SymbolGridPanel.SortedSymbols.cs) does.
    internal sealed partial class SymbolGridPanel
    {
        // Set by a first Enter in the grid; a second Enter in a row confirms the selection.
        private bool enterPressed;

        // A sort change rebuilds the sorted list and refills every virtual row from it.
        private void OnGridLoaded(object sender, GridEventArgs e)
        {
            BuildSortedSymbols();
            symbolGrid.PrimaryGrid.VirtualRowCount = 0;
            symbolGrid.PrimaryGrid.VirtualRowCount = displayedSymbols != null ? displayedSymbols.Count : 0;
        }

        // Fills a virtual row from the displayed symbol at its index, column by column.
        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null || e.Index < 0 || displayedSymbols == null || e.Index >= displayedSymbols.Count)
            {
                return;
            }
            PreloadedSymbolData symbol = displayedSymbols[e.Index];
            if (symbol == null)
            {
                return;
            }
            e.GridRow.Tag = symbol;
            foreach (GridCell cell in e.GridRow.Cells)
            {
                GenericColumnTag tag = cell?.GridColumn?.Tag as GenericColumnTag;
                if (tag == null)
                {
                    continue;
                }
                switch ((SecuritiesColumns)tag.columnID)
                {
                    case SecuritiesColumns.SYMBOL: cell.Value = symbol.Symbol; break;
                    case SecuritiesColumns.NAME: cell.Value = symbol.Name; break;
                    case SecuritiesColumns.ISIN: cell.Value = symbol.Isin; break;
                    case SecuritiesColumns.EXPIRY: cell.Value = symbol.Expiry; break;
                    case SecuritiesColumns.POINT_VALUE: cell.Value = symbol.PointValue; break;
                    case SecuritiesColumns.LOT_SIZE: cell.Value = symbol.LotSize; break;
                    case SecuritiesColumns.CATEGORY: cell.Value = symbol.CategoryName; break;
                    case SecuritiesColumns.MARKET: cell.Value = symbol.MarketName; break;
                    case SecuritiesColumns.SECTOR: cell.Value = symbol.SectorName; break;
                    case SecuritiesColumns.CURRENCY: cell.Value = symbol.CurrencyName; break;
                    case SecuritiesColumns.TICK: cell.Value = symbol.TickName; break;
                    case SecuritiesColumns.OWNER: cell.Value = symbol.Owner; break;
                    case SecuritiesColumns.CATEGORY_ID: cell.Value = symbol.CategoryID; break;
                    case SecuritiesColumns.MARKET_ID: cell.Value = symbol.MarketID; break;
                    case SecuritiesColumns.SECTOR_ID: cell.Value = symbol.SectorID; break;
                    case SecuritiesColumns.CURRENCY_ID: cell.Value = symbol.CurrencyID; break;
                    case SecuritiesColumns.TICK_ID: cell.Value = symbol.TickID; break;
                    case SecuritiesColumns.HAS_OPTIONS: cell.Value = symbol.HasOptions; break;
                    case SecuritiesColumns.USE_BIDASK: cell.Value = symbol.UseBidAsk; break;
                }
            }
        }

        // A vertical scroll puts the column autosize off until the scrolling pauses (500 ms).
        private void OnGridScroll(object sender, GridScrollEventArgs e)
        {
            if (e?.ScrollEventArgs != null && e.ScrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                refreshTimer?.Change(500, Timeout.Infinite);
            }
        }

        // Two Enter presses in a row end the cell edit and confirm the selection; any other key starts over.
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (displayedSymbols == null)
            {
                return;
            }
            if (e.KeyCode != Keys.Enter)
            {
                enterPressed = false;
                return;
            }
            if (!enterPressed)
            {
                enterPressed = true;
                return;
            }
            symbolGrid.PrimaryGrid.CurrentCellEndEdit();
            filterChangedHandler?.Invoke(this, EventArgs.Empty);
        }

        // The symbol of a filled row (FillVirtualRow tags it), with the order parameters the owner provides; rows of
        // the grid belong to the UI thread, so another thread's call runs there.
        private DataFeed.SymbolSelection GetSelectedSymbol(GridRow gridRow)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                DataFeed.SymbolSelection selection = null;
                Invoke(new MethodInvoker(() => selection = GetSelectedSymbol(gridRow)));
                return selection;
            }
            PreloadedSymbolData symbol = gridRow?.Tag as PreloadedSymbolData;
            if (symbol == null)
            {
                return null;
            }
            return SymbolCache.BuildSymbolSelection(symbol, OrderParametersProvider?.Invoke());
        }

        // The timer's one shot: stops the timer, then autosizes the columns.
        private void FinishLoad(object state)
        {
            refreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, this.Font)));
        }
    }
}
