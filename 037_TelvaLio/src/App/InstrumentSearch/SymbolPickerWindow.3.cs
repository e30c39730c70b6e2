/*
 * Fills a tree node with children when it is expanded and has none yet. Children come from the
 * CellsByKey cache, keyed by the node's string Tag, or else from synchronous broker requests
 * fetched in pages of 90 instruments. Each fetched instrument goes into the shared
 * BririRio.Instruments dictionary. It becomes either a plain child node or a set of derivative
 * nodes, depending on whether its type is in SeenKeys. The window is disabled under a wait cursor
 * for the whole load and restored in the finally block.
 */
#region

using zalneBex;
using beeUI;
using TelvaLio;
using DataFeed;
using DevComponents.AdvTree;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace App.InstrumentSearch
{
    internal sealed partial class SymbolPickerWindow : SymbolSelectionWindow
    {
        /// <summary>
        ///     Fills the expanded node with its instruments, loading them page by page from the broker and caching the result
        /// </summary>
        private void LoadOptionChainNodes(object sender, AdvTreeNodeCancelEventArgs eventArgs)
        {
            if (FormState.bririRio == null) return;

            if (eventArgs?.Node == null) return;

            if (!(brokerComboBox.SelectedItem is ComboItem selectedItem) ||
                !(selectedItem.Value is BrokerOrderParameters currentBrokerOrderParams)) return;

            // Only childless nodes are filled, so expanding a node again reuses its existing
            // children instead of adding duplicates.
            if (eventArgs.Node.Nodes.Count != 0)
                return;

            // Disabling the window and calling Refresh makes the wait state paint before the
            // blocking requests below start.
            Cursor = Cursors.WaitCursor;
            Enabled = false;
            Refresh();

            try
            {
                var underlyingKey = eventArgs.Node.Tag as string;
                if (string.IsNullOrEmpty(underlyingKey)) return;

                // On a cache hit the nodes are rebuilt from the stored CellTag list and no request
                // is sent.
                CellsByKey.TryGetValue(underlyingKey, out var instrumentsList);

                if (instrumentsList != null)
                {
                    foreach (var instrumentsItem in instrumentsList)
                    {
                        if (instrumentsItem == null) continue;
                        var cachedNode = BuildNode(instrumentsItem);
                        if (cachedNode != null)
                            eventArgs.Node.Nodes.Add(cachedNode);
                    }

                    return;
                }

                instrumentsList = new List<CellTag>();
                // Pages start at 0, 90, 180 and so on. The bounds given to the range format are
                // pageStart and pageStart + 89, for example 90 and 179 on the second page.
                var pageStart = 0;

                while (true)
                {
                    var range = string.Format("", pageStart, pageStart + 90 - 1);
                    var url = string.Format("", "", underlyingKey, currentBrokerOrderParams.AccountId, range);

                    var response = FormState.bririRio.SendGetRequest(url);
                    // An empty response ends paging, and whatever was gathered so far is still
                    // cached below.
                    if (string.IsNullOrEmpty(response)) break;

                    var treeSuspended = false;
                    try
                    {
                        InstrumentsResponseModel instrumentsResponse;
                        try
                        {
                            instrumentsResponse = JsonConvert.DeserializeObject<InstrumentsResponseModel>(response);
                        }
                        catch (Exception exception)
                        {
                            // A deserialization failure is logged and handled like a page with no
                            // instruments.
                            instrumentsResponse = null;
                            Logger.DFRalvezo.Error(exception);
                        }

                        var instruments = instrumentsResponse?.instrumentsCollection?.instruments;
                        // This returns from the whole handler, so nothing from this expansion is
                        // written to CellsByKey. The finally block still restores the cursor and
                        // the Enabled state.
                        if (instruments == null) return;

                        symbolTree.BeginUpdate();
                        // The flag records that BeginUpdate ran, so the catch below calls
                        // EndUpdate only when a matching BeginUpdate is pending.
                        treeSuspended = true;

                        foreach (var instrument in instruments)
                        {
                            if (instrument == null) continue;

                            if (instrument.isKidApplicable.GetValueOrDefault())
                                Logger.DFRalvezo.DebugFormat("", instrument.name, eventArgs.Node.Text);

                            // The update delegate keeps the existing entry, so an id already
                            // present is never overwritten by a later fetch.
                            BririRio.Instruments.AddOrUpdate(instrument.id, instrument, (id, existing) => existing);

                            // Types not in SeenKeys become plain child nodes and are cached as
                            // CellTag entries.
                            if (!SeenKeys.Contains(instrument.type))
                            {
                                var instrumentTag = new CellTag(instrument);
                                instrumentsList.Add(instrumentTag);

                                var instrumentNode = BuildNode(instrumentTag);
                                if (instrumentNode != null)
                                    eventArgs.Node.Nodes.Add(instrumentNode);
                                continue;
                            }

                            if (instrument.type == "")
                            {
                                // For this type, one child node is built for each option chain
                                // element that has a non-null Symbol. The node's Tag holds the
                                // Symbol, while the cache stores the whole element.
                                var optionChain = FormState.bririRio.GetDerivatives(currentBrokerOrderParams.AccountId,
                                    new BririRio.OptionChainQuery
                                    {
                                        Symbol = instrument.symbol,
                                        Currency = instrument.currency,
                                        Mic = instrument.marketIdentificationCode
                                    },
                                    null);
                                if (optionChain == null) continue;

                                foreach (var chainElement in optionChain)
                                {
                                    if (chainElement == null) continue;
                                    if (chainElement.Symbol == null) continue;

                                    var expirationGroupNode =
                                        new Node(chainElement.Symbol.Exchange) { Tag = chainElement.Symbol };

                                    expirationGroupNode.Cells.Add(new Cell(chainElement.Symbol.Symbol));
                                    expirationGroupNode.Cells.Add(new Cell(chainElement.Symbol.ISIN));

                                    // The lookup key is the same for every element, so every node
                                    // built here gets the same third cell, either the SymbolNames
                                    // entry or the fallback text.
                                    var isOptId = SymbolNames.TryGetValue("", out var optIdMarkerSubstitute);

                                    expirationGroupNode.Cells.Add(new Cell(isOptId
                                        ? optIdMarkerSubstitute
                                        : ""));
                                    expirationGroupNode.Cells.Add(new Cell(chainElement.Symbol.Currency));

                                    eventArgs.Node.Nodes.Add(expirationGroupNode);
                                    instrumentsList.Add(new CellTag(chainElement));
                                }
                            }
                            else if (instrument.type == "")
                            {
                                // This branch uses the other GetDerivatives overload, which takes
                                // the symbol, account, name and currency, and adds one node for
                                // each non-null result.
                                var symbols = FormState.bririRio.GetDerivatives(instrument.symbol,
                                    currentBrokerOrderParams.AccountId, instrument.name, instrument.currency);
                                if (symbols == null) continue;

                                foreach (var symbolSelection in symbols)
                                {
                                    if (symbolSelection == null) continue;

                                    var expirationNode = new Node(symbolSelection.Exchange) { Tag = symbolSelection };

                                    expirationNode.Cells.Add(new Cell(symbolSelection.Symbol));
                                    expirationNode.Cells.Add(new Cell(symbolSelection.ISIN));

                                    var isSymbolName = SymbolNames.TryGetValue("", out var symbolNameSubstitute);

                                    expirationNode.Cells.Add(new Cell(isSymbolName
                                        ? symbolNameSubstitute
                                        : ""));
                                    expirationNode.Cells.Add(new Cell(symbolSelection.Currency));

                                    eventArgs.Node.Nodes.Add(expirationNode);
                                    instrumentsList.Add(new CellTag(symbolSelection));
                                }
                            }
                        }

                        // EndUpdate runs once per page, so the tree redraws after each batch
                        // rather than only at the end.
                        symbolTree.EndUpdate();
                        treeSuspended = false;

                        // A page shorter than 90 entries is the last one. For example, pages of 90
                        // and 90 continue, and a page of 37 stops the loop.
                        if (instruments.Length < 90) break;
                    }
                    catch (Exception exception)
                    {
                        // An exception within a page is logged, and the loop moves on to the next
                        // page offset.
                        if (treeSuspended) symbolTree.EndUpdate();
                        Logger.DFRalvezo.Error(exception);
                    }

                    pageStart += 90;
                }

                // The update delegate replaces any existing entry for the key with the list just
                // built.
                CellsByKey.AddOrUpdate(underlyingKey, instrumentsList, (key, existing) => instrumentsList);
            }
            catch (Exception exception)
            {
                Logger.DFRalvezo.Error(exception);
            }
            finally
            {
                // Restoring the cursor and Enabled here covers every exit path, including the
                // early returns inside the try.
                Cursor = Cursors.Default;
                Enabled = true;
            }
        }
    }
}
