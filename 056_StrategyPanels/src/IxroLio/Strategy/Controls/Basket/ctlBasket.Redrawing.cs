/*
 * Keeps a grid of the strategy's open trades in step with the strategy and tears the control down.
 * Dispose stops the strategy state, closes its open forms, unsubscribes from every feed's
 * order-status event and clears the grid. WndProc drains the queued orders for message 1026
 * through ProcessMarketOrder, the same handler the feeds call. INT_Redraw removes stale rows,
 * refreshes matching rows, appends rows for new trades, and then raises one event chosen by how
 * the row count changed.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket : IxroLio.UI.AbstractPartControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                strategyState.IsRunning = false;

                // Loops over a copy so that any change to OpenForms during Close cannot break the
                // enumeration.
                foreach (FrmBaseDOM item in new List<FrmBaseDOM>(strategyState.OpenForms))
                {
                    if (item == null)
                        continue;

                    item.Close();
                }

                strategyState.OpenForms.Clear();
                strategyState.GridRow = null;
                selectedTrade = null;

                if (strategyState.Feeds != null)
                {
                    foreach (var item in strategyState.Feeds)
                    {
                        if (item == null)
                            continue;

                        // Unsubscribing stops the feeds from calling back into this control after
                        // it is disposed.
                        item.OnOrderStatusNotification -= ProcessMarketOrder;
                    }

                    strategyState.Feeds.Clear();
                    strategyState.Feeds = null;
                }

                Grid.PrimaryGrid.Rows.Clear();

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 1026:

                    // Loops until the queue is empty, so one message handles every order queued
                    // before it.
                    while (strategyState.QueuedOrders.TryDequeue(out var item))
                    {
                        if (item == null)
                            continue;

                        ProcessMarketOrder(item.Item1, item.Item2);
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void INT_FullRedraw()
        {
            INT_Redraw();
        }

        protected override void INT_Redraw()
        {
            // Returns without redrawing when there is no strategy or the result is not a List of
            // Trade, which includes null.
            if ((strategy == null) || (!(strategy.GetAllNonFinalizedTrades(false) is List<galdaLio.Trades.Trade> tds)))
            {
                return;
            }

            // In auto paper trading mode the grid is left alone and the out value from CheckTrades
            // is ignored.
            if (beeSettings.Iceberg.Strategy.AutoPaperTrading)
            {
                CheckTrades(tds.ToHashSet(), out var add);
                return;
            }

            var previousCount = Grid.PrimaryGrid.Rows.Count;

            // Rows with no Trade tag, or whose trade is no longer open, are collected into a list
            // first and removed afterwards.
            var condition = (from tl in Grid.PrimaryGrid.Rows.Cast<GridRow>()
                             let tr = tl.Tag as galdaLio.Trades.Trade
                             where tr == null || !tds.Contains(tr)
                             select tl).ToList();

            var changed = false;

            foreach (var item in condition)
            {
                changed = true;
                Grid.PrimaryGrid.Rows.Remove(item);
            }

            List<galdaLio.Trades.Trade> list = [];

            foreach (var item in tds)
            {
                if (item == null)
                    continue;

                var added = false;

                // Linear scan of the rows for each trade; the first row whose tag matches is
                // refreshed in place.
                foreach (var child in Grid.PrimaryGrid.Rows)
                {
                    GridRow child2 = (GridRow)child;
                    var tr = child2.Tag as galdaLio.Trades.Trade;

                    if (tr == null)
                        continue;

                    if (tr != item)
                        continue;

                    FillTradeRow(child2, item);
                    added = true;
                    break;
                }

                if (!added)
                    list.Add(item);
            }

            foreach (var item in list)
            {
                if (item == null)
                    continue;

                GridRow URow = new();

                // Adds one empty cell per column so FillTradeRow has a cell for each column.
                foreach (GridColumn column in Grid.PrimaryGrid.Columns)
                    URow.Cells.Add(new GridCell());

                Grid.PrimaryGrid.Rows.Add(URow);
                FillTradeRow(URow, item);
                changed = true;
            }

            // Only removed or added rows set changed; refreshing existing rows alone does not
            // reapply the font.
            if (changed)
                Grid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Font = Font;

            // Examples: 3 rows before and 0 after raises LoadedHandler, 0 before and 2 after
            // raises SelectionChangedHandler, and 3 before and 5 after raises ProgressHandler. An
            // unchanged count, including 0 before and 0 after, raises nothing.
            if (Grid.PrimaryGrid.Rows.Count < 1)
            {
                if (previousCount > 0)
                    LoadedHandler?.Invoke(this, EventArgs.Empty);

                return;
            }

            if (previousCount < 1)
            {
                SelectionChangedHandler?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (previousCount != Grid.PrimaryGrid.Rows.Count)
            {
                ProgressHandler?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
