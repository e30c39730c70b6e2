/*
 * Builds and lazily fills a symbol tree for a selection form. RebuildTree creates one top-level
 * node per registry record, ordered by symbol, and keeps only nodes that already have children.
 * When a node is about to expand, OnBeforeExpand chooses ExpandGroupNode or ExpandNode by the
 * node's asset type. Both fill an empty node from a list in GridControlSource.Ⴐ.al through
 * AddChildNodes. A left click on a node that has no children makes it the selected node and calls
 * ႤႠ.
 */
namespace SymbolSelection
{
    using DevComponents.AdvTree;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed partial class SymbolSelectionForm : DataFeed.SymbolSelectionWindow
    {
        private void RebuildTree()
        {
            // If either helper check returns true, the tree is left exactly as it is.
            if (AccountSettingsControl.IsControlDisposing<Control>(this, 9, 83) || MarketOrderPanel.TryFocusControl<Control>(this, 662, 695))
                return;

            // Off the UI thread, LoadData is marshalled through the helper and nothing else runs
            // here, so tree controls are only touched on their own thread.
            if (InvokeRequired)
            {
                AccountDetailsControl.InvokeSafely<Control, Delegate>(this, new MethodInvoker(LoadData), 173, 253);
            }
            else if (GridControlSource.Ⴐ != null && GridControlSource.Ⴐ.al != null)
            {
                // This opens an update block that is closed by EndUpdate once every record has
                // been processed.
                LoginForm.BeginTreeUpdate<AdvTree>(symbolTree, '\u038C', '\u03DA');
                // The tree's collection is handed to ResourceLookup.ႤႰ before any new group nodes
                // are added.
                global::ResourceLookup.ႤႰ<CollectionBase>(GridHelpers.ႰႳ<AdvTree>(symbolTree, 701, 702), 480, '\u01C2');
                // Only registry entries that pass KeyedValueHasNoId are used, and sorting by
                // GetKeyedValueSymbol fixes the top-level order. For example, records with symbols
                // B then A appear as A, B.
                foreach (KeyValuePair<int, Record> pair in Record.Registry.Where(Filters.Instance.KeyedValueHasNoId).OrderBy(Filters.Instance.GetKeyedValueSymbol))
                {
                    if (pair.Value == null)
                        continue;
                    Node node = CreateGroupNode(pair.Value) as Node;
                    if (node == null)
                        continue;
                    // A group is shown only if CreateGroupNode gave it at least one child. An
                    // empty group is disposed instead, so unshown nodes do not linger.
                    if (OrderTicketForm.GetCollectionCount<CollectionBase>(GridItem.GetNodes<Node>(node, 479, 462), 180, 238) > 0)
                    {
                        symbolTree.Nodes.Add(node);
                    }
                    else
                    {
                        node.Dispose();
                    }
                }
                symbolTree.EndUpdate();
                symbolTree.Cursor = Cursors.Default;
            }
        }

        private void ExpandNode(Node c)
        {
            if (c == null)
                return;
            // The node's description decides whether it can expand. A node without a
            // SearchInstrumentsDescription is ignored.
            SearchInstrumentsDescription desc = FrmSymbolSelection.ႰႰ<Node>(c, '\u030A', 872) as SearchInstrumentsDescription;
            if (desc == null)
                return;
            // Children are loaded only once. A node that already has children returns immediately.
            if (OrderTicketForm.GetCollectionCount<CollectionBase>(GridItem.GetNodes<Node>(c, 1023, 1006), 916, 974) > 0)
                return;
            if ((desc.AssetType != null) && (desc.Identifier != null) && (GridControlSource.Ⴐ != null) && (GridControlSource.Ⴅ != null) && (GridControlSource.Ⴐ.al != null))
            {
                List<SearchInstrumentsDescription> NodeExact;
                // The list is chosen by the ContractFutures key, not by the node's own values. A
                // node's AssetType and Identifier only need to be non-null.
                if (!GridControlSource.Ⴐ.al.TryGetValue(LanroRo.AssetType.ContractFutures, out NodeExact))
                    NodeExact = null;
                if (NodeExact != null)
                    AddChildNodes(c, NodeExact);
            }
        }

        private void ExpandGroupNode(Node c)
        {
            if (c == null)
                return;
            SearchInstrumentsDescription desc = FrmSymbolSelection.ႰႰ<Node>(c, '\u0270', 530) as SearchInstrumentsDescription;
            if (desc == null)
                return;
            if (OrderTicketForm.GetCollectionCount<CollectionBase>(GridItem.GetNodes<Node>(c, 301, 316), 1017, 931) > 0)
                return;
            if ((desc.AssetType != null) && (desc.Identifier != null) && (GridControlSource.Ⴐ != null) && (GridControlSource.Ⴅ != null) && (GridControlSource.Ⴐ.al != null))
            {
                List<SearchInstrumentsDescription> NodeExact;
                // This branch mirrors ExpandNode but reads the list stored under CfdOnFutures.
                if (!GridControlSource.Ⴐ.al.TryGetValue(LanroRo.AssetType.CfdOnFutures, out NodeExact))
                    NodeExact = null;
                if (NodeExact != null)
                    AddChildNodes(c, NodeExact);
            }
        }

        private void AddChildNodes(Node c, List<SearchInstrumentsDescription> d)
        {
            if ((c == null) || (d == null) || (d.Count < 1))
                return;
            try
            {
                SelectionContext context = new SelectionContext();
                // The parent's description is placed in the context before context.ႨႭ filters the
                // candidate children.
                context.Ⴃ = FrmSymbolSelection.ႰႰ<Node>(c, '\u0375', 791) as SearchInstrumentsDescription;
                if (context.Ⴃ == null)
                    return;
                // A parent with a non-empty TradableAs, or with no GroupID, gets no children.
                if ((context.Ⴃ.TradableAs != null) && (context.Ⴃ.TradableAs.Length != 0))
                    return;
                if (!context.Ⴃ.GroupID.HasValue)
                    return;

                LoginForm.BeginTreeUpdate<AdvTree>(symbolTree, 't', '"');
                foreach (SearchInstrumentsDescription d_ in d.Where(context.ႨႭ).OrderBy(Filters.Instance.GetInstrumentSymbol))
                {
                    if (d_ == null)
                        continue;
                    ClientDetailsControl.AddNode<NodeCollection, Node>(GridItem.GetNodes<Node>(c, 552, 569), CreateInstrumentNode(d_) as Node, 869, 822);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so an expand that fails leaves the node
                // without children.
                zalneBex.Logger.DFSaxo.Error(ex);
            }
            finally
            {
                // Because this runs in finally, EndUpdate also runs on the early returns above.
                symbolTree.EndUpdate();
            }
        }

        private void OnBeforeExpand(object c, AdvTreeNodeCancelEventArgs d)
        {
            if ((d == null) || (d.Node == null) || AccountSettingsControl.HasChildren<Node>(d.Node, 0x27, '_'))
                return;
            if ((GridControlSource.Ⴐ == null) || (GridControlSource.Ⴅ == null))
                return;
            SearchInstrumentsDescription desc = FrmSymbolSelection.ႰႰ<Node>(d.Node, '\u01A6', 452) as SearchInstrumentsDescription;
            if ((desc == null) || !desc.AssetType.HasValue)
                return;
            // The asset type picks the source list. For example, CfdOnFutures loads the
            // CfdOnFutures list, and every other asset type loads the ContractFutures list.
            if (desc.AssetType.Value == LanroRo.AssetType.CfdOnFutures)
            {
                ExpandGroupNode(d.Node);
            }
            else
            {
                ExpandNode(d.Node);
            }
        }

        private void OnNodeMouseDown(object c, DevComponents.AdvTree.TreeNodeMouseEventArgs d)
        {
            if ((d == null) || (d.Button != MouseButtons.Left) || (d.Node == null))
                return;
            // Only nodes with no children react to a click, so a click on a filled group node does
            // nothing here.
            if (OrderTicketForm.GetCollectionCount<CollectionBase>(GridItem.GetNodes<Node>(d.Node, 618, 635), 130, 216) > 0)
                return;
            // The selected-nodes collection goes to ResourceLookup.ႤႰ before the clicked node
            // becomes the selection.
            global::ResourceLookup.ႤႰ<CollectionBase>(UserDetailsControl.GetSelectedNodes<AdvTree>(symbolTree, 899, 959), 662, '\u02B4');
            symbolTree.SelectedNode = d.Node;
            // ႤႠ is called directly with a null sender, after the selection is set.
            ႤႠ(null, EventArgs.Empty);
        }
    }
}
