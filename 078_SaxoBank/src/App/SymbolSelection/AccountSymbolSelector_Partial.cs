/*
 * Preselects a tree node that matches an incoming symbol selection, loads search results into an
 * instrument grid on the UI thread, and on confirmation gathers the chosen rows from whichever tab
 * is active. Gathered rows go into the shared multipleSelection list, and Selection is set to its
 * first entry before the dialog closes with OK. Initialize and SetSupportMultiple both end by
 * calling RunPostLoadingActions. LoadInstruments and RefreshTabs re-invoke themselves on the UI
 * thread when called from another thread. Double-clicking a grid cell selects its row and runs the
 * same confirmation path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using zalneBex;

namespace App.SymbolSelection
{
    internal sealed partial class AccountSymbolSelector : SymbolSelectionWindow
    {
        public override void Initialize(DataFeed.SymbolSelection symbolSelection)
        {
            // A null selection or an empty exchange ID returns before RunPostLoadingActions, so
            // the post-loading actions are skipped entirely.
            if (symbolSelection == null)
                return;
            if (string.IsNullOrEmpty(symbolSelection.PrimaryExchange))
                return;

            foreach (Node exchange in ExchangeTree.Nodes)
            {
                if (exchange == null)
                    continue;

                // Only nodes tagged with an ExchangeDescription are considered; nodes with any
                // other tag are passed over.
                if ((exchange.Tag as ExchangeDescription) == null)
                    continue;

                if ((exchange.Tag as ExchangeDescription).ExchangeID != symbolSelection.PrimaryExchange)
                    continue;

                // The matching exchange is expanded even when none of its children turn out to
                // match.
                exchange.Expand();
                foreach (Node isntrument in exchange.Nodes)
                {
                    if (isntrument == null)
                        continue;
                    if ((isntrument.Tag as SearchInstrumentsDescription) == null)
                        continue;

                    if ((isntrument.Tag as SearchInstrumentsDescription).AssetType == null)
                        continue;

                    if ((isntrument.Tag as SearchInstrumentsDescription).Identifier == null)
                        continue;
                    // Matching compares string forms, so a numeric Identifier of 211 matches only
                    // a LocalSymbol of exactly "211".
                    if ((isntrument.Tag as SearchInstrumentsDescription).AssetType.ToString() != symbolSelection.SecurityType)
                        continue;

                    if ((isntrument.Tag as SearchInstrumentsDescription).Identifier.ToString() != symbolSelection.LocalSymbol)
                        continue;

                    ExchangeTree.SelectedNode = isntrument;
                    isntrument.EnsureVisible(eEnsureVisibleOption.Middle);
                    break;
                }
                // Only the first exchange with a matching ID is searched, whether or not an
                // instrument was found in it.
                break;
            }
            RunPostLoadingActions();
        }

        protected override void SetSupportMultiple(bool isMultiple)
        {
            // An unchanged flag returns early, so the post-loading actions do not run again.
            if (isMultiple == supportMultiple) return;

            ExchangeTree.MultiSelect = isMultiple;
            InstrumentGrid.PrimaryGrid.MultiSelect = isMultiple;
            ResultTabItems.gridBookMarks.PrimaryGrid.MultiSelect = isMultiple;
            RunPostLoadingActions();
        }

        private void OnConfirmSelection(object sender, EventArgs e)
        {
            AccountDetails account = ResultTabItems.cmbAccountID.SelectedItem as AccountDetails;
            if (!(account is AccountDetails))
            {
                return;
            }

            // Earlier picks are cleared so that only rows collected by the active tab's handler
            // below are counted.
            Selection = null;
            multipleSelection.Clear();
            if (tabControl.SelectedTab == ResultTabItems.tabItemSearch)
            {
                FillAccountRows(account);
            }

            if (tabControl.SelectedTab == ResultTabItems.tabItemBookMarks)
            {
                LoadAccountDetails(account);
            }

            if (tabControl.SelectedTab == ResultTabItems.tabItemMarketView)
            {
                RefreshAccountRows(account);
            }

            // If nothing was collected, the dialog stays open and Selection remains null.
            if (multipleSelection.Count < 1) return;

            LoadSymbolDetails();

            if (multipleSelection.Count > 0)
                Selection = multipleSelection[0];

            DialogResult = DialogResult.OK;
            Close();
        }

        void LoadInstruments(List<SearchInstrumentsDescription> tradeableInstruments)
        {

            if (tradeableInstruments == null) return;
            if (tradeableInstruments.Count < 1) return;

            // Returning here avoids invoking onto a form that has already been disposed.
            if (IsDisposed) return;

            if (this.InvokeRequired) 
            {
                // Invoke blocks until the call has re-run on the UI thread, where InvokeRequired
                // is false.
                this.Invoke(new MethodInvoker(delegate { this.LoadInstruments(tradeableInstruments); }));

                return;
            }

            InstrumentGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                InstrumentGrid.PrimaryGrid.Rows.Clear();

                // Entries without an Identifier are dropped. The rest are ordered by the position
                // of their asset type in AssetTypeList, then by trade session, exchange and
                // currency. A missing asset type falls back to the enum's default value.
                tradeableInstruments = tradeableInstruments
                                       .Where(v => v.Identifier.HasValue)
                                       .OrderBy(v => AssetTypeList.IndexOf(v.AssetType.GetValueOrDefault()))
                                       .ThenBy(v => v.TradeSessionDescription)
                                       .ThenBy(v => v.ExchangeId)
                                       .ThenBy(v => v.Currency)
                                       .ToList();

                foreach (var tradeableInstrument in tradeableInstruments)
                {
                    var row = BuildInstrumentRow(tradeableInstrument);
                    if (row == null) continue;
                    InstrumentGrid.PrimaryGrid.Rows.Add(row as GridRow);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the grid keeps whatever rows were added
                // before the failure.
                Logger.DFSaxo.Error(ex);
            }
            finally
            {
                // Placed in finally so that every BeginDataUpdate is paired with an end, even
                // after an exception.
                InstrumentGrid.PrimaryGrid.EndDataUpdate();
                // The search tab is shown and selected even when loading failed partway.
                tabControl.SelectedTab = ResultTabItems.tabItemSearch;

                ResultTabItems.tabItemSearch.Visible = true;
            }


        }

        private void FillAccountRows(AccountDetails account)
        {
            if (account == null)
                return;

            CollectSelections(account, InstrumentGrid.PrimaryGrid.Rows);
        }

        void RefreshTabs()
        {
            if (IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshTabsOnUiThread));

                return;
            }
            // This is the reverse of LoadInstruments: the bookmarks tab takes focus and the search
            // tab is hidden.
            tabControl.SelectedTab = ResultTabItems.tabItemBookMarks;

            ResultTabItems.tabItemSearch.Visible = false;

        }
        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e != null && e.GridCell != null && e.GridCell.GridRow != null)
            {

                InstrumentGrid.PrimaryGrid.Select(e.GridCell.GridRow);
                // Pending messages are processed here, so the row selection is handled before
                // OnConfirmSelection reads the grid.
                Application.DoEvents();
                OnConfirmSelection(this, EventArgs.Empty);
            }


        }
    }
}
