/*
 * Builds the tree nodes that list instruments in a symbol-selection window. CreateExchangeNode
 * turns a CacheItem into a group node, filled from its own entries, or else from registered
 * CacheItems below it, built recursively. If neither yields children, it falls back to
 * AddAssetTypeNodes for the asset type in the item's GetEnd. CreateInstrumentNode builds each
 * instrument row, and every child list is buffered in a SortedDictionary or ordered by name before
 * it is attached. A group that ends up with no children is disposed and returned as null.
 */
using DevComponents.AdvTree;
using SaxoBank;
using System.Collections.Generic;
using System.Linq;

namespace App.SymbolSelection
{
    internal sealed partial class AccountSymbolSelector : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Appends one node to e for each non-null instrument stored in client.ak under asset type
        /// c. It returns without change if the client, that member, e or the list is null, or if
        /// the list is empty.
        /// </summary>
        private void AddAssetTypeNodes(AssetType c, Node e)
        {
            if (this.client == null || this.client.ak == null || e == null)
            {
                return;
            }
            if (!this.client.ak.TryGetValue(c, out List<SearchInstrumentsDescription> list))
            {
                return;
            }
            if (list == null || list.Count < 1)
            {
                return;
            }
            // Nodes are buffered here so they are attached in ascending key order, not list order.
            // Each key is formatted from the instrument's description and identifier value.
            SortedDictionary<string, Node> sortedDictionary = new SortedDictionary<string, Node>();
            foreach (SearchInstrumentsDescription item in list)
            {
                if (item == null)
                {
                    continue;
                }
                Node node = CreateInstrumentNode(item);
                if (node != null)
                {
                    string key = string.Format(WaitForm.DecodeCachedText(234861469, '4', 8, 1), item.Description, item.Identifier.Value);
                    sortedDictionary.Add(key, node);
                }
            }
            foreach (KeyValuePair<string, Node> pair in sortedDictionary)
            {
                if (pair.Value != null)
                {
                    e.Nodes.Add(pair.Value);
                }
            }
        }

        /// <summary>
        /// The row's text is the description and its Tag is the instrument itself. The extra cells
        /// follow in a fixed order: symbol, currency, exchange text, asset type and identifier.
        /// </summary>
        private Node CreateInstrumentNode(SearchInstrumentsDescription c)
        {
            if (c == null)
            {
                return null;
            }
            Node node = new Node(c.Description);
            node.Tag = c;
            node.Cells.Add(new Cell(c.Symbol));
            node.Cells.Add(new Cell(c.CurrencyCode));
            // ExchangeName is used as it stands when client or client.ai is null. Otherwise an
            // empty name is replaced by the name of the first exchange whose ExchangeId matches. A
            // non-empty ExchangeID is then formatted together with that text and trimmed.
            string text = c.ExchangeName;
            if (this.client != null && this.client.ai != null)
            {
                if (string.IsNullOrEmpty(text) && this.client.ai != null)
                {
                    ExchangeDescription exchange = this.client.ai.FirstOrDefault((ExchangeDescription d) => d.ExchangeId == c.ExchangeID);
                    if (exchange != null)
                    {
                        text = exchange.Name;
                    }
                }
                if (!string.IsNullOrEmpty(c.ExchangeID))
                {
                    text = string.Format(ArgumentChecks.Ⴜ(null, 1832063411, 6, null), text, c.ExchangeID).Trim();
                }
            }
            node.Cells.Add(new Cell(text));
            // A null AssetType gives an empty cell rather than failing.
            node.Cells.Add(new Cell(c.AssetType?.ToString() ?? ""));
            node.Cells.Add(new Cell(c.Identifier.ToString()));
            return node;
        }

        /// <summary>
        /// Returns null, with no node created, when c, the client or client.ak is null.
        /// </summary>
        private Node CreateExchangeNode(CacheItem c)
        {
            if (c == null || this.client == null || this.client.ak == null)
            {
                return null;
            }
            Node node = new Node();
            node.Tag = c;
            node.Text = c.GetName();
            if (c.Entries() != null && c.Entries().Count > 0)
            {
                SortedDictionary<string, Node> sortedDictionary = new SortedDictionary<string, Node>();
                foreach (SelectionViewModel entry in c.Entries())
                {
                    // Entries lacking either value are skipped. GetLimit is read as the asset
                    // type, and GetPageSize as the identifier of the instrument to find in that
                    // asset type's list.
                    if (entry == null || !entry.GetLimit().HasValue || !entry.GetPageSize().HasValue)
                    {
                        continue;
                    }
                    AssetType assetType = (AssetType)entry.GetLimit().Value;
                    if (!this.client.ak.TryGetValue(assetType, out List<SearchInstrumentsDescription> list) || list == null)
                    {
                        continue;
                    }
                    SearchInstrumentsDescription searchInstrumentsDescription = list.FirstOrDefault((SearchInstrumentsDescription d) => d.Identifier == entry.GetPageSize().Value);
                    if (searchInstrumentsDescription == null)
                    {
                        continue;
                    }
                    Node child = this.CreateInstrumentNode(searchInstrumentsDescription);
                    if (child == null)
                    {
                        continue;
                    }
                    // Multi-select entries for contract futures or CFDs on futures show an expand
                    // indicator, even though no child nodes are added to them here.
                    if (entry.GetIsMultiSelect() && (assetType == AssetType.ContractFutures || assetType == AssetType.CfdOnFutures))
                    {
                        child.ExpandVisibility = eNodeExpandVisibility.Visible;
                    }
                    string key = string.Format(WaitForm.DecodeCachedText(234861458, 'þ', 7, 1), searchInstrumentsDescription.Description, searchInstrumentsDescription.Identifier.Value);
                    sortedDictionary.Add(key, child);
                }
                foreach (KeyValuePair<string, Node> pair in sortedDictionary)
                {
                    if (pair.Value != null)
                    {
                        node.Nodes.Add(pair.Value);
                    }
                }
            }
            else
            {
                // With no entries of its own, this group is filled with the registered CacheItems
                // whose start is this group's id, ordered by name, each built recursively.
                KeyValuePair<int, CacheItem>[] array = CacheItem.Registry.Where((KeyValuePair<int, CacheItem> x) => x.Value != null && x.Value.GetStart() == c.GetId()).OrderBy((KeyValuePair<int, CacheItem> x) => x.Value.GetName()).ToArray();
                foreach (KeyValuePair<int, CacheItem> keyValuePair in array)
                {
                    if (keyValuePair.Value == null)
                    {
                        continue;
                    }
                    Node child = CreateExchangeNode(keyValuePair.Value);
                    if (child == null)
                    {
                        continue;
                    }
                    if (child.Nodes.Count > 0)
                    {
                        node.Nodes.Add(child);
                    }
                    else
                    {
                        child.Dispose();
                    }
                }
            }
            // Any attached child makes the group complete, so the GetEnd fallback runs only for
            // groups that are still empty.
            if (node.Nodes.Count >= 1)
            {
                return node;
            }
            // Fallback: every instrument of the asset type held in GetEnd is added directly under
            // this group.
            if (c.GetEnd().HasValue)
            {
                this.AddAssetTypeNodes((AssetType)c.GetEnd().Value, node);
                if (node.Nodes.Count >= 1)
                {
                    return node;
                }
            }
            // An empty group is disposed and reported as null, which the recursive caller above
            // skips.
            node.Dispose();
            return null;
        }
    }
}
