/*
 * Handles the symbol picker's user actions: searching instruments page by page into a grid, and
 * turning selected tree nodes into selections that carry the chosen order parameters. Typing
 * restarts a timer, while Return searches at once. A search clears the grid, queries in pages of
 * 90, parses each JSON reply and adds one row per instrument. A left click on a leaf node selects
 * only that node and confirms it. Confirming fills the shared multipleSelection list and
 * Selection, sets DialogResult to OK and closes the form.
 */
using beeUI;
using TelvaLio;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Resources = TelvaLio.Resources;

namespace App.Streaming.Async
{
    sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        private void ConfirmSelection(object? s, EventArgs e)
        {
            // If the instrument combo holds no order-parameters choice, the method returns,
            // leaving the form open and the previous Selection untouched.
            var ci = instrumentCombo.SelectedItem as ComboItem;
            if (!(ci is ComboItem)) return;
            BrokerOrderParameters? replaceDataOrder = ci.Value as BrokerOrderParameters;
            if (replaceDataOrder is not BrokerOrderParameters) return;
            // Earlier results are dropped first so repeated confirmations never accumulate
            // entries.
            this.Selection = null;
            multipleSelection.Clear();
            // Top-level nodes are groups whose string Tag is passed on as the key. Groups without
            // a key are skipped together with their children.
            foreach (Node n in resultTree.Nodes)
            {
                if (n is null)
                    continue;

                string? key = n.Tag as string;
                if (string.IsNullOrEmpty(key))
                    continue;

                foreach (Node n2 in n.Nodes)
                {
                    if (n2 is null || !n2.IsSelected)
                        continue;

                    SymbolSelection? native = n2.Tag as SymbolSelection;
                    // A child may hold a ready selection or an entry. The entry's own selection
                    // wins; otherwise one is built from its instrument and the group key.
                    if (native is null && n2.Tag is SymbolEntry entry)
                    {
                        native = entry.Selection ?? BririRio.ႥႠ(entry.Instrument, key);
                    }
                    if (native is null)
                        continue;

                    // Every collected selection is stamped with the same order parameters.
                    native.BrokerOrderParameters = replaceDataOrder;
                    multipleSelection.Add(native);
                }
            }

            // Selection points at the first collected item, or stays null when nothing was
            // selected. The dialog still closes with OK in that case.
            if (multipleSelection.Count > 0)
                Selection = multipleSelection[0];
            DialogResult = DialogResult.OK;

            Close();
        }

        private void HandleTreeNodeClick(object? sender, TreeNodeMouseEventArgs e)
        {
            if (e is null || e.Button != MouseButtons.Left || e.Node is null)
                return;

            // Nodes with children are groups, so clicks on them do nothing.
            if (e.Node.Nodes.Count > 0) return;

            // Clearing first makes the click replace any multi-selection before confirming.
            this.resultTree.SelectedNodes.Clear();
            this.resultTree.SelectedNode = e.Node;
            this.ConfirmSelection(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void HandleKeyDown(object? sender, KeyEventArgs shiftKeys)
        {
            // Return searches at once instead of waiting for the timer.
            if (shiftKeys.KeyCode == Keys.Return)
            {
                RefreshInstrumentGrid(this, EventArgs.Empty);
                return;
            }

            // Any other key calls Change(350, 350) on the refresh timer, pushing it back while the
            // user types.
            if (this.Theme.RefreshTimer != null)
                this.Theme.RefreshTimer.Change(350, 350);
        }

        private void RefreshInstrumentGrid(object? sender, EventArgs e)
        {
            // A call from another thread is re-posted to the form's thread before any control is
            // touched.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => RefreshInstrumentGrid(sender, e)));
                return;
            }

            if (Theme.Bank?.Ⴃ is not { Count: > 0 })
            {
                return;
            }
            string? key = Theme.Bank.Ⴃ.Keys.FirstOrDefault();
            // The grid is cleared before the length check, so a search text under two characters
            // leaves it empty.
            Theme.Grid.PrimaryGrid.Rows.Clear();
            if (searchBox.Text.Trim().Length < 2) return;

            var d = exchangeComboBox.SelectedItem as ComboItem;
            if (d is not ComboItem) return;

            string? type = d.Value as string;
            Theme.Grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                // Results come in pages of 90: offset 0 formats the range 0 to 89, offset 90 gives
                // 90 to 179, and so on.
                for (int offset = 0; ; offset += 90)
                {
                    string range = string.Format(Resources.Domain.SearchRange, offset, offset + 90 - 1);

                    var query = string.Empty;
                    // An empty type value in the exchange combo selects the query without a type
                    // filter.
                    if (string.IsNullOrEmpty(type))
                    {
                        query = string.Format(
                            Resources.Domain.TordeTroExchanges,
                            Resources.Domain.ParamExchange,
                            key,
                            searchBox.Text.Trim(),
                            range
                        );
                    }
                    else
                        query = string.Format(
                         Resources.Domain.SearchExchangeAndType,
                         Resources.Domain.ParamExchangeAndType,
                         key,
                         searchBox.Text.Trim(),
                         range, type);

                    string response = Theme.Bank.ႠႳ(query);
                    // An empty reply ends paging.
                    if (string.IsNullOrEmpty(response))
                        break;

                    try
                    {
                        InstrumentsResponseModel? l = null;

                        try
                        {
                            l = Newtonsoft.Json.JsonConvert.DeserializeObject<InstrumentsResponseModel>(response);
                        }
                        catch (Exception ex)
                        {
                            l = null;
                            zalneBex.Logger.DFRalvezo.Error(ex);
                        }

                        // A reply that fails to parse or lacks the instruments array also ends
                        // paging, keeping the rows already added.
                        if (l is null || l.instrumentsCollection == null || l.instrumentsCollection.instruments == null)
                            break;

                        var ins = l.instrumentsCollection.instruments;

                        for (var j = 0; j < ins.Length; j++)
                        {
                            var instrument = ins[j];

                            if (instrument is not InstrumentModel)
                                continue;

                            BririRio.s.AddOrUpdate(instrument.id, instrument, (_, __) => { return __; });

                            // Type and market code fall back to their raw values when no mapping
                            // is found. For the type, an empty display name also falls back.
                            if (!displayNames.TryGetValue(instrument.type, out string? instrumentType) || string.IsNullOrEmpty(instrumentType))
                                instrumentType = instrument.type;

                            if (!KeyMap.TryGetValue(instrument.marketIdentificationCode, out string? marketIso))
                                marketIso = instrument.marketIdentificationCode;

                            var r = new GridRow(new object[]
                            {
                                instrument.name,
                                marketIso,
                                instrument.symbol,
                                instrument.isincode,
                                instrumentType,
                                instrument.currency
                            })
                            {
                                // The row keeps the whole instrument model in Tag.
                                Tag = instrument
                            };
                            Theme.Grid.PrimaryGrid.Rows.Add(r);
                        }

                        // A short page is the last one: with 127 matches the second page holds 37
                        // items and the loop stops.
                        if (ins.Length < 90) break;
                    }
                    catch (Exception x)
                    {
                        zalneBex.Logger.DFRalvezo.Error(x);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFRalvezo.Error(ex);
            }
            finally
            {
                // EndDataUpdate runs in finally, so the grid leaves update mode even after an
                // exception.
                Theme.Grid.PrimaryGrid.EndDataUpdate();
            }
        }
    }
}
