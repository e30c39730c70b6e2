/*
 * Keeps a market-data grid form current and handles the user's actions on it. A timer handler
 * refreshes whichever tab is selected. Row updates look up the cached tick for a row's symbol and
 * write its time, bid, ask and last price into that row's cells. A right-click on a feed-item row
 * stores the row's connected item on the grid host and opens a context menu, and
 * RestartFeedSubscription later reads and clears that stored item to restart its feed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Ribbon
{
    internal sealed partial class DataFeedGridForm : global::DevComponents.DotNetBar.Metro.MetroForm
    {

        #region methods

        /// <summary>
        /// Returns early, leaving the row's cells unchanged, when the row is null, the symbol cell
        /// is missing or has no value, the derived key is empty, or no cached tick exists for it.
        /// Each price cell is written only when its column exists, so a grid that lacks one column
        /// still gets the others.
        /// </summary>
        private void UpdateRowCells(GridRow row)
        {
            GridCell cell;
            IEnumerable<char> key;
            Tick tick;
            if (row == null)
                return;
            cell = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetGridCell<object, beeSuperGrid, GridRow>(grid, row, ColumnRole.Symbol, 270, 359);
            if (cell == null)
                return;
            if (brameDor.SplashScreen.GetGridCellValue<GridCell>(cell, 667, 'ʲ') == null)
                return;
            // The symbol cell's value is turned into the key used for the tick cache lookup below.
            key = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.Encodings<object>(brameDor.SplashScreen.GetGridCellValue<GridCell>(cell, 767, '˖'), 'ʽ', 690);
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.IsStringEmpty<string>(key as string, 182, 245) == true)
                return;
            tick = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetCachedTick<string>((string)key, 995, 945) as Tick;
            if (tick == null)
                return;
            cell = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetGridCell<object, beeSuperGrid, GridRow>(grid, row, ColumnRole.Time, 731, 690);
            // Only the Time cell is written as formatted text; Bid, Ask and Last receive the
            // tick's values as they are.
            if (cell != null)
                brameDor.Resources.Forms.frmDatafeedConnectionLost.SetCellValue<GridCell, object>(cell, brameDor.frmCalcoliRapidi.FormatDateTime<string>(ref tick.Time, brameDor.Resources.Forms.frmUIPreview.DecodeString(0, 7, 4, 1081818034), 319, 277), 471, 478);
            cell = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetGridCell<object, beeSuperGrid, GridRow>(grid, row, ColumnRole.Bid, 3, 106);
            if (cell != null)
                cell.Value = SuperGridView.ReadTickBidPrice<Tick>(tick, 113, '\u001F');
            cell = grid.GetCell(row, ColumnRole.Ask);
            if (cell != null)
                cell.Value = tick.AskPrice;
            cell = grid.GetCell(row, ColumnRole.Last);
            if (cell != null)
                cell.Value = tick.Price;
        }

        /// <summary>
        /// Opens the menu only for a right click on a cell that has a row and a panel, where the
        /// panel is tagged as feed items and the row's Tag is a ConnectedItemInfo. Any exception
        /// thrown by these checks is swallowed, so the menu simply stays closed.
        /// </summary>
        private void ShowGridContextMenu(object sender, GridCellMouseEventArgs e)
        {
            ConnectedItemInfo item;
            try
            {
                if (e == null)
                    return;
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.GetMouseButton<MouseEventArgs>(e, 788, 883) != MouseButtons.Right)
                    return;
                if (brameDor.Resources.UserControls.DataManager.GetMouseEventCell<GridCellMouseEventArgs>(e, 961, 'ϗ') == null)
                    return;
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetGridRow<GridCell>(brameDor.Resources.UserControls.DataManager.GetMouseEventCell<GridCellMouseEventArgs>(e, 470, 'ǀ'), 1017, 914) == null)
                    return;
                if (brameDor.Resources.UserControls.Sidebar.chartStrategy.GetGridPanel<GridCellMouseEventArgs>(e, 701, 702) == null)
                    return;
                if ((GridTagKind)brameDor.Resources.UserControls.DataManager.GetGridElementTag<GridElement>(brameDor.Resources.UserControls.Sidebar.chartStrategy.GetGridPanel<GridCellMouseEventArgs>(e, 905, 906), 177, 159) != GridTagKind.FeedItems)
                    return;
                item = ((GridElement)brameDor.Resources.UserControls.DataManager.GetMouseEventCell<GridCellMouseEventArgs>(e, 609, 'ɷ').GridRow).Tag as ConnectedItemInfo;
                if (item == null)
                    return;
                // The item is stored before the menu is shown so that a later handler can tell
                // which row was clicked; RestartFeedSubscription reads it from here.
                gridHost.ConnectedInfo = item;
                gridContextMenu.Show(Cursor.Position);
            }
            catch { }
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            int tabIndex;
            // Stopping the timer while a refresh runs keeps its interval from elapsing
            // mid-refresh. The finally block turns it back on even if a refresh throws, so
            // periodic refreshing always resumes.
            brameDor.Resources.UserControls.DataManager.SetTimerEnabled<Timer>(refreshTimer, false, '©', 242);
            try
            {
                tabIndex = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(tabControl, 'Ǧ', 403);
                // Tab 0 refreshes the feed grid and tab 1 syncs rows with the cache. Any other
                // index does no work, but the timer is still re-enabled.
                switch (tabIndex)
                {
                    case 0:
                        RefreshFeedGrid();
                        break;
                    case 1:
                        SyncRowsWithCache();
                        break;
                }
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }

        private void ClearInstanceOnClose(object sender, FormClosingEventArgs e)
        {
            // Clears the static Instance when the form closes, so it no longer refers to this
            // form.
            Instance = null;
        }

        private void RestartFeedSubscription(object sender, EventArgs e)
        {
            ConnectedItemInfo item;
            object feed;
            // The stored item is read and cleared before any early return, so each context-menu
            // selection is acted on at most once.
            item = gridHost.ConnectedInfo;
            gridHost.ConnectedInfo = null;
            if (PowerSavingsPanel.AreSameItem<ConnectedItemInfo, ConnectedItemInfo>(item, null, 1011, 'σ'))
                return;
            feed = item.DataFeed;
            if (feed is IDataFeed == false)
            {
                // When the item carries no IDataFeed, a feed is taken from its symbol selection
                // instead. If that also fails, nothing is restarted.
                feed = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.GetDataFeed<SymbolSelection>(item.SymbolSelection, 557, 594);
                if (feed is IDataFeed == false)
                    return;
            }
            // When this check passes, the plain symbol selection is restarted and the multi-leg
            // branch below is skipped.
            if (IcebergStrategyPanel.IsSymbolChanged<SymbolSelection, SymbolSelection>(item.SymbolSelection, null, 'ɦ', 607))
            {
                // Only Subscription and MarketDepth items trigger a restart; any other function
                // does nothing.
                switch (item.Function)
                {
                    case ConnectedItemFunction.Subscription:
                        ((IDataFeed)feed).RestartSubscription(item.SymbolSelection);
                        break;
                    case ConnectedItemFunction.MarketDepth:
                        ((IDataFeed)feed).RestartMarketDepth(item.SymbolSelection);
                        break;
                }
                return;
            }
            // Otherwise the multi-leg symbol is used, and the method stops here if there is none.
            if (item.MultiLegSymbol == null)
                return;
            switch (item.Function)
            {
                case ConnectedItemFunction.Subscription:
                    ((IDataFeed)feed).RestartSubscription(item.MultiLegSymbol);
                    break;
                case ConnectedItemFunction.MarketDepth:
                    ((IDataFeed)feed).RestartMarketDepth(item.MultiLegSymbol);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer. The base class then releases the form itself.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
