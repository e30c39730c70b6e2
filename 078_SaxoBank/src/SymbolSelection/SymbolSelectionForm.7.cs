/*
 * Rebuilds the instrument search results grid from the search box text, the chosen asset type and
 * the chosen exchange, and gathers the symbols the user ticked in that grid. RefreshSearchResults
 * runs a search, turns each result into a row through BuildExchangeRow and nests rows that
 * FindInstrumentRow places under an existing row. OnRefreshTimerElapsed stops the refresh timer
 * before starting that rebuild. ApplyAccountSelection starts a recursive walk that resolves each
 * selected row's Tag into a symbol for the given account and adds it to multipleSelection.
 */
using SaxoBank.Resources.Forms;
using DataFeed;
using SaxoBank;

namespace SymbolSelection
{
    #region class SymbolSelectionForm

    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        #region Methods

        private void RefreshSearchResults()
        {
            try
            {
                // Each of these guards ends the refresh quietly when focus, disposal, a missing
                // handler or state, or an inactive state rules out a rebuild.
                if (MarketOrderPanel.TryFocusControl<System.Windows.Forms.Control>(this, 742, 711)) return;
                if (AccountSettingsControl.IsControlDisposing<System.Windows.Forms.Control>(this, 435, 489)) return;
                if (GridControlSource.systemHandler == null) return;
                if (GridControlSource.CurrentState == null || GridControlSource.CurrentState.SessionState == null) return;
                if (!LoginForm.GetThreadSafeValue<calneVo.ThreadSafeBool>(GridControlSource.CurrentState.IsActive, 1001, 1003)) return;

                // Off the UI thread the grid is left alone: ReloadAccounts is posted to the UI
                // thread and this call returns without searching.
                if (InvokeRequired)
                {
                    BeginInvoke(new System.Windows.Forms.MethodInvoker(ReloadAccounts));
                    return;
                }
            }
            catch
            {
                return;
            }

            bool dataUpdateStarted = false;
            try
            {
                // Keeps the column disabled while rows are rebuilt. It is enabled again when the
                // run ends, whether it succeeds, the text is too short, or it throws.
                GridControlSource.containerCol1.Enabled = false;
                // A blank entry or one under three characters, such as "ab", empties the grid
                // instead of searching.
                if (string.IsNullOrWhiteSpace(searchBox.Text) || searchBox.Text.Length < 3)
                {
                    MarginOverviewPanel.ClearContainerRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(GridControlSource.resultsGrid.PrimaryGrid, '\u01e4', 468);
                    GridControlSource.containerCol1.Enabled = true;
                    return;
                }
                System.Windows.Forms.Application.UseWaitCursor = true;
                // DoEvents lets the wait cursor show before the search blocks the UI thread.
                System.Windows.Forms.Application.DoEvents();

                // Both filters are optional: a null asset type or exchange id means that filter is
                // not applied.
                SaxoBank.AssetType? assetType = null;
                string exchangeId = null;
                object selectedAssetType = assetTypeCombo.SelectedItem;
                if (selectedAssetType is SaxoBank.AssetType)
                {
                    assetType = (SaxoBank.AssetType)selectedAssetType;
                }

                var selectedExchange = exchangeCombo.SelectedItem as ExchangeDescription;
                if (selectedExchange != null)
                {
                    exchangeId = selectedExchange.ExchangeID;
                }

                string keyWords = BenchmarkGridPanel.NormalizeString<string>(BenchmarkGridPanel.NormalizeString<string>(searchBox.Text, 197, 154), 455, 409);

                System.Collections.Generic.List<SearchInstrumentsDescription> resultElements = null;
                // A chosen asset type sends the query to FilterInstruments; otherwise
                // SearchInstruments runs with only the exchange and keywords.
                if (assetType.HasValue)
                {
                    resultElements = FilterInstruments(assetType.Value, exchangeId, keyWords);
                }
                else
                {
                    resultElements = SearchInstruments(exchangeId, keyWords);
                }

                MarginOverviewPanel.ClearContainerRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(GridControlSource.resultsGrid.PrimaryGrid, '\u0218', 552);
                // BeginDataUpdate is paired with EndDataUpdate below. If an exception is thrown
                // between them, EndDataUpdate is called from the catch block.
                GridControlSource.resultsGrid.PrimaryGrid.BeginDataUpdate();
                dataUpdateStarted = true;

                if (resultElements != null)
                {
                    // The list is sorted before any rows are built, so rows are added in the
                    // sorted order.
                    SortInstruments(ref resultElements);

                    // Records which instruments already have a top-level row so the second pass
                    // can skip them.
                    var addedInstruments = new System.Collections.Generic.List<SearchInstrumentsDescription>();
                    foreach (var element in resultElements)
                    {
                        // The pattern check also skips null entries in the list.
                        if (element is SearchInstrumentsDescription instrument)
                        {
                            // First pass: instruments for which ContainsInstrument holds become
                            // top-level rows, so that the second pass can hang other rows under
                            // them.
                            if (ContainsInstrument(instrument, resultElements))
                            {
                                var row = BuildExchangeRow(instrument);
                                if (row != null)
                                {
                                    GridControlSource.resultsGrid.PrimaryGrid.Rows.Add(row);
                                    addedInstruments.Add(instrument);
                                }
                            }

                        }
                    }

                    // Second pass: each remaining instrument goes under the row FindInstrumentRow
                    // returns, or at top level when none is found.
                    foreach (var element in resultElements)
                    {
                        if (element is SearchInstrumentsDescription && !addedInstruments.Contains(element))
                        {
                            DevComponents.DotNetBar.SuperGrid.GridRow row = BuildExchangeRow(element);
                            if (row == null) continue;

                            var parentRow = FindInstrumentRow(element, null) as DevComponents.DotNetBar.SuperGrid.GridRow;
                            if (parentRow != null)
                            {
                                parentRow.Rows.Add(row);
                            }
                            else
                            {
                                GridControlSource.resultsGrid.PrimaryGrid.Rows.Add(row);
                            }
                        }
                    }
                }

                // Expanding every row keeps nested results visible without extra clicks.
                GridControlSource.resultsGrid.PrimaryGrid.ExpandAll();
                GridControlSource.resultsGrid.PrimaryGrid.EndDataUpdate();
                GridControlSource.containerCol1.Enabled = true;
            }
            catch (System.Exception exc)
            {
                zalneBex.Logger.DFSaxo.Error(exc);
                // EndDataUpdate is called only when BeginDataUpdate ran, so a failure before that
                // point does not end an update that never started.
                if (dataUpdateStarted) GridControlSource.resultsGrid.PrimaryGrid.EndDataUpdate();
                GridControlSource.containerCol1.Enabled = true;
            }
            finally
            {
                // These steps run on every path after the guards, including the short-text return:
                // focus goes back to the search box and the wait cursor is cleared.
                searchBox.Focus();
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Returns null when the instrument is null, when the state has no exchange list, or when
        /// building fails; callers then skip that instrument.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridRow BuildExchangeRow(SearchInstrumentsDescription stock)
        {
            object exchange;
            try
            {

                if (stock == null) return null;

                // The label starts as the instrument's own exchange name.
                exchange = stock.ExchangeName;

                if (GridControlSource.CurrentState.Exchanges == null) return null;

                // A known exchange with the same ExchangeCode supplies its Name as the label.
                var exchangeDescription = System.Linq.Enumerable.FirstOrDefault(GridControlSource.CurrentState.Exchanges, item => item.ExchangeCode == stock.ExchangeCode);

                if (exchangeDescription is ExchangeDescription)
                {
                    exchange = (exchangeDescription as ExchangeDescription).Name;
                }
                else if (string.IsNullOrWhiteSpace(stock.ExchangeID) == false)
                {
                    exchange = BenchmarkGridPanel.NormalizeString<string>(exchange as string + " / " + stock.ExchangeID, 450, 413);
                }

                // Cells are description, symbol, currency, exchange label, asset type text (empty
                // when unset) and identifier.
                var row = new DevComponents.DotNetBar.SuperGrid.GridRow(
                    stock.Description, stock.Symbol, stock.CurrencyCode, exchange as string, stock.AssetType == null ? string.Empty : stock.AssetType.Value.ToString(), stock.Identifier)
                {
                    Tag = stock
                };

                return row;
            }
            catch (System.Exception ex)
            {
                exchange = ex;
                zalneBex.Logger.DFSaxo.Error(exchange as System.Exception);
                return null;
            }
        }

        private void OnRefreshTimerElapsed(object state)
        {
            {
                // Setting both due time and period to Infinite stops the timer, so it does not
                // fire again while this refresh runs.
                if (refreshTimer != null) refreshTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                // A System.Threading.Timer calls back on a thread-pool thread, so
                // RefreshSearchResults will normally take its InvokeRequired branch here.
                RefreshSearchResults();
            }
        }

        private void ApplyAccountSelection(SaxoBank.AccountDetails account)
        {
            if (account == null) return;
            // The walk starts at the grid's top-level rows and descends into child rows.
            CollectSelectedSymbols(account, GridControlSource.resultsGrid.PrimaryGrid.Rows);
        }

        private void CollectSelectedSymbols(SaxoBank.AccountDetails account, DevComponents.DotNetBar.SuperGrid.GridItemsCollection multipleRow = null)
        {
            if (account == null) return;
            if (multipleRow == null) return;
            foreach (DevComponents.DotNetBar.SuperGrid.GridElement rows in multipleRow)
            {
                // The direct cast throws for an element that is not a GridRow; the check below
                // then skips null elements.
                DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow)rows;
                if (row == null) continue;
                bool isSelected = GridItem.IsRowSelected<DevComponents.DotNetBar.SuperGrid.GridContainer>(row, '\u00ac', '\u00f8');
                // Only rows tagged with an instrument are considered; any other row is skipped
                // together with its child rows.
                if (row.Tag is SearchInstrumentsDescription)
                {
                    SearchInstrumentsDescription stock = (row.Tag as SearchInstrumentsDescription);
                    if (isSelected)
                    {
                        // A selected row adds its resolved symbol only when ResolveSymbol yields a
                        // DataFeed.SymbolSelection.
                        var sel = ResolveSymbol(stock, account) as DataFeed.SymbolSelection;
                        if (!ReferenceEquals(sel, null))
                        {
                            multipleSelection.Add(sel);
                        }
                    }
                    // Child rows are visited whether or not their parent row is selected.
                    CollectSelectedSymbols(account, row.Rows);
                }
                else continue;
            }
        }

        #endregion Methods
    }

    #endregion class SymbolSelectionForm
}
