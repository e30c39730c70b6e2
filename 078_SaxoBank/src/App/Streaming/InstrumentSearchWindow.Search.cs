/*
 * Handlers and helpers for the instrument search window. Tree, selection and shown events all
 * rebuild the grid through PopulateGrid, and a grid double-click selects the row and confirms it.
 * Lookups read the bank's instrumentsByAssetType cache in searchState, filtered by a
 * case-insensitive text query and an exchange name, for one asset type or for all of them.
 * AddCheckedNodes walks the symbol tree and collects the checked instruments into
 * multipleSelection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using SaxoBank.Resources;
using DataFeed;
using System.Linq;
using zalneBex;

namespace App.Streaming;

internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
{
    /// <summary>
    /// Does nothing without an account. Otherwise each root node goes to the recursive walk, which
    /// adds to multipleSelection without clearing it first.
    /// </summary>
    private void AddCheckedNodes(AccountDetails account)
    {
        if (account == null)
            return;

        foreach (Node node in symbolTree.Nodes)
            AddNodeSymbols(account, node);
    }

    private void AddNodeSymbols(AccountDetails account, Node parent)
    {
        if (account == null || parent == null)
            return;

        foreach (Node node in parent.Nodes)
        {
            if (node == null)
                continue;

            // Nodes not tagged with an instrument description are treated as groups and searched
            // recursively.
            if (node.Tag is not SearchInstrumentsDescription description)
            {
                AddNodeSymbols(account, node);
                continue;
            }

            // A checked instrument adds one selection and its children are not visited. An
            // unchecked instrument with children is descended into instead. When SelectSymbol
            // returns null, nothing is added.
            if (node.Checked)
            {
                var selection = SelectSymbol(description, account);
                if (selection != null)
                    multipleSelection.Add(selection);
            }
            else if (node.Nodes is { Count: > 0 })
                AddNodeSymbols(account, node);
        }
    }

    private void OnTreeChanged(object sender, EventArgs e)
    {
        PopulateGrid();
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
        PopulateGrid();
    }

    private void OnSearchKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            // Enter with text in the box does nothing here. Only Enter on an empty box clears the
            // results grid.
            if (!string.IsNullOrEmpty(searchState.SearchTextBox.Text))
                return;

            ComboBoxHelper.Clear(resultsGrid.PrimaryGrid, 851, 798);
            return;
        }

        // Any other key calls Change(500, 500) on the refresh timer when one exists, so each
        // keystroke restarts its countdown.
        searchState.RefreshTimer?.Change(500, 500);
    }

    private void OnWindowShown(object sender, EventArgs e)
    {
        PopulateGrid();
    }

    /// <summary>
    /// двойной клик в справочнике - начало работы с инструментом
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
    {
        if (e == null)
            return;

        if (e.GridCell is not GridCell)
            return;

        if (e.GridCell.GridRow == null)
            return;

        resultsGrid.PrimaryGrid.Select(e.GridCell.GridRow as GridContainer);
        // Pending window messages are processed after the row is selected and before
        // ConfirmSelection runs.
        Application.DoEvents();

        ConfirmSelection(this, EventArgs.Empty);
    }

    /// <summary>
    /// Returns null when the bank, its cache or the asset type entry is missing, or when an
    /// exception is caught and logged. Otherwise it returns a new filtered list.
    /// </summary>
    private List<SearchInstrumentsDescription> SearchInstruments(AssetType assetType,
        string query, string exchangeName)
    {
        try
        {
            if (searchState.Bank == null || searchState.Bank.instrumentsByAssetType == null)
                return null;

            if (!searchState.Bank.instrumentsByAssetType.TryGetValue(assetType, out var searchInstrumentsDescriptions))
                searchInstrumentsDescriptions = null;

            if (searchInstrumentsDescriptions == null)
                return null;

            // Matches the query as a case-insensitive substring of the symbol or description, with
            // null fields read as empty. For example, "eur" keeps an item whose symbol is
            // "EURUSD".
            if (!string.IsNullOrEmpty(query))
                searchInstrumentsDescriptions = searchInstrumentsDescriptions.Where(instrumentsDescription =>
                    (instrumentsDescription.Symbol ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    (instrumentsDescription.Description ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0).ToList();

            // An empty exchange name keeps every item. Otherwise the exchange must match exactly,
            // ignoring case.
            return searchInstrumentsDescriptions.Where(instrumentsDescription =>
                string.IsNullOrEmpty(exchangeName) ||
                string.Equals(instrumentsDescription.ExchangeName, exchangeName, StringComparison.OrdinalIgnoreCase)).ToList();
        }
        catch (Exception error)
        {
            zalneBex.Logger.DFSaxo.Error(error);
            return null;
        }
    }

    /// <summary>
    /// Applies the same filters as SearchInstruments to every asset type in the cache and joins the
    /// results in dictionary enumeration order. Returns null when the bank or cache is missing, or
    /// after an error is logged.
    /// </summary>
    private List<SearchInstrumentsDescription> FilterCachedInstruments(string query, string exchangeName)
    {
        List<SearchInstrumentsDescription> result;

        try
        {
            if (searchState.Bank == null)
                result = null;
            else if (searchState.Bank.instrumentsByAssetType == null)
                result = null;
            else
            {
                List<SearchInstrumentsDescription> forReturn = new();

                foreach (var reference in searchState.Bank.instrumentsByAssetType)
                {
                    // Entries whose value is null or not a List are skipped.
                    if (reference.Value is not List<SearchInstrumentsDescription> innerResult)
                        continue;

                    if (!string.IsNullOrEmpty(query))
                        innerResult = innerResult.Where(instrumentsDescription =>
                            (instrumentsDescription.Symbol ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0 ||
                            (instrumentsDescription.Description ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0).ToList();

                    innerResult = innerResult.Where(instrumentsDescription =>
                        string.IsNullOrEmpty(exchangeName) ||
                        string.Equals(instrumentsDescription.ExchangeName, exchangeName, StringComparison.OrdinalIgnoreCase)).ToList();
                    forReturn.AddRange(innerResult);
                }

                result = forReturn;
            }
        }
        catch (Exception error)
        {
            result = null;
            zalneBex.Logger.DFSaxo.Error(error);
        }

        return result;
    }

    /// <summary>
    /// Replaces the caller's list with a new one. A null or empty list is left unchanged and
    /// unfiltered.
    /// </summary>
    private static void SortInstruments(ref List<SearchInstrumentsDescription> assets)
    {
        if (assets == null)
            return;

        if (assets.Count < 1)
            return;

        // Only FullTradingAndChat items are kept. They are ordered by their index in AssetTypes2,
        // where an item with no asset type gets -1 and sorts first. Ties go to tradable items
        // before non-tradable ones, then to identifier, exchange and description.
        assets =
            assets.Where(assetItem => assetItem.TradeLevel == TradeLevel.FullTradingAndChat)
                .OrderBy(assetItem => assetItem.AssetType.HasValue ? AssetTypes2.IndexOf(assetItem.AssetType.Value) : -1)
                .ThenByDescending(assetItem => assetItem.IsTradable)
                .ThenBy(assetItem => assetItem.Identifier)
                .ThenBy(assetItem => assetItem.ExchangeName)
                .ThenBy(assetItem => assetItem.Description)
                .ToList();
    }
}
