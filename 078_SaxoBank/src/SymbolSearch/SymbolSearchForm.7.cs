/*
 * Builds the rows of the symbol search grid, turns the user's selection into symbols, and loads
 * instrument data for the form. Each result row keeps its source SearchInstrumentsDescription in
 * Tag. CollectSelectedSymbols walks the grid recursively, reads that Tag back and adds the
 * resolved symbols to multipleSelection. LoadInstruments then requests detailed info for that
 * selection and blocks while pumping UI messages. LoadAllInstruments waits on saxoClient.ah, fills
 * the grid or refreshes the tabs, rebuilds the tree, clears loading and runs the post-loading
 * actions in that order.
 */
using SaxoBank.Resources.Forms;
namespace SymbolSearch
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using SaxoBank;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using DataFeed;
    using zalneBex;
    using beeUI;
    using System.Threading;
    using calneVo;

    internal sealed partial class SymbolSearchForm : SymbolSelectionWindow
    {
        static SymbolSearchForm()
        {
            // Holds the ten option asset types; each of them also appears in the 23-entry
            // AssetTypes list below.
            AssetTypes2 = new AssetType[10]
 {
     AssetType.CfdIndexOption,
     AssetType.FuturesOption,
     AssetType.FxBinaryOption,
     AssetType.FxKnockInOption,
     AssetType.FxKnockOutOption,
     AssetType.FxNoTouchOption,
     AssetType.FxOneTouchOption,
     AssetType.FxVanillaOption,
     AssetType.StockIndexOption,
     AssetType.StockOption
 };
            AssetTypes = new List<AssetType>
 {
     AssetType.StockIndex,
     AssetType.Stock,
     AssetType.ContractFutures,
     AssetType.FuturesStrategy,
     AssetType.CfdOnIndex,
     AssetType.CfdOnStock,
     AssetType.CfdOnFutures,
     AssetType.FxSpot,
     AssetType.Bond,
     AssetType.StockIndexOption,
     AssetType.StockOption,
     AssetType.FuturesOption,
     AssetType.CfdIndexOption,
     AssetType.FxForwards,
     AssetType.FxVanillaOption,
     AssetType.FxBinaryOption,
     AssetType.FxKnockInOption,
     AssetType.FxKnockOutOption,
     AssetType.FxNoTouchOption,
     AssetType.FxOneTouchOption,
     AssetType.ManagedFund,
     AssetType.MutualFund,
     AssetType.Cash
 };
        }

        private GridRow CreateResultRow(SearchInstrumentsDescription c)
        {
            try
            {
                if (c == null)
                    return null;

                // When the result has no exchange name, the name is looked up in saxoClient.ae by
                // ExchangeID instead.
                var exchange = c.ExchangeName;

                object Function()
                {
                    var r = saxoClient.ae.FirstOrDefault(x => x.ExchangeID == c.ExchangeID);
                    return r;
                }

                if (string.IsNullOrEmpty(exchange))
                {
                    // If there is no exchange name and nothing to look it up in, no row is built
                    // and the result is skipped.
                    if (saxoClient.ae == null)
                        return null;

                    var r = Function();
                    if (r is ExchangeDescription desc)
                        exchange = desc.Name;
                }

                // When an ExchangeID exists, the shown text combines the name and the ID through
                // the format string, even if the name is still empty.
                if (!string.IsNullOrEmpty(c.ExchangeID))
                    exchange = string.Format(FrmSymbolSelection.Ⴃ(2, typeof(PriceSubscriptionResponse), 781019035), exchange, c.ExchangeID);

                // The columns are description, symbol, currency, exchange, asset type (empty when
                // unset) and identifier.
                var rd = new GridRow(c.Description, c.Symbol, c.CurrencyCode, exchange as string, c.AssetType?.ToString() ?? string.Empty, c.Identifier);
                // CollectSelectedSymbols reads this Tag back to recover the search result behind a
                // selected row.
                rd.Tag = c;
                return rd;
            }
            catch (Exception e)
            {
                // Any failure is logged and yields null, so callers must handle a missing row.
                Logger.DFSaxo.Error(e);
                return null;
            }
        }

        private void StopRefreshTimer(object c)
        {
            if (refreshTimer != null)
            {
                refreshTimer.Change(-1, -1);
            }
            ReloadInstruments();
        }

        private void RefreshForAccount(AccountDetails c)
        {
            if (c == null)
                return;
            // Starts the recursive walk at the top-level rows; resolved symbols are appended to
            // multipleSelection.
            CollectSelectedSymbols(c, resultsGrid.PrimaryGrid.Rows);
        }

        private void CollectSelectedSymbols(AccountDetails c, GridItemsCollection e = null)
        {
            if (c == null)
                return;
            if (e == null)
                return;

            foreach (var e0 in e)
            {
                var t = (GridRow)e0;

                // Only selected rows are resolved; child rows are always visited, so a selected
                // child under an unselected parent is still found.
                if (t is GridRow && t.IsSelected)
                {
                    var s1 = t.Tag as SearchInstrumentsDescription;

                    // Rows whose Tag is not a SearchInstrumentsDescription are passed over, and so
                    // are results that resolve to null.
                    var s = s1 == null ? null : ResolveSymbol(s1, c);
                    if (s != null)
                        multipleSelection.Add(s);
                }

                CollectSelectedSymbols(c, t.Rows);
            }
        }

        private SymbolSelection ResolveSymbol(SearchInstrumentsDescription c, AccountDetails e)
        {
            if (c == null)
                return null;
            return c.GetSymbol(saxoClient, e);
        }

        private void LoadInstruments()
        {
            AccountDetails accountDetails;
            // Uses the selected item as the account only when it is AccountDetails; otherwise the
            // request runs with a null account.
            if (FlagTable.Ⴃ.SelectedItem is AccountDetails msd)
                accountDetails = msd;
            else
                accountDetails = null;

            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();

            // The flag sits in a shared object so that the callback can set it and the wait loop
            // below can poll it.
            var progress = new { Flag = new ThreadSafeBool(false) };

            using (var cn = new System.Threading.CancellationTokenSource())
            {
                void Callback()
                {
                    progress.Flag.Value = true;
                }

                try
                {
                    SearchInstrumentsDescription.GetDetailedSymbolsInfo(multipleSelection, saxoClient, accountDetails, Callback, cn);

                    var s = Environment.TickCount;
                    // Blocks until the callback signals, pumping UI messages every 10 ms. After
                    // 30000 ms it requests cancellation on each pass but keeps waiting for the
                    // callback.
                    while (!progress.Flag.Value)
                    {
                        if (Environment.TickCount - s > 30000)
                        {
                            cn?.Cancel();
                        }

                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                }
                finally
                {
                    // The wait cursor is reset in finally, so an exception in the request still
                    // restores the normal cursor.
                    System.Windows.Forms.Application.UseWaitCursor = false;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        private void LoadAllInstruments()
        {
            if (saxoClient == null)
                return;

            // Blocks the calling thread in 50 ms steps until saxoClient.ah.Value becomes true.
            while (!saxoClient.ah.Value)
                Task.Delay(50).Wait();

            if (saxoClient != null)
            {
                List<SearchInstrumentsDescription> c = null;
                if (saxoClient.ai != null)
                    c = saxoClient.ai.ႰႤ(saxoClient, 15);

                if (c != null)
                {
                    // A non-empty list fills the grid, an empty list only refreshes the tabs, and
                    // a null list does neither.
                    if (c.Count >= 1)
                        PopulateGrid(c);
                    else
                        RefreshTabs();
                }
            }

            // Runs whatever the outcome of the fetch, so the tree is rebuilt and loading is
            // cleared before the post-loading actions run.
            RebuildTree();
            loading.Value = false;
            RunPostLoadingActions();
        }

        private void RebuildGrid()
        {
            RefreshTabs();
        }

        private void RebuildTreeOnUiThread()
        {
            RebuildTree();
        }

        private void DisposeTimer()
        {
            ReloadInstruments();
        }
    }

}
