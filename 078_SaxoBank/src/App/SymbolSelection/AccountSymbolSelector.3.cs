/*
 * Fills a tree of exchanges and expands its group nodes on demand with instruments from the
 * client's cached search results, which are keyed by asset type. PopulateTree builds the top level
 * from the CacheItem registry. Selecting a node without children goes through OnBeforeNodeSelect
 * to one of two resolvers, each of which reads a fixed asset-type list and passes it to
 * AddSearchResults. A left click on a leaf selects only that node and confirms the choice.
 */
namespace App.SymbolSelection
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using DevComponents.AdvTree;

	internal sealed partial class AccountSymbolSelector : DataFeed.SymbolSelectionWindow
	{
		void PopulateTree()
		{
			if (IsDisposed) return;

			// Calls from other threads are marshalled to the UI thread with Invoke, and this call
			// then returns without building the tree.
			if (InvokeRequired) {
				Invoke(new System.Windows.Forms.MethodInvoker(CompleteLoad));
				return;
			}

			if (client == null) return;
			if (client.ak == null) return;

			ExchangeTree.BeginUpdate();
			ExchangeTree.Nodes.Clear();

			// Registry entries are ordered by what Entries() returns. Null values are dropped here
			// and checked again in the loop.
			var exchanges = from kv in CacheItem.Registry
				where kv.Value != null
				orderby kv.Value.Entries()
				select kv;

			foreach (KeyValuePair<int, CacheItem> item in exchanges) {
				if (item.Value == null) continue;

				var node = this.CreateExchangeNode(item.Value) as Node;
				if (node == null) continue;

				// Exchange nodes with no children are disposed rather than shown, so empty
				// exchanges never appear.
				if (node.Nodes.Count > 0)
					ExchangeTree.Nodes.Add(node);
				else
					node.Dispose();
			}

			ExchangeTree.EndUpdate();
			ExchangeTree.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Load all futures of one group
		/// </summary>
		void ResolveNodeDetails(Node c)
		{
			if (c == null) return;

			var description = c.Tag as SaxoBank.SearchInstrumentsDescription;
			if (description == null) return;

			// load children of selected folder
			if (c.Nodes.Count > 0) return;
			if (!description.AssetType.HasValue) return;
			if (!description.Identifier.HasValue) return;
			if (client == null) return;
			if (ResultTabItems.Ⴓ == null) return;
			if (client.ak == null) return;

			// The contract-futures list is read whatever the node's own asset type is. A missing
			// key leaves descriptions null, and then nothing is added.
			if (!client.ak.TryGetValue(SaxoBank.AssetType.ContractFutures, out List<SaxoBank.SearchInstrumentsDescription> descriptions))
				descriptions = null;

			if (descriptions != null)
				AddSearchResults(c, descriptions);
		}

		void ResolveNodeChildren(Node c)
		{
			if (c == null) return;

			var description = c.Tag as SaxoBank.SearchInstrumentsDescription;
			if (description == null) return;

			// load children of selected folder
			if (c.Nodes.Count > 0) return;
			if (!description.AssetType.HasValue) return;
			if (!description.Identifier.HasValue) return;
			if (client == null) return;
			if (ResultTabItems.Ⴓ == null) return;
			if (client.ak == null) return;

			// The CFD-on-futures list is read here. A missing key leaves descriptions null, and
			// then nothing is added.
			if (!client.ak.TryGetValue(SaxoBank.AssetType.CfdOnFutures, out List<SaxoBank.SearchInstrumentsDescription> descriptions))
				descriptions = null;

			if (descriptions != null)
				AddSearchResults(c, descriptions);
		}

		// add child nodes to tree
		void AddSearchResults(Node c, List<SaxoBank.SearchInstrumentsDescription> e)
		{
			if (c == null) return;
			if (e == null) return;

			if (e.Count < 1) return;

			try {
				var parent = c.Tag as SaxoBank.SearchInstrumentsDescription;
				if (parent == null) return;

				// A parent gets children only if its TradableAs array exists but is empty and it
				// has a GroupID.
				if (parent.TradableAs == null) return;
				if (parent.TradableAs.Length != 0) return;
				if (parent.GroupID == null) return;

				this.ExchangeTree.BeginUpdate();

				// Keeps the entries that share the parent's GroupID, sorted by Symbol. For
				// example, a group that matches three entries gets three instrument nodes in
				// symbol order.
				IOrderedEnumerable<SaxoBank.SearchInstrumentsDescription> instruments = from mode in e
					where mode.GroupID == parent.GroupID
					orderby mode.Symbol
					select mode;

				foreach (SaxoBank.SearchInstrumentsDescription bMode in instruments) {
					if (bMode == null) continue;

					Node bsnode = this.CreateInstrumentNode(bMode);

					c.Nodes.Add(bsnode);
				}

			} catch (Exception ex) {
				// Errors while building nodes are logged, not rethrown.
				zalneBex.Logger.DFSaxo.Error(ex);
			} finally {
				this.ExchangeTree.EndUpdate();
			}
		}

		void OnBeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
		{
			if (e == null) return;
			if (e.Node == null) return;

			// Only leaf nodes are resolved, so a node that already has children keeps them.
			if (e.Node.HasChildNodes) return;
			if (client == null) return;
			if (ResultTabItems.Ⴓ == null) return;

			var description = e.Node.Tag as SaxoBank.SearchInstrumentsDescription;
			if (description == null) return;
			if (!description.AssetType.HasValue) return;

			// CfdOnFutures nodes load from the CFD-on-futures list. Every other asset type loads
			// from the contract-futures list.
			if (description.AssetType == SaxoBank.AssetType.CfdOnFutures)
				ResolveNodeChildren(e.Node);
			else
				ResolveNodeDetails(e.Node);
		}

		void OnNodeMouseDown(object sender, TreeNodeMouseEventArgs e)
		{
			if (e == null) return;
			if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

			if (e.Node == null) return;
			// Only left clicks on nodes without children count as a pick. Clearing SelectedNodes
			// first leaves exactly this node selected before the selection is confirmed.
			if (e.Node.Nodes.Count <= 0) {
				ExchangeTree.SelectedNodes.Clear();
				// select node
				ExchangeTree.SelectedNode = e.Node;
				// confirm selection
				this.OnConfirmSelection(null, EventArgs.Empty);
			}
		}
	}
}
