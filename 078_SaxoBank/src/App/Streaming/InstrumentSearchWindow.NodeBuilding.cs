/*
 * Builds the instrument tree for the search window. BuildNodeTree turns an OrderSettings entry
 * into a Node and recurses through the registry entries whose Parent is that entry. The leaves are
 * instrument rows made by CreateInstrumentNode from searchState.Bank.instrumentsByAssetType, and
 * exchange names are looked up in searchState.Bank.exchanges. Siblings are collected in a
 * SortedDictionary so they are attached in key order. A branch that ends up with no child nodes is
 * disposed and returned as null, and the caller drops it.
 */
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using DevComponents.AdvTree;
using SaxoBank;

namespace App.Streaming
{
    internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
    {
        #region functions

        /// <summary>
        /// Appends every instrument of assetType to parentNode in sorted key order. It returns
        /// without change when bank data, the parent or the list is missing or empty.
        /// </summary>
        private void AddAssetGroups(AssetType assetType, Node parentNode)
        {
	        if (searchState.Bank == null || searchState.Bank.instrumentsByAssetType == null)
                return;

            if (parentNode == null)
                return;

            if (!searchState.Bank.instrumentsByAssetType.TryGetValue(assetType, out List<SearchInstrumentsDescription> descriptions))
                return;

            if (descriptions == null || descriptions.Count < 1)
            {
                return;
            }

            var ibDict = new SortedDictionary<string, Node>();

            foreach (var desc in descriptions)
            {
                if (!(desc is SearchInstrumentsDescription resp))
                    continue;

                if (!(CreateInstrumentNode(resp) is Node n))
                    continue;

                // The key joins the description and Identifier.Value. Two instruments that format
                // to the same key make Add throw instead of overwriting.
                var group = SR.SymbolInfoBoxGroup.FormatStr(desc.Description, resp.Identifier.Value);
                ibDict.Add(group, n);
            }

            foreach (var kvp in ibDict)
            {
                if (kvp.Value == null)
                    continue;
                parentNode.Nodes.Add(kvp.Value);
            }
        }

        /// <summary>
        /// Row layout: the node text is Description and Tag holds the description object. The cells
        /// follow in order: Symbol, CurrencyCode, exchange, asset type (empty when null) and
        /// identifier.
        /// </summary>
        private Node CreateInstrumentNode(SearchInstrumentsDescription instrumentDescription)
		{
            if (instrumentDescription == null)
                return null;

			var retval = new Node(instrumentDescription.Description);
			retval.Tag = instrumentDescription;

            retval.Cells.Add(new Cell(instrumentDescription.Symbol));
            retval.Cells.Add(new Cell(instrumentDescription.CurrencyCode));

            string exchName = instrumentDescription.ExchangeName;

            // The exchange text is only changed when the bank has exchange data; otherwise the raw
            // ExchangeName is shown.
            if (searchState.Bank != null && searchState.Bank.exchanges != null)
            {
                if(string.IsNullOrEmpty(exchName) && searchState.Bank.exchanges != null)
                {
                    // An empty ExchangeName is filled from the first exchange with the same
                    // ExchangeID. When nothing matches, it stays empty.
                    object objOwner = searchState.Bank.exchanges.FirstOrDefault(e => e.ExchangeID == instrumentDescription.ExchangeID);
                    if (objOwner is ExchangeDescription)
                    {
                        exchName = (objOwner as ExchangeDescription).Name;
                    }
                }
                // A non-empty ExchangeID is then added to the text through SR.ExchangeName, even
                // if the name is still empty.
                if(!string.IsNullOrEmpty(instrumentDescription.ExchangeID))
                {
                    exchName = $"{SR.ExchangeName.FormatStr(exchName, instrumentDescription.ExchangeID)}";
                }
            }
            retval.Cells.Add(new Cell(exchName));

			retval.Cells.Add(new Cell(instrumentDescription.AssetType.HasValue ? instrumentDescription.AssetType.Value.ToString() : string.Empty));
			retval.Cells.Add(new Cell(instrumentDescription.Identifier.ToString()));

			return retval;
		}

        /// <summary>
        /// Returns null for null settings, missing bank data or an empty result, so recursive
        /// callers can skip the branch.
        /// </summary>
        private Node BuildNodeTree(OrderSettings settings)
        {
            if (settings == null)
                return null;

            if (searchState.Bank == null || searchState.Bank.instrumentsByAssetType == null)
                return null;

            var resultNode = new Node()
            {
                Tag = settings,
                Text = settings.GetTitle()
            };

            // Orders take precedence over registry children: when any orders exist, child settings
            // are not visited.
            if (settings.GetOrders() != null && settings.GetOrders().Count > 0)
            {
                var ibDict = new SortedDictionary<string, Node>();

                foreach (var container in settings.GetOrders())
                {
                    if (container == null)
                        continue;

                    // GetLimit is read as the AssetType and GetPrice as the Identifier of the
                    // instrument to find. Containers that lack either value are skipped.
                    if (!container.GetLimit().HasValue || !container.GetPrice().HasValue)
                        continue;

                    var assetType = (AssetType)container.GetLimit().Value;

                    if (!searchState.Bank.instrumentsByAssetType.TryGetValue(assetType, out List<SearchInstrumentsDescription> containers))
                        continue;

                    if (containers == null)
                        continue;

                    if (!(containers.FirstOrDefault(s => s.Identifier == container.GetPrice()) is SearchInstrumentsDescription resp))
                        continue;

                    var ib = CreateInstrumentNode(resp);

                    if(!(ib is Node n))
                        continue;

                    // Active containers on ContractFutures or CfdOnFutures get a visible expand
                    // marker.
                    if (container.IsActive() && (assetType == SaxoBank.AssetType.ContractFutures || assetType == SaxoBank.AssetType.CfdOnFutures))
                        n.ExpandVisibility = eNodeExpandVisibility.Visible;

                    var group = SR.TimeZoneName.FormatStr(resp.Description, resp.Identifier.Value);

                    ibDict.Add(group, n);
                }

			    foreach (var kvp in ibDict)
                {
                    if (kvp.Value == null)
                        continue;
                    resultNode.Nodes.Add(kvp.Value);
                }
            }
            else
            {
                // Children are the registry entries whose Parent is this settings object, ordered
                // by title, and each is built recursively.
                foreach (var kvp in OrderSettings.Registry.Where(m => m.Value != null && m.Value.Parent == settings).OrderBy(m => m.Value.GetTitle()))
                {
                    if (kvp.Value == null)
                        continue;

                    if (!(BuildNodeTree(kvp.Value) is Node child))
                        continue;

                    // Empty children are disposed so their Node resources are released and not
                    // attached.
                    if (child.Nodes.Count > 0)
                        resultNode.Nodes.Add(child);
                    else
                        child.Dispose();
                }
            }

            // GetQuantity serves as a fallback asset type: that type's instruments are listed
            // directly only when nothing else was added.
            if (resultNode.Nodes.Count < 1 && settings.GetQuantity().HasValue)
                AddAssetGroups((AssetType)settings.GetQuantity().Value, resultNode);

            // Disposing here keeps an empty node from ever reaching the tree.
            if (resultNode.Nodes.Count < 1)
            {
                resultNode.Dispose();
                resultNode = null;
            }

            return resultNode;
        }

        #endregion
	}
}
