/*
 * Loads open positions from the connected data feeds into the Positions dictionary and shows them
 * in a virtual grid. RefreshPositions disposes the old holdings, asks every connected feed for its
 * positions and records each request id. OnOpenPositionsLoaded handles each reply, and after the
 * last tracked reply it posts a message to the grid handle. ReloadGrid rebuilds the sorted list of
 * rows, and RefreshGridDisplay repaints rows already shown. Both grid methods work only on the GUI
 * thread; a call from another thread posts a message and returns, and both restart the two-second
 * refresh timer when they finish.
 */
namespace garraTra
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq.Expressions;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using calneVo;
    using zalneBex;

    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.Schedule;
    using lorreRia;
    using System.Linq;

    public partial class ctlPortfolio : DataFeed.ctlBasePortfolio
	{
		#region New/Control/Mod/Graph
		/// <summary>
		/// Replies whose id is not in subscribedIds are ignored. Removing the id here also lets the
		/// count check at the end see when every reply has come in.
		/// </summary>
		private void OnOpenPositionsLoaded(DataFeed.IDataFeed feed, Guid requestId, ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition> positions)
		{
            if (subscriptions.subscribedIds.Remove(requestId) == false)
                return;

            if (positions != null && positions.Count > 0)
            {
                foreach (var entry in positions)
                {
                    if (entry.Key == null)
                        return;

                    if (entry.Value == null)
                        return;

                    var holding = new Holding(entry.Key, entry.Value, false);
                    // The update factory keeps the existing holding, so a key that already exists
                    // is not replaced; the new holding is then disposed instead of
                    // subscribed.
                    if (Positions.AddOrUpdate(entry.Key.ToString(), holding, (key, existing) => existing) == holding)
                        holding.Subscribe();
                    else
                        holding.Dispose();
                }

                // isRunning is set only when the reply held at least one position.
                subscriptions.isRunning.Value = true;
            }
       
            // Once no request is left open, this posts the same message that ReloadGrid posts when
            // it is called off the GUI thread. For example, three feeds give three ids, and the
            // third reply brings the count to zero.
            if (subscriptions.subscribedIds.Count < 1)
                beeUI.UIExtensions.PostMessage(GridHandle, 1025, IntPtr.Zero, IntPtr.Zero);
        }

		/// <summary>
		/// The request object is built before the disposal check. The feed's reply goes to the
		/// request's own callback, not to this control.
		/// </summary>
		private void LoadPositionForSymbol(DataFeed.SymbolSelection symbol)
		{
            PositionRequest request = new PositionRequest() { Ⴐ = this, Ⴀ = symbol };

            if (this.IsDisposed || this.Disposing)
                return;

            if (request.Ⴀ == null)
                return;

            var feed = DataFeed.AvailableDataFeeds.GetBySymbolSelection(request.Ⴀ);
            if (feed is DataFeed.IDataFeed == false)
                return;

            request.am = Guid.Empty;
            request.am = feed.GetOpenPositionBySymbolAsync(request.Ⴀ, new DataFeed.OnGetOpenPositionBySymbolAsyncCompletedDelegate(request.Ⴍ));
        }

        /// <summary>
        /// Old holdings are disposed and the dictionary is cleared before new requests go out, so
        /// holdings from the last load do not stay subscribed.
        /// </summary>
        private void RefreshPositions()
		{
			foreach (var position in Positions)
			{
				if (position.Value == null)
					continue;

				position.Value.Dispose();
			}
			Positions.Clear();

			foreach (var feed in DataFeed.DataManager.ConnectedDataFeeds)
            {
                if (feed.Value == null)
                    continue;

                Guid requestId = feed.Value.GetAllOpenPositionsAsync(new DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate(OnOpenPositionsLoaded));
                // A feed that returns Guid.Empty is not tracked, so it cannot hold back the count
                // in OnOpenPositionsLoaded.
                if (requestId == Guid.Empty)
                    continue;

                subscriptions.subscribedIds.Add(requestId);
            }
		}

        private void ReloadGrid()
        {
            if (this.Disposing || this.IsDisposed)
                return;

            #region Check thread

            // Off the GUI thread, the call is turned into a posted message so the grid is only
            // touched on the thread that owns it.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                beeUI.UIExtensions.PostMessage(GridHandle, 1025, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            #endregion

            try
            {
                subscriptions.isRunning.Value = false;

                DisplayedPositions = GetSortedHoldings();

                // The row count drops to zero before it is set again, and it stays at zero when no
                // holdings are found. Setting refreshTicks to 0 makes the next refresh auto-size
                // the columns.
                grid.PrimaryGrid.VirtualRowCount = 0;
                refreshTicks = 0;

                if (DisplayedPositions == null || DisplayedPositions.Count < 1)
                    return;

                grid.PrimaryGrid.VirtualRowCount = DisplayedPositions.Count;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }
            finally
            {
                // The timer restarts with a 2000 ms due time and period, even after an exception
                // or an empty result.
                if (refreshTimer != null)
                    refreshTimer.Change(2000, 2000);
            }
        }

        private void RefreshGridDisplay()
        {
            if (this.Disposing || this.IsDisposed)
                return;

            if (DisplayedPositions == null)
                return;

            #region Check thread

            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                beeUI.UIExtensions.PostMessage(GridHandle, 1026, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            #endregion

            try
            {
                // MaxRowIndex is inclusive, so the loop runs up to and including it. A row whose
                // Tag is not a Holding is skipped.
                int lastRow = grid.PrimaryGrid.VirtualRows.MaxRowIndex;
                if (lastRow == 0 && (DisplayedPositions == null || DisplayedPositions.Count < 1))
                    return;

                for (int rowIndex = 0; rowIndex <= lastRow; rowIndex++)
                {
                    var row = grid.PrimaryGrid.VirtualRows[rowIndex] as GridRow;
                    if (row == null)
                        continue;

                    var holding = row.Tag as Holding;
                    if (holding == null)
                        continue;

                    // The cached profit and loss is passed as null when there is no sortState.
                    holding.UpdateProfitLoss(sortState?.CachedProfitLoss);

                    foreach (GridColumn column in grid.PrimaryGrid.Columns)
                    {
                        if (column == null)
                            continue;

                        if (column.Visible == false)
                            continue;

                        var columnTag = column.Tag as beeUI.GenericColumnTag;
                        if (columnTag == null)
                            continue;

                        GridCell cell = row.Cells[column];
                        if (cell == null)
                            continue;

                        ColumnKey key = (ColumnKey)columnTag.columnID;
                        // Render is invalidated for every visible tagged column, but style only
                        // for keys that IsColumnVisible accepts.
                        cell.InvalidateRender();

                        if (IsColumnVisible(key))
                            cell.InvalidateStyle();
                    }
                }

                // Columns are auto-sized on ticks 0, 20, 40 and so on: the first refresh after a
                // reload and every twentieth one after it.
                if (refreshTicks % 20 == 0)
                    beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font);
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }
            finally
            {
                // The finally block also runs after the early return inside try. The returns
                // before try skip it, so then the timer is not restarted.
                UpdateTotal();
                refreshTicks++;

                if (refreshTimer != null)
                    refreshTimer.Change(2000, 2000);
            }
        }
        #endregion


    }
}
