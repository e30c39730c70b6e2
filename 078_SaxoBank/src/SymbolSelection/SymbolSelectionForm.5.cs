/*
 * Gathers checked instrument nodes from the symbol tree into multipleSelection for an account,
 * reacts to the search, refresh, filter and key events, and accepts a row on double-click. It also
 * filters the instrument lists held in GridControlSource.Instruments.ByAssetType by exchange and
 * query text, and sorts them. Search and refresh clicks and filter changes all call
 * RefreshSearchResults. Typing instead reschedules refreshTimer.
 */
namespace SymbolSelection
{
    using DataFeed;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using AccountDetails = SaxoBank.AccountDetails;
    using AssetType = SaxoBank.AssetType;
    using SearchInstrumentsDescription = SaxoBank.SearchInstrumentsDescription;

    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Each top-level node is scanned in turn. A null account collects nothing.
        /// </summary>
        private void CollectAccountSymbols(AccountDetails account)
        {
            if (account == null)
                return;

            foreach (Node node in symbolTree.Nodes)
            {
                if (node != null)
                    CollectNodeSymbols(account, node);
            }
        }

        /// <summary>
        /// Depth-first walk. A checked node whose Tag is a SearchInstrumentsDescription is resolved
        /// and added, and its children are not visited. Any other node that has children is
        /// descended into. Entries are appended to multipleSelection without any duplicate check.
        /// </summary>
        private void CollectNodeSymbols(AccountDetails account, Node parent)
        {
            if (account == null || parent == null)
                return;

            foreach (Node node in parent.Nodes)
            {
                if (node == null)
                    continue;

                SearchInstrumentsDescription description = node.Tag as SearchInstrumentsDescription;
                if (description != null && node.Checked)
                {
                    // If ResolveSymbol yields something that is not a DataFeed.SymbolSelection,
                    // the node is skipped without notice.
                    DataFeed.SymbolSelection selection = ResolveSymbol(description, account) as DataFeed.SymbolSelection;
                    if (selection != null)
                        multipleSelection.Add(selection);
                }
                else if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    CollectNodeSymbols(account, node);
                }
            }
        }

        private void HandleSearchClick(object sender, EventArgs e) => RefreshSearchResults();

        private void HandleRefreshClick(object sender, EventArgs e) => RefreshSearchResults();

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Enter does not start a search. It only clears the primary grid's rows when the
            // search box is empty.
            if (e.KeyCode == Keys.Return)
            {
                if (string.IsNullOrEmpty(searchBox.Text))
                    beeUI.beeSuperGrid.ClearRowsForContainer(GridControlSource.Grid.PrimaryGrid);
                return;
            }

            // Every other key moves the timer's next tick to 500 ms from now, repeating every 500
            // ms, so steady typing keeps pushing that tick back.
            if (refreshTimer != null)
                refreshTimer.Change(500, 500);
        }

        private void HandleFilterChanged(object sender, EventArgs e) => RefreshSearchResults();

        private void HandleCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                return;

            // The double-clicked row is made the selection before the accept handler runs.
            // DoEvents pumps pending messages in between.
            GridControlSource.Grid.PrimaryGrid.Select((GridContainer)e.GridCell.GridRow);
            Application.DoEvents();
            HandleAcceptClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null when the instrument store or the asset type's list is missing, or when an
        /// exception occurs, which is logged. The exchange filter applies only to a non-empty
        /// exchange, while the query filter always runs. The result is a new list.
        /// </summary>
        private List<SearchInstrumentsDescription> FilterInstruments(AssetType assetType, string exchange, string query)
        {
            SearchFilterState state = new SearchFilterState()
            {
                Exchange = exchange,
                Query = query
            };
            try
            {
                if (GridControlSource.Instruments == null || GridControlSource.Instruments.ByAssetType == null)
                    return null;

                List<SearchInstrumentsDescription> instruments;
                if (!GridControlSource.Instruments.ByAssetType.TryGetValue(assetType, out instruments) || instruments == null)
                    return null;

                if (!string.IsNullOrEmpty(state.Exchange))
                    instruments = instruments.Where(state.MatchesExchange).ToList();

                return instruments.Where(state.MatchesQuery).ToList();
            }
            catch (Exception ex)
            {
                ClientDetailsControl.GetLogger(150, 253).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Like FilterInstruments, but over every asset type, concatenated in dictionary
        /// enumeration order. Null lists are skipped. An empty list means no matches, while null
        /// means no store or an error.
        /// </summary>
        private List<SearchInstrumentsDescription> SearchInstruments(string exchange, string query)
        {
            SortState state = new SortState()
            {
                Exchange = exchange,
                Query = query
            };
            try
            {
                if (GridControlSource.Instruments == null || GridControlSource.Instruments.ByAssetType == null)
                    return null;

                List<SearchInstrumentsDescription> result = new List<SearchInstrumentsDescription>();
                foreach (KeyValuePair<AssetType, List<SearchInstrumentsDescription>> entry in GridControlSource.Instruments.ByAssetType)
                {
                    List<SearchInstrumentsDescription> instruments = entry.Value;
                    if (instruments == null)
                        continue;

                    if (!string.IsNullOrEmpty(state.Exchange))
                        instruments = instruments.Where(state.MatchesExchange).ToList();

                    instruments = instruments.Where(state.MatchesQuery).ToList();
                    result.AddRange(instruments);
                }
                return result;
            }
            catch (Exception ex)
            {
                ClientDetailsControl.GetLogger(365, 262).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The ref parameter replaces the caller's list with a new one, and null or empty input is
        /// left untouched. Options are dropped, then items are ordered by group index, then by the
        /// listing-match key descending, then by description, currency and exchange id.
        /// </summary>
        private static void SortInstruments(ref List<SearchInstrumentsDescription> instruments)
        {
            if (instruments == null || instruments.Count < 1)
                return;

            instruments = instruments
                .Where(Filters.Instance.IsInstrumentNotOption)
                .OrderBy(Filters.Instance.GetInstrumentGroupIndex)
                .ThenByDescending(Filters.Instance.IsListingMatchingIdentifier)
                .ThenBy(Filters.Instance.GetInstrumentDescriptionAlt)
                .ThenBy(Filters.Instance.GetInstrumentCurrencyAlt)
                .ThenBy(Filters.Instance.GetInstrumentExchangeIdAlt)
                .ToList();
        }
    }
}
