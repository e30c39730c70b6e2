/*
 * Adds symbol rows to the watchlist grid and removes rows with their descendants.
 * AddPortfolioSymbols chooses connected data feeds and starts an asynchronous open-positions
 * request on each. All of these requests share one GridResources state, whose LoadPositions method
 * is the completion callback. AddSymbolEntries lets the user pick from portfolio items and adds
 * rows for symbols not yet present. AddSymbols adds rows for symbols picked from one feed.
 * ProcessGridRow removes a row and everything under it, optionally releasing subscriptions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region Methods

        public override void AddPortfolioSymbols()
        {
            var state = new GridResources();
            state.Owner = this;

            List<IDataFeed> dataFeeds = null;

            // The picker appears only when more than one feed is connected; otherwise every
            // non-null connected feed is used without asking, so with none the check below
            // returns.
            if (DataManager.ConnectedDataFeeds.Count > 1)
            {
                using (var frmDataFeeds = new FrmSelectDatafeedMultiple(null))
                {
                    if (frmDataFeeds.ShowDialog() != DialogResult.OK)
                        return;

                    dataFeeds = frmDataFeeds.GetSelection();
                }
            }
            else
            {
                dataFeeds = new List<IDataFeed>();
                foreach (var dataFeed in DataManager.ConnectedDataFeeds)
                    if (dataFeed.Value != null)
                        dataFeeds.Add(dataFeed.Value);
            }

            if (dataFeeds == null || dataFeeds.Count < 1)
                return;

            List<RowTag> oSelection = new List<RowTag>();
            CollectNestedRowTags(null, ref oSelection);

            state.ProcessCounts = new ConcurrentDictionary<Guid, int>();
            state.Entries = new ConcurrentDictionary<string, PortfolioLoadForm.PortfolioItem>();
            // Pending starts at the number of selected feeds, matching the requests started in the
            // loop below.
            state.Pending = new ThreadSafeLong(dataFeeds.Count);
            state.OnComplete = state.LoadEntries;

            OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted = state.LoadPositions;

            foreach (var datafeed in dataFeeds)
            {
                if (datafeed == null)
                    continue;

                // Each request returns a Guid stored in ProcessCounts with 0; if that key already
                // exists, Cache.Instance.GetGuidOrder computes the new value.
                Guid oGuid = datafeed.GetAllOpenPositionsAsync(onCompleted);
                state.ProcessCounts.AddOrUpdate(oGuid, 0, Cache.Instance.GetGuidOrder);
            }
        }

        private void AddSymbolEntries(List<PortfolioLoadForm.PortfolioItem> entries)
        {
            if (entries == null || entries.Count < 1)
                return;

            List<RowTag> oSelection = new List<RowTag>();
            // Existing rows are gathered first so HasRowForSymbol can skip chosen symbols that
            // already have a row.
            CollectNestedRowTags(null, ref oSelection);

            using (var frmLoad = new PortfolioLoadForm(entries))
            {
                if (frmLoad.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    this.isBusy = true;

                    int i = 0;

                    foreach (var t in frmLoad.SelectedSymbols)
                    {
                        if (HasRowForSymbol(t, oSelection))
                            continue;

                        this.CreateRowForSymbol(t,
                            Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(SettingsKey), 6, 1935499196));

                        i++;

                        // Pumping messages after every tenth created row (10, 20, 30…) keeps the
                        // UI responsive; skipped duplicates don't advance the count.
                        if (i % 10 == 0)
                            Application.DoEvents();
                    }

                    GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, Font);
                }
                catch (Exception oEx)
                {
                    Logger.Main.Error(oEx);
                }
                finally
                {
                    // Clearing isBusy in finally keeps a logged failure from leaving the control
                    // marked busy.
                    this.isBusy = false;
                }
            }
        }

        public override void AddSymbols()
        {
            object oInput = SettingsForm.SelectFeed(
                Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(OrderContext), 2, 1935499192), '͋', 817);

            if (!(oInput is IDataFeed))
                return;

            oInput = (oInput as IDataFeed).SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);

            // The method ends without touching the grid unless a non-empty symbol list comes back.
            if (!(oInput is List<SymbolSelection>))
                return;

            if (((List<SymbolSelection>)oInput).Count < 1)
                return;

            this.isBusy = true;

            var nRow = 0;
            // Unlike AddSymbolEntries, this loop does not call HasRowForSymbol.
            foreach (var oSelSym in (oInput as List<SymbolSelection>))
            {
                this.CreateRowForSymbol(oSelSym,
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ChartRowState), 7, 1935499197));

                nRow++;

                if (nRow % 10 == 0)
                    Application.DoEvents();
            }

            GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, Font);

            this.isBusy = false;
        }

        private void ProcessGridRow(GridRow gridRow, bool release)
        {
            if (gridRow == null)
                return;

            if (release)
            {
                var oTag = gridRow.Tag as RowTag;

                // Release applies only when the tag carries a chart selection with a symbol
                // selection; the tag is cleared and that symbol unsubscribed.
                if (oTag != null &&
                    oTag.ChartSelection != null &&
                    oTag.ChartSelection.SymbolSelection != null)
                {
                    ControlHelpers.ClearRowTag(oTag, 'ƍ', 503);
                    Properties.Resources.UnsubscribeSymbol(oTag.ChartSelection.SymbolSelection, 951, 963);
                }
            }

            // Children are copied first because each recursive call removes its row from
            // gridRow.Rows, which would break enumeration; descendants are removed before their
            // parent.
            List<GridRow> oRows = new List<GridRow>();

            foreach (GridRow oItem in gridRow.Rows)
                oRows.Add(oItem);

            foreach (var row in oRows)
                ProcessGridRow(row, release);

            GridItemsCollection oRxcont = symbolGrid.PrimaryGrid.Rows;
            var oParent = gridRow.Parent as GridRow;

            // A top-level row has no GridRow parent, so it is removed from the primary grid's rows
            // instead.
            if (oParent is GridRow)
                oRxcont = oParent.Rows;

            oRxcont.Remove(gridRow);
        }

        #endregion Methods
    }
}
