/*
 * Builds and lazily fills the instrument tree of the search window. PopulateTree rebuilds the top
 * level from the filtered, text-ordered OrderSettings.Registry entries, and hands the work to the
 * UI thread when called from another thread. Selecting a leaf goes through OnBeforeNodeSelect,
 * which picks the CfdOnFutures or ContractFutures list from searchState.Bank and passes it to
 * AddInstrumentsToNode, which attaches matching children once. A left mouse-up on a leaf makes it
 * the only selection and confirms it. Each loading step returns quietly while searchState.Bank or
 * its instrumentsByAssetType map is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.AdvTree;
using SaxoBank;

namespace App.Streaming
{
    internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
    {
        private void PopulateTree()
        {
            // A disposed or disposing form must not touch its controls or call BeginInvoke, so
            // both states end the call early.
            if (Disposing)
                return;

            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                // Calls from other threads are queued to the UI thread through
                // PopulateTreeOnUiThread, and this call returns without waiting for it.
                BeginInvoke(new MethodInvoker(PopulateTreeOnUiThread));
                return;
            }

            if (searchState.Bank == null)
                return;

            if (searchState.Bank.instrumentsByAssetType == null)
                return;

            // BeginUpdate and EndUpdate bracket the clear and the refill, so the tree redraws once
            // rather than once per node.
            symbolTree.BeginUpdate();
            symbolTree.Nodes.Clear();

            foreach (var entry in OrderSettings.Registry.Where(DelegateCache.Instance.IsEntryUnset).OrderBy(DelegateCache.Instance.EntryText))
            {
                if (entry.Value == null)
                    continue;

                Node item = this.BuildNodeTree(entry.Value);
                if (item == default(Node))
                    continue;

                // A group with no child nodes would show as an empty branch, so it is disposed
                // instead of being added.
                if (item.Nodes.Count <= 0)
                {
                    item.Dispose();
                    continue;
                }

                symbolTree.Nodes.Add(item as Node);
            }
            symbolTree.EndUpdate();

            symbolTree.Cursor = Cursors.Default;
        }

        private void LoadNodeInstruments(Node n)
        {
            if (n == null)
                return;

            if (!(n.Tag is SearchInstrumentsDescription e))
                return;

            // Existing children mean the node was already loaded, so the lookup runs at most once
            // per node until its children are cleared.
            if (n.Nodes.Count > 0)
                return;

            if (!e.AssetType.HasValue)
                return;

            if (e.Identifier == null)
                return;

            if (searchState.Bank == null)
                return;

            if (searchState.RestClient == null)
                return;

            List<SearchInstrumentsDescription> list;
            // The ContractFutures list is used for every node routed here, whatever the node's own
            // asset type. A missing map or key leaves list null and ends the call.
            if (searchState.Bank.instrumentsByAssetType == null || searchState.Bank.instrumentsByAssetType.TryGetValue(AssetType.ContractFutures, out list) == false)
                list = null;

            if (list == null)
                return;

            this.AddInstrumentsToNode(n, list);
        }

        private void LoadNodeDetails(Node n)
        {
            if (n == null)
                return;

            if (!(n.Tag is SearchInstrumentsDescription e))
                return;

            if (n.Nodes.Count > 0)
                return;

            if (!e.AssetType.HasValue)
                return;

            if (e.Identifier == null)
                return;

            if (searchState.Bank == null)
                return;

            if (searchState.RestClient == null)
                return;

            List<SearchInstrumentsDescription> list;
            // This is the same lookup as in LoadNodeInstruments, but it reads the CfdOnFutures
            // list, which is the asset type that OnBeforeNodeSelect sends here.
            if (searchState.Bank.instrumentsByAssetType == null || searchState.Bank.instrumentsByAssetType.TryGetValue(AssetType.CfdOnFutures, out list) == false)
                list = null;

            if (list == null)
                return;

            this.AddInstrumentsToNode(n, list);
        }

        private void AddInstrumentsToNode(Node n, List<SearchInstrumentsDescription> e)
        {
            if (n == null)
                return;

            if (e == null)
                return;

            if (e.Count <= 0)
                return;

            try
            {
                // The filter carries the node's own description as Parent, and filter.Matches then
                // decides which list entries belong under it.
                var filter = new FilterContext();
                filter.Parent = n.Tag as SearchInstrumentsDescription;
                if (filter.Parent == null)
                    return;

                // A description with any TradableAs entries, or with no GroupID, gets no children.
                if (filter.Parent.TradableAs != null && filter.Parent.TradableAs.Length != 0)
                    return;

                if (filter.Parent.GroupID == default(long?))
                    return;

                symbolTree.BeginUpdate();

                // Matching instruments are added in InstrumentSymbol order; for example, entries
                // with the symbols B and A become the children A, then B.
                foreach (var iitem in e.Where(filter.Matches).OrderBy(DelegateCache.Instance.InstrumentSymbol))
                {
                    if (!(iitem is SearchInstrumentsDescription d))
                        continue;

                    Node item = this.CreateInstrumentNode(d);
                    n.Nodes.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building children is logged and swallowed, and the children
                // already added stay in place.
                Logger.DFSaxo.Error(ex);
            }
            finally
            {
                symbolTree.EndUpdate();
            }
        }

        private void OnBeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (e == null)
                return;

            if (e.Node == null)
                return;

            // Only leaf nodes trigger loading, and the selection itself is never cancelled here.
            if (e.Node.HasChildNodes)
                return;

            if (searchState.Bank == null)
                return;

            if (searchState.RestClient == null)
                return;

            if (!(e.Node.Tag is SearchInstrumentsDescription description))
                return;

            if (!description.AssetType.HasValue)
                return;

            // CfdOnFutures nodes load from the CfdOnFutures list, while every other asset type
            // falls through to the ContractFutures list.
            if (description.AssetType.Value == AssetType.CfdOnFutures)
            {
                this.LoadNodeDetails(e.Node);
                return;
            }

            this.LoadNodeInstruments(e.Node);
        }

        private void OnNodeMouseUp(object sender, TreeNodeMouseEventArgs e)
        {
            if (e == null)
                return;
            if (e.Node == null)
                return;

            if (e.Button != MouseButtons.Left)
                return;

            // Only left-button releases on leaf nodes count. Such a release replaces any
            // multi-selection with this node and calls ConfirmSelection at once, with no sender.
            if (e.Node.Nodes.Count > 0)
                return;

            symbolTree.SelectedNodes.Clear();
            symbolTree.SelectedNode = e.Node;
            this.ConfirmSelection(null, EventArgs.Empty);
        }
    }
}
