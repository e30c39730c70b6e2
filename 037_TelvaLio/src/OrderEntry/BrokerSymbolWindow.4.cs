/*
 * Handles search and selection in the broker symbol dialog. Accepting walks each exchange node's
 * selected children, turns each into a symbol selection carrying the order parameters chosen in
 * exchangeComboBox, and closes the window, with OK only if at least one symbol was gathered. A
 * left click on a leaf node accepts just that node. In the search box, Return loads results at
 * once, and any other key resets refreshTimer to 350 ms. LoadInstruments fetches results from the
 * feed in pages of 90, caches each instrument and adds one grid row per instrument.
 */
using zalneBex;
using beeUI;
using TelvaLio;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace OrderEntry
{
    internal sealed partial class BrokerSymbolWindow : DataFeed.SymbolSelectionWindow
    {
        void AcceptSelection(object sender, EventArgs e)
        {
            // Nothing happens, and the window stays open, unless the exchange combo item holds
            // BrokerOrderParameters.
            if (exchangeComboBox.SelectedItem is ComboItem item && item.Value is BrokerOrderParameters currency)
            {
                // Clearing first means an accept with no usable selected node still closes the
                // window, but leaves Selection empty and DialogResult unset.
                Selection = default;
                multipleSelection.Clear();
                foreach (Node node in contextModel.Tree.Nodes)
                {
                    if (node is null) continue;

                    // Only top-level nodes tagged with a non-empty exchange string are scanned;
                    // untagged ones are skipped with all their children.
                    var exchange = node.Tag as string;
                    if (string.IsNullOrEmpty(exchange)) continue;

                    foreach (Node child in node.Nodes)
                    {
                        if (child is null || !child.IsSelected) continue;

                        var symbol = child.Tag as DataFeed.SymbolSelection;
                        // A chain item uses its stored Selection if set, else a selection built
                        // from its instrument and the parent node's exchange.
                        if (symbol is null && child.Tag is ChainItem chain)
                            symbol = chain.Selection ?? BririRio.BuildSymbolSelection(chain.Instrument, exchange);
                        if (symbol is null) continue;

                        // The chosen parameters are set on the selection object itself before it
                        // is collected.
                        symbol.BrokerOrderParameters = currency;
                        multipleSelection.Add(symbol);
                    }
                }

                if (multipleSelection.Count > 0)
                {
                    // The first collected symbol, in tree order, becomes the single Selection.
                    Selection = multipleSelection[0];
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
        }

        void OnTreeNodeMouseDown(object sender, TreeNodeMouseEventArgs e)
        {
            if (e == null) return;
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
            if (e.Node == null) return;
            // Nodes with children never accept, so clicking an exchange node does not close the
            // dialog.
            if (e.Node.Nodes.Count > 0) return;
            // Clearing the selected nodes first leaves the clicked node as the only one set before
            // the accept pass.
            contextModel.Tree.SelectedNodes.Clear();
            contextModel.Tree.SelectedNode = e.Node;
            AcceptSelection(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void OnSearchKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                LoadInstruments(this, EventArgs.Empty);
                return;
            }
            refreshTimer?.Change(350, 350);
        }

        void LoadInstruments(object sender, EventArgs e)
        {
            // Off the UI thread, the call reposts itself asynchronously to the UI thread and
            // returns.
            if (InvokeRequired) { _ = BeginInvoke(new MethodInvoker(() => LoadInstruments(sender, e))); return; }

            var feed = contextModel.Feed;
            if (feed == null || feed.OrderParameters == null || feed.OrderParameters.Count < 1)
                return;

            var account = feed.OrderParameters.Keys.FirstOrDefault();
            // Rows are cleared before the length check, so a search under two characters leaves an
            // empty grid.
            symbolGrid.PrimaryGrid.Rows.Clear();

            if (contextModel.SearchBox.Text.Trim().Length < 2)
                return;

            ComboItem f = currencyComboBox.SelectedItem as ComboItem;
            if (f == null)
                return;

            // An empty value picks the URL template without the currency argument.
            string selected = f.Value as string;

            symbolGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                // Page bounds: i=0 gives 0..89, i=90 gives 90..179, and so on until a break.
                for (var i = 0; ; i += 90)
                {
                    var j = i + 90 - 1;
                    var range = string.Format(StringDecoder.DecodeString(1830014009, 6, 17), i, j);

                    string url;
                    if (string.IsNullOrEmpty(selected))
                        url = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573627949, null, 1), AssemblyResolverAttribute.DecodeStringFromKey(null, 573628167, null, 0), account, contextModel.SearchBox.Text.Trim(), range);
                    else
                        url = string.Format(BririRioParametersPanel.ResolveString(5, 997148419, 5), AssemblyResolverAttribute.DecodeStringFromKey(null, 573628162, null, 5), account, contextModel.SearchBox.Text.Trim(), range, selected);

                    string json = feed.SendWithDefaults(url);
                    if (string.IsNullOrEmpty(json))
                        break;

                    // A failure while handling one page is logged, and the loop goes on to request
                    // the next page.
                    try
                    {
                        InstrumentsResponseModel response = null;
                        try
                        {
                            response = JsonConvert.DeserializeObject<InstrumentsResponseModel>(json);
                        }
                        catch (Exception ex)
                        {
                            response = null;
                            Logger.DFRalvezo.Error(ex);
                        }

                        if (response?.instrumentsCollection?.instruments == null)
                            break;

                        foreach (InstrumentModel instrument in response.instrumentsCollection.instruments)
                        {
                            if (instrument == null) continue;

                            // If the id is already cached, the existing entry is kept.
                            BririRio.InstrumentCache.AddOrUpdate(instrument.id, instrument, (_, existing) => existing);
                            var type = instrument.type;
                            // The display type is replaced only when the map has a non-empty name
                            // for it.
                            if (SymbolNameMap.TryGetValue(instrument.type, out var t) && !string.IsNullOrEmpty(t))
                                type = t;
                            var marketId = instrument.marketIdentificationCode;
                            if (MarketCodeMap.TryGetValue(instrument.marketIdentificationCode, out var v))
                                marketId = v;
                            var item = new GridRow(instrument.name, marketId, instrument.symbol, instrument.isincode, type, instrument.currency) { Tag = instrument };
                            symbolGrid.PrimaryGrid.Rows.Add(item);
                        }

                        // A page with fewer than 90 instruments is taken as the last one.
                        if (response.instrumentsCollection.instruments.Length < 90)
                            break;
                    }
                    catch (Exception ex)
                    {
                        Logger.DFRalvezo.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
            }
            finally
            {
                // Always pairs the earlier BeginDataUpdate, even after an exception.
                symbolGrid.PrimaryGrid.EndDataUpdate();
            }
        }
    }
}
