/*
 * Builds the symbol tree of the search form from the profile registry and from the instrument
 * descriptions that the Saxo client's ag map holds for each asset type. RebuildTree takes the
 * registry entries that pass EntryIsEmpty, sorted by EntryTextOf, and turns each one into a node
 * through CreateNodeFor. CreateNodeFor either attaches instrument nodes for a profile's panel
 * items or recurses into child profiles, and it drops any node left without children.
 * ExpandSelectedNode fills an empty instrument node on demand from the ContractFutures
 * descriptions. Each method returns early while the client or its ag map is null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using SaxoBank;

namespace SymbolSearch
{
    internal sealed partial class SymbolSearchForm : SymbolSelectionWindow
    {
        #region Private methods

        /// <summary>
        /// Returns a node tagged with the profile, or null when nothing ends up under it. The
        /// profile's items are tried first, then matching child profiles, then exchange nodes as a
        /// last fallback.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Necessary here")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Disposed")]
        private Node CreateNodeFor(Profile profile)
        {
            if (profile == null)
                return null;

            if (saxoClient == null || saxoClient.ag == null)
                return null;

            Node node = new Node();
            node.Tag = profile;
            node.Text = profile.Title();

            if (profile.Items() != null && profile.Items().Count > 0)
            {
                // Keys are "Description (Identifier)", so children come out in sorted key order.
                // Two items that resolve to the same key make Add throw.
                SortedDictionary<string, Node> children = new SortedDictionary<string, Node>();
                foreach (PanelState item in profile.Items())
                {
                    if (item == null)
                        continue;

                    // An item needs both values to be used; only MaxWidth is read, and it is cast
                    // to the asset type.
                    if (!item.MaxWidth().HasValue || !item.PendingCount().HasValue)
                        continue;

                    AssetType assetType = (AssetType)item.MaxWidth().Value;

                    List<SearchInstrumentsDescription> descriptions;
                    if (!saxoClient.ag.TryGetValue(assetType, out descriptions))
                        descriptions = null;

                    if (descriptions == null)
                        continue;

                    GroupContext group = new GroupContext();
                    group.Source = item;

                    // The first description that MatchesIdentifier accepts for this item is used.
                    SearchInstrumentsDescription description = descriptions.FirstOrDefault(group.MatchesIdentifier);
                    if (description == null)
                        continue;

                    Node nodeDescription = CreateInstrumentNode(description);
                    if (nodeDescription == null)
                        continue;

                    // This shows an expand sign on a futures node that has no children yet.
                    // ExpandSelectedNode fills such a node only while it is still empty.
                    if (item.IsDirty() && (assetType == AssetType.ContractFutures || assetType == AssetType.CfdOnFutures))
                        nodeDescription.ExpandVisibility = eNodeExpandVisibility.Visible;

                    children.Add(description.Description + " (" + description.Identifier.Value + ")", nodeDescription);
                }

                foreach (KeyValuePair<string, Node> child in children)
                {
                    if (child.Value == null)
                        continue;

                    node.Nodes.Add(child.Value);
                }
            }
            else
            {
                FilterContext filter = new FilterContext();
                filter.Owner = profile;

                // Child profiles are built recursively, in EntryLabelOf order, from the registry
                // entries that the filter accepts for this owner.
                foreach (KeyValuePair<int, Profile> entry in Profile.Registry.Where(filter.MatchesValue).OrderBy(InstrumentHelper.Instance.EntryLabelOf))
                {
                    if (entry.Value == null)
                        continue;

                    Node node1 = CreateNodeFor(entry.Value);
                    if (node1 == null)
                        continue;

                    if (node1.Nodes.Count > 0)
                        node.Nodes.Add(node1);
                    else
                        node1.Dispose();
                }
            }

            // This fallback runs only when neither the items nor the child profiles produced a
            // child. For example, a profile with no items and no matching children but with Offset
            // set gets exchange nodes for that asset type.
            if (node.Nodes.Count < 1 && profile.Offset().HasValue)
                PopulateExchangeNodes((AssetType)profile.Offset().Value, node);

            if (node.Nodes.Count < 1)
            {
                // The empty node is disposed here rather than handed to the caller, so callers see
                // null.
                node.Dispose();
                node = null;
            }

            return node;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Disposed somewhere else")]
        private void RebuildTree()
        {
            if (Disposing || IsDisposed)
                return;

            // Off the UI thread the call is marshalled to the UI thread, where RebuildTree runs
            // again; the tree is rebuilt only on the UI thread.
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the rebuild on the UI thread finishes.
                Invoke(new MethodInvoker(RebuildTreeOnUiThread));
                return;
            }

            if (saxoClient == null || saxoClient.ag == null)
                return;

            // BeginUpdate and EndUpdate bracket the clear and the refill, so the tree repaints
            // once rather than once per added node.
            symbolTree.BeginUpdate();

            symbolTree.Nodes.Clear();

            foreach (KeyValuePair<int, Profile> category in Profile.Registry.Where(InstrumentHelper.Instance.EntryIsEmpty).OrderBy(InstrumentHelper.Instance.EntryTextOf))
            {
                if (category.Value == null)
                    continue;

                Node node1 = CreateNodeFor(category.Value);
                if (node1 == null)
                    continue;

                if (node1.Nodes.Count > 0)
                    symbolTree.Nodes.Add(node1);
                else
                    node1.Dispose();
            }

            symbolTree.EndUpdate();
            symbolTree.Cursor = Cursors.Default;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Necessary here")]
        private void ExpandSelectedNode(Node node)
        {
            if (node == null)
                return;

            SearchInstrumentsDescription instrument = node.Tag as SearchInstrumentsDescription;
            if (instrument == null)
                return;

            // A node that already has children is not filled again.
            if (node.Nodes.Count > 0)
                return;

            if (!instrument.AssetType.HasValue || !instrument.Identifier.HasValue)
                return;

            if (saxoClient == null || saxoClient.ag == null)
                return;

            List<SearchInstrumentsDescription> descriptions;
            // The ContractFutures list is used whatever the instrument's own asset type is.
            if (!saxoClient.ag.TryGetValue(AssetType.ContractFutures, out descriptions))
                descriptions = null;

            if (descriptions == null)
                return;

            AddInstrumentNodes(node, descriptions);
        }
        #endregion
    }
}
