/*
 * Fills the instrument tree lazily and turns the nodes picked in it into symbol selections. When a
 * leaf is about to be selected, CfdOnFutures nodes get children from the client's CfdOnFutures
 * asset group, filtered against the parent node's group and tradable data and sorted by symbol,
 * while other asset types go to ExpandSelectedNode. A left click on a leaf selects only that node
 * and runs the OK handler. AddAccountNodes walks the tree recursively and adds each selected,
 * resolvable node to multipleSelection. Keys other than Enter in the search box re-arm the refresh
 * timer, and its tick, a refresh request and a refresh event all reload instruments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using zalneBex;

using beeUI;

using DataFeed;

using DevComponents.AdvTree;

using SaxoBank;

namespace SymbolSearch
{

    internal sealed partial class SymbolSearchForm : SymbolSelectionWindow
    {

        /// <summary>
        /// Does nothing when the node is null or already has children, so selecting it again does
        /// not add a second copy of its children.
        /// </summary>
        void PopulateNodeInstruments(Node c)
        {

            switch (c == null)
            {
                case true:
                case false when c.Nodes.Count > 0:
                    return;
            }

            if (c.Tag is SearchInstrumentsDescription e)
            {

                switch (e.AssetType)
                {

                    case null:
                        return;

                    default:
                        {

                            switch (e.Identifier)
                            {
                                case null:
                                    return;
                            }

                            switch (saxoClient == null)
                            {
                                case true:
                                    return;
                            }

                            switch (FlagTable.Current == null)
                            {
                                case true:
                                    return;
                            }

                            // Whatever the node's own asset type, the candidates always come from
                            // the CfdOnFutures group, and related stays null when the client has
                            // no group dictionary or no such entry.
                            List<SearchInstrumentsDescription> related = null;

                            switch (saxoClient._assetGroups != null && saxoClient._assetGroups.TryGetValue(AssetType.CfdOnFutures, out var groups))
                            {
                                case true: related = groups; break;
                            }

                            switch (related == null)
                            {
                                case true:
                                    return;
                            }

                            AddInstrumentNodes(c, related);
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// Adds the instruments from the list that match the parent node's instrument as child
        /// nodes, inside a tree update batch.
        /// </summary>
        void AddInstrumentNodes(Node c, List<SearchInstrumentsDescription> e)
        {

            switch (c == null)
            {
                case true:
                case false when e == null || e.Count < 1:
                    return;
            }

            try
            {

                var filter = new GroupTradableFilter
                {
                    Instrument = c.Tag as SearchInstrumentsDescription
                };

                switch (filter.Instrument == null)
                {
                    case true:
                        return;
                }

                // With no TradableAs entries and no GroupID the filter has nothing to match
                // against, so no children are added.
                switch (filter.Instrument.TradableAs == null || filter.Instrument.TradableAs.Length == 0)
                {
                    case true when filter.Instrument.GroupID == null:
                        return;
                }

                symbolTree.BeginUpdate();

                // Candidates are filtered by group and tradable data, then ordered by their symbol
                // text.
                foreach (var instrument in e.Where(filter.MatchesGroupAndTradable).OrderBy(InstrumentHelper.Instance.InstrumentSymbolOf))
                {

                    if (instrument == null)
                        continue;

                    c.Nodes.Add(CreateInstrumentNode(instrument));

                }
            }
            catch (Exception x)
            {
                // Errors are logged and not rethrown, so nodes added before the failure stay in
                // the tree.
                Logger.DFSaxo.Error(x);
            }
            finally
            {
                symbolTree.EndUpdate();
            }

        }

        /// <summary>
        /// Reacts only to nodes without children, and only once the client and FlagTable.Current
        /// exist.
        /// </summary>
        void OnBeforeNodeSelect(object c, AdvTreeNodeCancelEventArgs e)
        {

            if (e == null)
                return;

            switch (e.Node == null)
            {
                case true:
                case false when e.Node.HasChildNodes:
                    return;
            }

            switch (saxoClient == null)
            {
                case true:
                case false when FlagTable.Current == null:
                    return;
            }

            // The switch value is null when the tag is not a description or its asset type is
            // unset.
            switch ((e.Node.Tag as SearchInstrumentsDescription)?.AssetType)
            {
                case null:
                    return;

                case AssetType.CfdOnFutures:
                    PopulateNodeInstruments(e.Node);
                    break;

                default:
                    ExpandSelectedNode(e.Node);
                    break;
            }

        }

        /// <summary>
        /// Only a left click on a leaf confirms the dialog; other buttons and group nodes are
        /// ignored here.
        /// </summary>
        void OnNodeMouseDown(object c, TreeNodeMouseEventArgs e)
        {

            if (e == null)
                return;

            switch (e.Button == MouseButtons.Left)
            {
                case false:
                case true when e.Node == null:
                    return;
            }

            if (e.Node.Nodes.Count > 0)
                return;

            // Clearing the multi-selection first makes the clicked node the only selection the OK
            // handler sees.
            symbolTree.SelectedNodes.Clear();
            symbolTree.SelectedNode = e.Node;
            OnOkClick(null, EventArgs.Empty);

        }

        void AddAccountNodes(AccountDetails c)
        {

            switch (c == null)
            {
                case true:
                    return;
            }

            // Only the children of each top-level node are checked, because AddNodeSelections
            // looks at e.Nodes, not at e itself.
            foreach (var control in symbolTree.Nodes)
            {

                if (!(control is Node n))
                    continue;

                AddNodeSelections(c, n);

            }

        }

        void AddNodeSelections(AccountDetails c, Node e)
        {

            switch (c == null)
            {
                case true:
                case false when e == null:
                    return;
            }

            foreach (var control in e.Nodes)
            {

                Node node = control as Node;
                if (node == null)
                    continue;

                SearchInstrumentsDescription desc = node.Tag as SearchInstrumentsDescription;
                // Unselected or untagged nodes are not resolved, but their children are still
                // searched, so a selected leaf under an unselected group is still found.
                switch (desc == null || !node.IsSelected)
                {
                    case true:
                        if (node.Nodes != null && node.Nodes.Count > 0)
                            AddNodeSelections(c, node);
                        continue;
                }

                SymbolSelection s = ResolveSymbol(desc, c);

                // A selected node that ResolveSymbol cannot resolve is skipped together with its
                // subtree, because continue bypasses the recursion below.
                switch (s == null)
                {
                    case true:
                        continue;
                    case false:
                        multipleSelection.Add(s);
                        break;
                }

                // Children of a selected node are searched too, so a selected parent and a
                // selected child each add their own selection.
                AddNodeSelections(c, node);
            }

        }

        void OnRefreshRequested(object c, EventArgs e)
        {
            ReloadInstruments();
        }

        void OnRefreshTick(object c, EventArgs e)
        {
            ReloadInstruments();
        }

        void OnSearchKeyDown(object c, KeyEventArgs e)
        {

            // Enter with a blank search box clears the results grid, and Enter with text does
            // nothing in this handler.
            switch (e.KeyCode == Keys.Enter)
            {
                case true when string.IsNullOrWhiteSpace(searchBox.Text):
                    beeSuperGrid.ClearRowsForContainer(resultsGrid.PrimaryGrid);
                    return;
                case true:
                    return;
            }

            switch (refreshTimer == null)
            {
                case true:
                    break;
                case false:
                    // Every other key pushes the first tick back to 500 ms, so a reload waits
                    // until typing pauses, and after that it repeats every 500 ms.
                    refreshTimer.Change(500, 500);
                    break;
            }

        }

        void OnRefreshEvent(object c, EventArgs e)
        {
            ReloadInstruments();
        }

    }

}
