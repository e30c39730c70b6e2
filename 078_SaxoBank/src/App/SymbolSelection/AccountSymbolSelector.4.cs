/*
 * Gathers the checked instruments of an exchange tree into the multiple selection for an account,
 * reloads instruments on refresh events, and filters and sorts the instrument lists held in
 * client.ak. LoadAccountDetails walks the top-level tree nodes and hands each to AddNodeSymbols,
 * which recurses through the nested nodes. The refresh request, refresh click and tree refresh
 * handlers each call LoadInstruments, while keystrokes in the grid restart refreshTimer.
 * Double-clicking a row selects it and confirms the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;

namespace App.SymbolSelection
{
    internal sealed partial class AccountSymbolSelector : SymbolSelectionWindow
    {
        /// <summary>
        /// A null account leaves multipleSelection unchanged, and only items of ExchangeTree.Nodes
        /// that are Node instances are visited.
        /// </summary>
        private void LoadAccountDetails(AccountDetails c)
        {
            if (c == null) { return; }
            foreach (var _ in ExchangeTree.Nodes)
                if (_ is Node e)
                    AddNodeSymbols(c, e);
        }

        /// <summary>
        /// Nodes whose Tag is not a SearchInstrumentsDescription act as groups and are recursed
        /// into whether or not they are checked.
        /// </summary>
        private void AddNodeSymbols(AccountDetails c, Node e)
        {
            if (c == null || e == null) return;

            foreach (var _ in e.Nodes)
                if (_ is Node t)
                    if (t.Tag is SearchInstrumentsDescription v)
                    {
                        // An unchecked instrument node is not added, but its children are still
                        // searched, so a checked child under an unchecked parent is still
                        // collected.
                        if (!t.Checked)
                        {
                            if (t.Nodes != null && t.Nodes.Count > 0) // contains child objects
                                AddNodeSymbols(c, t);
                            continue;
                        }

                        var s = CreateSelection(v, c);

                        // CreateSelection can return null, and such nodes are skipped.
                        if (s == null) continue;

                        multipleSelection.Add(s);
                        continue;
                    }
                    else
                        AddNodeSymbols(c, t);
        }

        private void OnRefreshRequested(object c, EventArgs e)
        {
            LoadInstruments();
        }

        private void OnRefreshClicked(object c, EventArgs e)
        {
            LoadInstruments();
        }

        private void OnGridKeyDown(object c, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Enter)
            {
                // Enter never restarts the timer; with an empty search box it also clears the
                // result rows.
                if (string.IsNullOrEmpty(ResultTabItems.SearchBox.Text))
                    beeSuperGrid.ClearRowsForContainer(ResultTabItems.ResultGrid.PrimaryGrid);
                return;
            }
            if (refreshTimer == null) return;
            // Every other key pushes the first timer callback 500 ms into the future, with repeats
            // every 500 ms after that, so typing keeps delaying it.
            refreshTimer.Change(500, 500);
        }

        private void OnTreeRefresh(object c, EventArgs e)
        {
            LoadInstruments();
        }

        private void OnCellDoubleClick(object c, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null) return;
            ResultTabItems.ResultGrid.PrimaryGrid.Select(e.GridCell.GridRow);

            // Lets pending window messages, including the row selection, be processed before the
            // selection is confirmed.
            Application.DoEvents();
            OnConfirmSelection(this, EventArgs.Empty);
        }

        private List<SearchInstrumentsDescription> SearchInstruments(AssetType c, string e, string o)
        {
            List<SearchInstrumentsDescription> v;
            try
            {
                // Returns null when there is no map or no list for this asset type. An empty
                // exchange id skips the exchange filter, but the currency filter always applies,
                // so with o = "USD" only entries whose CurrencyCode is "USD" remain.
                if (client?.ak == null) return null;
                if (!client.ak.TryGetValue(c, out v))
                    v = null;
                if (v == null) return null;
                if (!string.IsNullOrEmpty(e))
                    v = v.Where(_ => _.ExchangeId == e).ToList();
                v = v.Where(_ => _.CurrencyCode == o).ToList();
            }
            catch (Exception x)
            {
                LogFactory.GetLogger().Error(x);
                return null;
            }

            return v as List<SearchInstrumentsDescription>;
        }

        /// <summary>
        /// Applies the same exchange and currency filters to the list of every asset type in
        /// client.ak and concatenates the results. It logs any exception and returns null.
        /// </summary>
        private List<SearchInstrumentsDescription> TordeTroInstruments(string c, string e)
        {
            List<SearchInstrumentsDescription> v;
            try
            {
                if (client?.ak == null) return null;

                var t = new List<SearchInstrumentsDescription>();

                foreach (var pair in client.ak)
                {
                    var @do = pair.Value;

                    if (@do == null) continue;

                    if (!string.IsNullOrEmpty(c))
                        @do = @do.Where(_ => _.ExchangeId == c).ToList();

                    @do = @do.Where(_ => _.CurrencyCode == e).ToList();

                    t.AddRange(@do as List<SearchInstrumentsDescription>);
                }

                v = t as List<SearchInstrumentsDescription>;
            }
            catch (Exception x)
            {
                LogFactory.GetLogger().Error(x);
                return null;
            }

            return v;
        }

        /// <summary>
        /// A null or empty list is left as it is. Otherwise the caller's variable is replaced by a
        /// new list, so a list in which every entry has expired becomes empty rather than null.
        /// </summary>
        private static void SortInstruments(ref List<SearchInstrumentsDescription> c)
        {
            if (c == null || c.Count < 1) return;
            // Drops expired instruments, then orders by PutCall, puts IsMyRenmebex entries first,
            // and breaks ties by description, identifier and YTicker.
            c = c
                .Where(_ => !_.IsExpired())
                .OrderBy(g => g.PutCall)
                .ThenByDescending(_ => _.IsMyRenmebex)
                .ThenBy(_ => _.Description)
                .ThenBy(_ => _.Identifier)
                .ThenBy(_ => _.YTicker)
                .ToList();
        }
    }
}
