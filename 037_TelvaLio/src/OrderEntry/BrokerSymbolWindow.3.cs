/*
 * Fills a tree node's children the first time it is expanded, using the chain code stored in the
 * node's Tag. On a cache hit, it rebuilds the child nodes from the stored items. On a miss, it
 * asks the broker for the chain's instruments in pages of 90, parses each JSON page and adds child
 * nodes, collecting a batch of items that is written to the cache at the end. Some instrument
 * types are expanded further through an option-chain lookup or a symbol search. The window stays
 * disabled with a wait cursor while this runs, and a finally block always restores it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelvaLio;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.AdvTree;
using Newtonsoft.Json;

namespace OrderEntry
{
    internal sealed partial class BrokerSymbolWindow : SymbolSelectionWindow
    {
        private void OnNodeExpanding(
          object e,
          AdvTreeNodeCancelEventArgs m)
        {
            // Without a broker, or without a selected exchange whose value is a
            // BrokerOrderParameters, nothing is loaded and the node expands empty.
            if (contextModel.Broker == null)
                return;
            if (m == null || m.Node == null)
                return;

            ComboItem exchangeItem = exchangeComboBox.SelectedItem as ComboItem;
            if (exchangeItem == null)
                return;

            BrokerOrderParameters brokerOrderParameters = exchangeItem.Value as BrokerOrderParameters;
            if (brokerOrderParameters == null)
                return;

            // Only a node with no children is loaded, so expanding it again later does nothing. If
            // a load added no children, the next expansion tries again.
            if (m.Node.Nodes.Count != 0)
                return;

            // Refresh repaints right away, so the disabled state and the wait cursor show before
            // the broker calls below block the UI thread.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            this.Invalidate();
            this.Refresh();
            try
            {
                ChainBatch batch = new ChainBatch();
                string chainCode = m.Node.Tag as string;
                // Returning here still runs the finally block, which re-enables the window.
                if (string.IsNullOrEmpty(chainCode))
                    return;

                // On a hit, the stored items are reused and the broker is not called at all.
                if (!symbolCache.TryGetValue(chainCode, out batch.Entries))
                    batch.Entries = null;

                if (batch.Entries != null)
                {
                    foreach (ChainItem cachedItem in batch.Entries)
                    {
                        if (cachedItem == null)
                            continue;
                        // The rebuilt nodes come from CreateSymbolNode for every item. That
                        // includes option-chain and search results, which the live path builds
                        // inline.
                        Node cachedNode = CreateSymbolNode(cachedItem);
                        if (cachedNode != null)
                            m.Node.Nodes.Add(cachedNode);
                    }
                    return;
                }

                batch.Entries = new List<ChainItem>();
                // The loop pages in blocks of 90 with an inclusive stop index, so the first
                // request covers 0–89 and the second 90–179. It ends on an empty response, a short
                // page or an early return.
                for (int startSymbolIndex = 0; ; startSymbolIndex += 90)
                {
                    int stopSymbolIndex = startSymbolIndex + 90 - 1;
                    string range = string.Format(StringDecoder.DecodeString(1830014014, 1, 20), startSymbolIndex, stopSymbolIndex);
                    // The request is built from a format template, the chain code, a value derived
                    // from the order parameters and the range text.
                    string request = string.Format(
                        AssemblyResolverAttribute.DecodeStringFromKey(null, 573628024, null, 1),
                        new object[]
                        {
                            AssemblyResolverAttribute.DecodeStringFromKey(null, 573628165, null, 2),
                            chainCode,
                            StringDecoder.GetOrderAccount(brokerOrderParameters, 905, 'Ϣ'),
                            range
                        });
                    string response = contextModel.Broker.SendWithDefaults(request);
                    if (string.IsNullOrEmpty(response))
                        break;

                    try
                    {
                        InstrumentsResponseModel responseModel = null;
                        try
                        {
                            responseModel = JsonConvert.DeserializeObject<InstrumentsResponseModel>(response);
                        }
                        catch (Exception ex)
                        {
                            responseModel = null;
                            OrderEntryPanel.GetLogger(539, 'ɏ').Error(ex);
                        }

                        // A response that cannot be parsed, or that has no instrument list, ends
                        // the whole method. That skips the cache write at the end, but any nodes
                        // added from earlier pages stay in the tree.
                        if (responseModel == null || responseModel.instrumentsCollection == null || responseModel.instrumentsCollection.instruments == null)
                            return;

                        // BeginUpdate is paired with EndUpdate in the finally block below, so an
                        // exception between them still ends the update.
                        contextModel.Tree.BeginUpdate();
                        try
                        {
                        InstrumentModel[] instruments = responseModel.instrumentsCollection.instruments;
                        for (int index = 0; index < instruments.Length; index++)
                        {
                            InstrumentModel instrument = instruments[index];
                            if (instrument == null)
                                continue;

                            if (instrument.isKidApplicable.GetValueOrDefault())
                                StringDecoder.LogFormatted<object, object, string, Logger>(OrderEntryPanel.GetLogger(81, '\u0005'), AssemblyResolverAttribute.DecodeString(612440521, 'L', 0), instrument.name, m.Node.Text, 'ϔ', 980);

                            // The update function returns the existing entry, so the first
                            // instrument stored under an id is kept and later duplicates do not
                            // replace it.
                            BririRio.InstrumentCache.AddOrUpdate(instrument.id, instrument, (key, existing) => existing);

                            // Types not in loadedSymbols become direct child items. Types in
                            // loadedSymbols that match neither branch below are dropped.
                            if (!loadedSymbols.Contains(instrument.type))
                            {
                                ChainItem item = new ChainItem(instrument);
                                batch.Entries.Add(item);
                                Node itemNode = CreateSymbolNode(item);
                                if (itemNode != null)
                                    m.Node.Nodes.Add(itemNode);
                                continue;
                            }

                            string type = instrument.type;
                            if (string.Equals(type, AssemblyResolverAttribute.DecodeString(612440481, 'G', 7)))
                            {
                                BririRio.ChainKey chainKey = new BririRio.ChainKey()
                                {
                                    Code = instrument.symbol,
                                    Detail = instrument.currency,
                                    Label = instrument.marketIdentificationCode
                                };
                                // When the option-chain lookup returns null, this instrument is
                                // skipped and the loop moves on to the next one.
                                List<OptionChainElement> chain = contextModel.Broker.GetOptionChain2(StringDecoder.GetOrderAccount(brokerOrderParameters, 749, 'ʆ'), chainKey, null, null);
                                if (chain == null)
                                    continue;

                                foreach (OptionChainElement element in chain)
                                {
                                    if (element == null || element.Symbol == null)
                                        continue;
                                    Node node = new Node(GuardAttribute.GetSymbolName(element.Symbol, 685, 757));
                                    node.Tag = element.Symbol;
                                    node.Cells.Add(new Cell(element.Symbol.Symbol));
                                    node.Cells.Add(new Cell(element.Symbol.ISIN));
                                    string marketName;
                                    // The market column uses the SymbolNameMap entry under a fixed
                                    // key, and a fixed fallback text when that key is missing.
                                    if (!SymbolNameMap.TryGetValue(StringDecoder.DecodeString(1830014064, 6, 23), out marketName))
                                        marketName = NewOrderRequest.LookupString(2061515291, 'Ä', 7, 2L);
                                    node.Cells.Add(new Cell(marketName));
                                    node.Cells.Add(new Cell(element.Symbol.Currency));
                                    m.Node.Nodes.Add(node);
                                    batch.Entries.Add(new ChainItem(element));
                                }
                            }
                            else if (string.Equals(type, AssemblyResolverAttribute.DecodeStringKeyed(6, '\u000F', 197283607, null)))
                            {
                                // If the search result is not a List<SymbolSelection>, the cast
                                // gives null and the instrument is skipped.
                                List<SymbolSelection> symbols = contextModel.Broker.SearchSymbols(instrument.symbol, StringDecoder.GetOrderAccount(brokerOrderParameters, 79, '$'), instrument.name, instrument.currency) as List<SymbolSelection>;
                                if (symbols == null)
                                    continue;

                                foreach (SymbolSelection symbol in symbols)
                                {
                                    if (symbol == null)
                                        continue;
                                    Node node = new Node(GuardAttribute.GetSymbolName(symbol, 845, 789));
                                    node.Tag = symbol;
                                    node.Cells.Add(new Cell(symbol.Symbol));
                                    node.Cells.Add(new Cell(symbol.ISIN));
                                    string marketName;
                                    if (!SymbolNameMap.TryGetValue(AssemblyResolverAttribute.DecodeStringFromKey(null, 573627972, null, 2), out marketName))
                                        marketName = AssemblyResolverAttribute.DecodeString(612440532, '\u009C', 4);
                                    node.Cells.Add(new Cell(marketName));
                                    node.Cells.Add(new Cell(symbol.Currency));
                                    m.Node.Nodes.Add(node);
                                    batch.Entries.Add(new ChainItem(symbol));
                                }
                            }
                        }

                        }
                        finally
                        {
                            contextModel.Tree.EndUpdate();
                        }
                        // A page with fewer than 90 instruments is treated as the last one. With
                        // 127 instruments in total, the second page holds 37 and the loop stops. A
                        // full page of exactly 90 leads to one more request.
                        if (responseModel.instrumentsCollection.instruments.Length < 90)
                            break;
                    }
                    catch (Exception ex)
                    {
                        // An exception while handling a page is logged, and the loop then moves on
                        // to the next page. The short-page check is skipped in that case.
                        Logger.DFRalvezo.Error(ex);
                    }
                }

                // AddOrUpdate stores the batch under the chain code. If an entry already exists,
                // batch.MergeItems decides the stored value.
                symbolCache.AddOrUpdate(chainCode, batch.Entries, batch.MergeItems);
            }
            catch (Exception ex)
            {
                // Failures outside the per-page handler are logged here. The wait cursor and the
                // enabled state are still reset in the finally block.
                Logger.DFRalvezo.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }
        }
    }
}
