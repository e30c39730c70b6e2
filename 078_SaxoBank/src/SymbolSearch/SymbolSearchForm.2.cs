/*
 * Builds tree rows from the instrument search results held by the Saxo client.
 * PopulateExchangeNodes reads the result list for one asset type and turns each entry into a node
 * through CreateInstrumentNode. It then appends those nodes under the given parent in sorted
 * order. Each node keeps its description in Tag and shows symbol, currency, exchange, asset type
 * and identifier as extra cells.
 */
namespace SymbolSearch
{
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using beeUI;
    using DataFeed;
    using SaxoBank;

    internal sealed partial class SymbolSearchForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Returns without adding anything when the client, its results or the parent is missing,
        /// or when the key has no non-empty list.
        /// </summary>
        private void PopulateExchangeNodes(AssetType key,Node parentNode)
        {
            if (saxoClient == null || saxoClient.SearchResultAssets == null)
            {
                return;
            }

            if (parentNode == null)
            {
                return;
            }

            if (!saxoClient.SearchResultAssets.TryGetValue(key, out var value) || value == null || value.Count < 1)
            {
                return;
            }

            // Keys join the description and identifier with a fixed separator, so rows come out
            // ordered by description and then by identifier; Add throws if two results share both.
            var nodes = new SortedDictionary<string, Node>();
            foreach (var des in value)
            {
                Node node = CreateInstrumentNode(des);

                if (node == null)
                {
                    continue;
                }

                string indentifier = des.Description + "{-)]|[(-}" + des.Identifier.Value;
                nodes.Add(indentifier,node);
            }

            foreach (var pair in nodes)
            {
                if (pair.Value == null)
                {
                    continue;
                }

                parentNode.Nodes.Add(pair.Value);
            }
        }

        private Node CreateInstrumentNode(SearchInstrumentsDescription description)
        {
            if (description == null)
            {
                return null;
            }

            Node rootNode = new Node(description.Description);
            rootNode.Tag = description;
            
            rootNode.Cells.Add(new Cell(description.Symbol));
            rootNode.Cells.Add(new Cell(description.CurrencyCode));
            
            // The exchange text is reformatted only when the client's exchange list is loaded;
            // otherwise ExchangeName is shown as it is.
            object exchangeName = description.ExchangeName;

            if (saxoClient?.ExchangeNames != null)
            {
                // An empty name is replaced by the name of the exchange whose MIC matches
                // ExchangeID, ignoring case.
                if (string.IsNullOrEmpty(exchangeName as string) && saxoClient.ExchangeNames != null)
                {
                    var exchange = saxoClient.ExchangeNames.FirstOrDefault(i => string.Equals(i.Mic, description.ExchangeID, StringComparison.InvariantCultureIgnoreCase));
                    if (exchange != null)
                    {
                        exchangeName = exchange.Name;
                    }
                }

                if (!string.IsNullOrEmpty(description.ExchangeID))
                {
                        // Appends the exchange ID in parentheses: name "A" and ID "B" give "A
                        // (B)", and a null name gives " (B)".
                        exchangeName = string.Format("{0} ({1})", (string)exchangeName, description.ExchangeID);
                }
            }
                
            rootNode.Cells.Add(new Cell(exchangeName as string));

            // A null asset type shows as an empty cell.
            rootNode.Cells.Add(new Cell(description.AssetType == null ? string.Empty : description.AssetType.Value.ToString()));
            rootNode.Cells.Add(new Cell(description.Identifier.ToString()));

            return rootNode;
        }
    }
}
