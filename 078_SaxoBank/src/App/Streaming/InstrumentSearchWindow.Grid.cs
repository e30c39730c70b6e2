/*
 * Fills the instrument search results grid from the search box text, the asset-type combo box and
 * the exchange combo box, and collects the user's selected rows into symbol selections for an
 * account. PopulateGrid gets instruments either from SearchInstruments (when an asset type is
 * chosen) or from FilterCachedInstruments, then builds rows with CreateInstrumentRow in two
 * passes, nesting some rows under parents found by FindGridRow. ScheduleSearch is a timer callback
 * that stops the timer and then repopulates. CollectAccountSymbols walks the row tree and reads
 * back the instrument stored in each row's Tag, adding the results to multipleSelection.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

namespace App.Streaming
{
    internal sealed partial class InstrumentSearchWindow : DataFeed.SymbolSelectionWindow
    {
#pragma warning disable 1591

        /// <summary>
        /// Rebuilds the results grid, giving up quietly unless the client, the bank and its
        /// preloaded instrument data are ready; any exception in these checks also ends the call
        /// without touching the grid.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                if (AccountDetailsControl.GetInvokeRequired<Control>(this, 732, '\u029A'))
                    return;
                if (MarginOverviewPanel.IsControlDisposing<Control>(this, 212, 165))
                    return;
                if (searchState.RestClient == null)
                    return;
                if (searchState.Bank == null)
                    return;
                if (searchState.Bank.instrumentsByAssetType == null)
                    return;
                if (!GridPanelConfigurator.GetThreadSafeValue<calneVo.ThreadSafeBool>(searchState.Bank.Preloaded, 484, '\u01C4'))
                    return;

                // When called from a worker thread (for example the timer), the work is re-posted
                // to the UI thread through OnFilterChanged instead of running here.
                if (InvokeRequired)
                {
                    PayloadAttribute.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(OnFilterChanged), '\u014A', '\u014B');
                    return;
                }
            }
            catch
            {
                return;
            }

            // Tracks whether a grid data update has begun, so the error path ends it only when it
            // was started.
            bool updating = false;
            try
            {
                StreamingClient.SetEnabled<Control>(searchState.HeaderPanel, false, 126, 109);

                // Searches need at least three characters: "ab" clears the grid, re-enables the
                // header and returns, while "abc" continues; the outer finally still runs on this
                // early return.
                if (ClientDetailsPanel.IsNullOrEmptyString<string>(CodeMarkerAttribute.GetControlText<Control>(searchState.SearchTextBox, '\u0148', '\u0107'), '3', 16)
                    || BalanceDetailsControl.GetStringLength<string>(CodeMarkerAttribute.GetControlText<Control>(searchState.SearchTextBox, '\u0176', '\u0139'), 933, 952) < 3)
                {
                    ComboBoxHelper.Clear<GridContainer>(ControlFinder.Ⴄ<SuperGridControl>(resultsGrid, 808, 817), 491, 422);
                    StreamingClient.SetEnabled<Control>(searchState.HeaderPanel, true, 482, 497);
                    return;
                }

                //Wait Cursor
                AccountDetailsPanel.SetUseWaitCursor(true, '\u02FF', 693);
                // Events are pumped so the wait cursor shows before the possibly slow search.
                GridPanelConfigurator.ProcessPendingEvents('\u0399', 973);

                AssetType? assetType = null;
                string exchangeId = null;
                // An asset type counts as chosen only when the selected item is an AssetType
                // value; any other item leaves assetType null.
                object selectedAssetType = AccountDetailsPanel.GetSelectedItem<ComboBox>(searchState.CurrencyComboBox, '\u00D8', '\u00A3');

                if (selectedAssetType is AssetType)
                    assetType = (AssetType)selectedAssetType;

                ExchangeDescription exchange = AccountDetailsPanel.GetSelectedItem<ComboBox>(exchangeComboBox, '\t', 'r') as ExchangeDescription;
                if (exchange != null)
                    exchangeId = exchange.ExchangeID;

                // The keyword is the trimmed, lower-cased search text.
                string keyword = AppHelpers.ToLowerText<string>(BracketOrderPanel.TrimToString<string>(CodeMarkerAttribute.GetControlText<Control>(searchState.SearchTextBox, '\u0317', '\u0358'), 677, '\u02C5'), '\u01C5', '\u01EC');

                List<SearchInstrumentsDescription> instruments = null;
                // With an asset type chosen, SearchInstruments is called; otherwise the search
                // runs over cached instruments, filtered by exchange and keyword.
                if (assetType.HasValue)
                {
                    instruments = SearchInstruments(assetType.Value, exchangeId, keyword);
                }
                else
                {
                    instruments = FilterCachedInstruments(exchangeId, keyword);
                }

                // Old rows are removed before the update begins, so a null result list leaves an
                // empty grid.
                ComboBoxHelper.Clear<GridContainer>(ControlFinder.Ⴄ<SuperGridControl>(resultsGrid, 528, 521), 616, 549);
                BalanceDetailsControl.BeginGridUpdate<GridPanel>(ControlFinder.Ⴄ<SuperGridControl>(resultsGrid, 292, 317), '\u01F7', 467);
                updating = true;

                if (instruments != null)
                {
                    SortInstruments(ref instruments);

                    // Records instruments placed in the first pass so the second pass skips them.
                    List<SearchInstrumentsDescription> added = new List<SearchInstrumentsDescription>();
                    foreach (SearchInstrumentsDescription instrument in instruments)
                    {
                        if (instrument == null)
                            continue;
                        // First pass adds only instruments that MatchesInstrument accepts, as
                        // top-level rows.
                        if (!MatchesInstrument(instrument, instruments))
                            continue;

                        GridRow row = CreateInstrumentRow(instrument);
                        if (row != null)
                        {
                            SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetGridItems<GridContainer>(ControlFinder.Ⴄ<SuperGridControl>(resultsGrid, 703, 678), 728, 738).Add(row);
                            added.Add(instrument);
                        }
                    }

                    // Second pass places every remaining instrument under the row FindGridRow
                    // returns, or at top level when none is found.
                    foreach (SearchInstrumentsDescription instrument in instruments)
                    {
                        if (instrument == null || added.Contains(instrument))
                            continue;

                        GridRow row = CreateInstrumentRow(instrument);
                        if (row == null)
                            continue;

                        GridRow parent = FindGridRow(instrument, null) as GridRow;
                        if (parent != null)
                            parent.Rows.Add(row);
                        else
                            resultsGrid.PrimaryGrid.Rows.Add(row);
                    }
                }

                resultsGrid.PrimaryGrid.ExpandAll();
                // The flag is cleared before EndDataUpdate so that an exception thrown by
                // EndDataUpdate itself does not make the catch block end the update a second time.
                updating = false;
                resultsGrid.PrimaryGrid.EndDataUpdate();

                // The header is re-enabled here on success and in the catch block after an exception.
                searchState.HeaderPanel.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown; the grid keeps whatever rows were added
                // before the failure.
                zalneBex.Logger.DFSaxo.Error(ex);
                try
                {
                    if (updating)
                        resultsGrid.PrimaryGrid.EndDataUpdate();
                }
                finally
                {
                    searchState.HeaderPanel.Enabled = true;
                }
            }
            finally
            {
                // Runs on success, failure and the short-text return: focus goes back to the
                // search box and the wait cursor is turned off.
                searchState.SearchTextBox.Focus();
                Application.UseWaitCursor = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Convert Instrument Descirption to Table Row
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        private GridRow CreateInstrumentRow(SearchInstrumentsDescription instrument)
        {
            // Returns the new row, or null when the instrument is null or building the row throws;
            // callers skip null rows.
            GridRow result;
            try
            {
                if (instrument == null)
                    return null;

                string exchangeName = instrument.ExchangeName;
                // A missing exchange name is looked up in the bank's exchange list by exchange ID;
                // if nothing matches, the name stays empty.
                if (ClientDetailsPanel.IsNullOrEmptyString<string>(exchangeName, '\u0113', 304))
                {
                    ExchangeDescription exchange = null;
                    if (searchState.Bank.exchanges != null)
                        exchange = searchState.Bank.exchanges.FirstOrDefault(a => a.ExchangeID == instrument.ExchangeID);
                    if (exchange != null)
                        exchangeName = exchange.Name;
                }

                // When an exchange ID exists, the displayed exchange text is rebuilt from a format
                // string with the name and the ID, then trimmed.
                if (!ClientDetailsPanel.IsNullOrEmptyString<string>(instrument.ExchangeID, '\u00FB', 216))
                {
                    exchangeName = BracketOrderPanel.TrimToString<string>(
                        FrmSymbolSelection.FormatText<object, object, string>(DocumentRecord.DecodeString(151593444, null, 2), exchangeName, instrument.ExchangeID, 268, 362),
                        446, '\u01DE');
                }

                // Cell order is description, symbol, currency, exchange, asset type (empty when
                // unset) and identifier.
                GridRow row = new GridRow(instrument.Description, instrument.Symbol, instrument.CurrencyCode, exchangeName,
                                          instrument.AssetType.HasValue ? instrument.AssetType.Value.ToString() : String.Empty,
                                          instrument.Identifier);
                // The instrument is kept in Tag so CollectAccountSymbols can recover it from a
                // selected row.
                row.Tag = instrument;
                result = row;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Timer callback: the timer is set to Infinite first so it does not fire again while this
        /// search runs; PopulateGrid then re-posts itself to the UI thread.
        /// </summary>
        private void ScheduleSearch(object state)
        {
            if (searchState.RefreshTimer != null)
                AppHelpers.Change<System.Threading.Timer>(searchState.RefreshTimer, Timeout.Infinite, Timeout.Infinite, 180, '\u00CC');

            PopulateGrid();
        }

        /// <summary>
        /// Starts the recursive walk at the grid's top-level rows.
        /// </summary>
        private void ShowAccountSymbols(AccountDetails account)
        {
            if (account == null)
                return;

            CollectAccountSymbols(account, ((GridContainer)ControlFinder.Ⴄ<SuperGridControl>(resultsGrid, 353, 376)).Rows);
        }

        /// <summary>
        /// Depth-first walk over a row collection and all nested rows; a null collection ends that
        /// branch.
        /// </summary>
        private void CollectAccountSymbols(AccountDetails account, GridItemsCollection items = null)
        {
            if (account == null)
                return;
            if (items == null)
                return;

            foreach (GridElement element in items)
            {
                GridRow row = (GridRow)element;
                if (row == null)
                    continue;

                //we are only interested in the selected rows
                if (DocumentRecord.IsGridSelected<GridContainer>(row, 365, '\u010F'))
                {
                    // Selected rows without a SearchInstrumentsDescription tag are passed over but
                    // still descended into.
                    SearchInstrumentsDescription instrument = TradeRecord.GetGridElementTag<GridElement>(row, 30, 64) as SearchInstrumentsDescription;
                    if (instrument != null)
                    {
                        object selection = SelectSymbol(instrument, account);
                        // The selection is added only when AreSymbolSelectionsDifferent reports it
                        // differs from null.
                        if (ClientDetailsPanel.AreSymbolSelectionsDifferent<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection as DataFeed.SymbolSelection, null, 890, 892))
                            multipleSelection.Add((DataFeed.SymbolSelection)selection);
                    }
                }

                // Child rows are visited whether or not the parent is selected, so selected rows
                // nested in the second pass are also found.
                CollectAccountSymbols(account, SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetGridItems<GridContainer>(row, 842, 880));
            }
        }
#pragma warning restore 1591
    }
}
