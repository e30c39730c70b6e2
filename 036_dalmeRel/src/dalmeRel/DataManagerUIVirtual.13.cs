/*
 * Arranges the watchlist grid's columns and connects watchlist items to this control.
 * ArrangeGridColumns hides every unfrozen column. It then shows a fixed list of columns, then
 * scripted-indicator columns, then alert columns, numbering their display indexes right after the
 * frozen ones. ShowColumn places one hidden column after the highest visible display index.
 * AttachWatchlistItem moves onto the main thread, starts historical data for the item, and
 * subscribes to its events when the item is first added to selectedItems.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using System.Runtime.CompilerServices;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        private void ArrangeGridColumns()
        {
            // Frozen columns keep their positions, and their count is the first display index
            // given to the columns shown below.
            int frozenColumnCount = 0;
            foreach (GridColumn column in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (column.IsHFrozen)
                    frozenColumnCount++;
                else
                    column.Visible = false;
            }

            // The order of this list is the display order; an id with no matching column yields
            // null and is skipped in the loop below.
            List<GridColumn> fixedColumns = new List<GridColumn>
            {
                gridHost.MainGrid.FindColumnById(ColumnId.SymbolClassification, null),
                gridHost.MainGrid.FindColumnById(ColumnId.WidenFactor, null),
                gridHost.MainGrid.FindColumnById(ColumnId.BidPriceSize, null),
                gridHost.MainGrid.FindColumnById(ColumnId.QuoteAge, null),
                gridHost.MainGrid.FindColumnById(ColumnId.Premarket, null),
                gridHost.MainGrid.FindColumnById(ColumnId.Regular, null),
                gridHost.MainGrid.FindColumnById(ColumnId.Postmarket, null),
                gridHost.MainGrid.FindColumnById(ColumnId.Overnight, null),
                gridHost.MainGrid.FindColumnById(ColumnId.Bid, null),
                gridHost.MainGrid.FindColumnById(ColumnId.BidSize, null),
                gridHost.MainGrid.FindColumnById(ColumnId.Last, null),
                gridHost.MainGrid.FindColumnById(ColumnId.LastSize, null),
                gridHost.MainGrid.FindColumnById(ColumnId.exAsk, null),
                gridHost.MainGrid.FindColumnById(ColumnId.EDGARIndustryPeerGroupPosition, null)
            };

            // For example, with 2 frozen columns the first fixed column found gets index 2, the
            // next gets 3, and so on.
            int displayIndex = frozenColumnCount;

            foreach (var column in fixedColumns)
            {
                if (column == null) continue;
                column.Visible = true;
                column.DisplayIndex = displayIndex++;
            }

            foreach (GridColumn column in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (column == null) continue;
                // Scripted indicator columns carry a Tuple of indicator and int in Tag; only those
                // whose indicator is non-null are shown, right after the fixed columns.
                if (column.Tag is Tuple<DataManagerScriptedIndicator, int> == false) continue;
                if (((Tuple<DataManagerScriptedIndicator, int>)column.Tag).Item1 == null) continue;
                column.Visible = true;
                column.DisplayIndex = displayIndex++;
            }

            // Alert columns come last, in the order of the grid's column collection.
            foreach (GridColumn column in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (column == null) continue;
                if (!(column.Tag is DataManagerAlert)) continue;
                column.Visible = true;
                column.DisplayIndex = displayIndex++;
            }
        }

        private void ShowColumn(ColumnId columnId)
        {
            GridColumn column = gridHost.MainGrid.FindColumnById(columnId, null);
            if (column == null) return;
            if (column.Visible) return;

            // Starting at 0, this finds the highest display index among visible columns; with no
            // visible columns it stays 0 and the new column gets 1.
            int displayIndex = 0;
            foreach (GridColumn visibleColumn in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (visibleColumn == null || !visibleColumn.Visible) continue;
                if (visibleColumn.DisplayIndex <= displayIndex) continue;
                displayIndex = visibleColumn.DisplayIndex;
            }

            // If the highest visible index is 7, the column gets 8 and displayIndex is left at 8.
            column.DisplayIndex = ++displayIndex;
            column.Visible = true;

            // Each hidden column whose index is at most that value is renumbered from the counter
            // upward, in collection order.
            foreach (GridColumn hiddenColumn in this.gridHost.MainGrid.PrimaryGrid.Columns)
            {
                if (hiddenColumn == null || hiddenColumn.Visible) continue;
                if (hiddenColumn.DisplayIndex > displayIndex) continue;
                hiddenColumn.DisplayIndex = displayIndex++;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyColumnWidth()
        {
            gridHost.RowCount = Environment.TickCount + 5000;
        }

        private void AttachWatchlistItem(WatchlistItem item, bool scrollToItem)
        {
            // Once the control is disposed or disposing, the call returns without marshalling or
            // touching the item.
            if (IsDisposed || Disposing) return;

            // A call from another thread re-runs this same method on the UI thread through Invoke
            // and returns once that finishes.
            if (mainThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                Invoke(new MethodInvoker(() => AttachWatchlistItem(item, scrollToItem)));
                return;
            }

            // Items without a chart or symbol selection are dropped before any historical data is
            // started.
            if (item == null) return;
            if (item.ChartSelection == null) return;
            if (item.ChartSelection.SymbolSelection == null) return;

            item.StartHistoricalData();

            // Handlers are attached only when Add reports a new item, so attaching the same item
            // again does not subscribe twice.
            if (selectedItems.Add(item))
            {
                item.OnGetInSessionFilter += new WatchlistItem.OnGetInSessionFilterDelegate(IsSessionFilterOn);
                item.OnNewQuote += new EventHandler(EnqueueSelectedRow);
            }

            // Scrolling and the row count update run only when the caller asks to scroll.
            if (!scrollToItem) return;
            ScrollToMidpoint();
            ApplyColumnWidth();
        }
    }
}
