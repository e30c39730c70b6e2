/*
 * Builds the nodes of an instrument tree from the instrument lists that the feed keeps per asset
 * type. CreateGroupNode fills a group node either from its Items2 orders, each resolved to one
 * instrument, or by recursing into the Registry records whose Limit equals the group. If the group
 * is still empty it falls back to every instrument of the group's Capacity asset type through
 * AddNodesForAssetType. Instrument rows come from CreateInstrumentNode and are sorted by a
 * Description-plus-identifier key. Empty groups are disposed and come back as null.
 */
using SaxoBank.Resources.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SymbolSelection
{
	internal sealed partial class SymbolSelectionForm : DataFeed.SymbolSelectionWindow
	{
		private void AddNodesForAssetType(SaxoBank.AssetType assetType, Node parent)
		{
			// With no loaded feed or no parent, the parent is left untouched, so a group relying
			// on this fallback stays empty and is later dropped.
			if (GridControlSource.Feed == null || GridControlSource.Feed.mAssetTypes == null || parent == null)
			{
				return;
			}
			List<SaxoBank.SearchInstrumentsDescription> instruments;
			if (!GridControlSource.Feed.mAssetTypes.TryGetValue(assetType, out instruments))
			{
				instruments = null;
			}
			if (instruments == null || instruments.Count < 1)
			{
				return;
			}
			SortedDictionary<string, Node> sortedNodes = new SortedDictionary<string, Node>();
			Node node;
			string key;
			foreach (SaxoBank.SearchInstrumentsDescription instrument in instruments)
			{
				if (instrument == null)
				{
					continue;
				}
				node = CreateInstrumentNode(instrument);
				if (node == null)
				{
					continue;
				}
				// The key joins Description and identifier value with a separator, so same-named
				// instruments stay distinct, e.g. "Gold" with identifier 5 gives "Goldˬ**ˬ5". A
				// repeated pair makes Add throw.
				key = string.Concat(instrument.Description, "ˬ**ˬ", instrument.Identifier.Value);
				sortedNodes.Add(key, node);
			}
			foreach (KeyValuePair<string, Node> entry in sortedNodes)
			{
				if (entry.Value != null)
				{
					parent.Nodes.Add(entry.Value);
				}
			}
		}
		/// <summary>
		/// Text shows Description and Tag keeps the instrument itself; cells follow in the order
		/// symbol, currency, exchange, asset type, identifier.
		/// </summary>
		private Node CreateInstrumentNode(SaxoBank.SearchInstrumentsDescription instrument)
		{
			if (instrument == null)
			{
				return null;
			}
			Node node = new Node();
			node.Text = instrument.Description;
			node.Tag = instrument;
			node.Cells.Add(new Cell(instrument.Symbol));
			node.Cells.Add(new Cell(instrument.CurrencyCode));
			string exchangeName = instrument.ExchangeName;
			if (GridControlSource.Feed != null && GridControlSource.Feed.mExchanges != null)
			{
				// An empty ExchangeName is looked up in mExchanges by ExchangeID; when no feed
				// exchange list exists, the raw ExchangeName is used as is.
				if (string.IsNullOrEmpty(exchangeName) && GridControlSource.Feed.mExchanges != null)
				{
					object exchange = GridControlSource.Feed.mExchanges.FirstOrDefault<SaxoBank.ExchangeDescription>(x => x.ExchangeID == instrument.ExchangeID);
					if (exchange is SaxoBank.ExchangeDescription)
					{
						exchangeName = (exchange as SaxoBank.ExchangeDescription).Name;
					}
				}
				// Any non-empty ExchangeID is merged with the name through the ExchangeWithId
				// resource format.
				if (!string.IsNullOrEmpty(instrument.ExchangeID))
				{
					exchangeName = string.Format(SaxoBank.Resources.SaxoBank.ExchangeWithId, exchangeName, instrument.ExchangeID);
				}
			}
			node.Cells.Add(new Cell(exchangeName));
			// A null AssetType gives an empty cell.
			node.Cells.Add(new Cell(instrument.AssetType?.ToString() ?? string.Empty));
			node.Cells.Add(new Cell(instrument.Identifier.ToString()));
			return node;
		}
		private Node CreateGroupNode(Record group)
		{
			if (group == null || GridControlSource.Feed == null || GridControlSource.Feed.mAssetTypes == null)
			{
				return null;
			}
			Node node = new Node();
			node.Tag = group;
			node.Text = group.Label();
			if (group.Items2() != null && group.Items2().Count > 0)
			{
				SortedDictionary<string, Node> sortedNodes = new SortedDictionary<string, Node>();
				foreach (Order order in group.Items2())
				{
					if (order == null)
					{
						continue;
					}
					// Start supplies the asset type and Quota the identifier; orders missing
					// either, or whose instrument is absent from that asset type's list, add
					// nothing.
					if (!order.Start().HasValue || !order.Quota().HasValue)
					{
						continue;
					}
					SaxoBank.AssetType assetType = (SaxoBank.AssetType)order.Start().Value;
					List<SaxoBank.SearchInstrumentsDescription> instruments;
					if (!GridControlSource.Feed.mAssetTypes.TryGetValue(assetType, out instruments))
					{
						instruments = null;
					}
					if (instruments == null)
					{
						continue;
					}
					SaxoBank.SearchInstrumentsDescription instrument = instruments.FirstOrDefault(x => x != null && x.Identifier == order.Quota());
					if (instrument == null)
					{
						continue;
					}
					Node child = CreateInstrumentNode(instrument);
					if (child == null)
					{
						continue;
					}
					// Active orders on ContractFutures or CfdOnFutures show an expand button,
					// although no children are added here.
					if (order.IsActive() && (assetType == SaxoBank.AssetType.ContractFutures || assetType == SaxoBank.AssetType.CfdOnFutures))
					{
						child.ExpandVisibility = eNodeExpandVisibility.Visible;
					}
					string key = instrument.Description + "ˬ**ˬ" + instrument.Identifier.Value;
					sortedNodes.Add(key, child);
				}
				foreach (KeyValuePair<string, Node> entry in sortedNodes)
				{
					if (entry.Value != null)
					{
						node.Nodes.Add(entry.Value);
					}
				}
			}
			else
			{
				// Without Items2, the children are Registry records whose Limit equals this group,
				// ordered by Label; each is built recursively.
				IEnumerable<KeyValuePair<int, Record>> subGroups = Record.Registry
					.Where(entry => entry.Value != null && Equals(entry.Value.Limit(), group))
					.OrderBy(entry => entry.Value?.Label());
				foreach (KeyValuePair<int, Record> entry in subGroups)
				{
					if (entry.Value == null)
					{
						continue;
					}
					Node child = CreateGroupNode(entry.Value);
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
						// Subgroups that end up with no nodes are disposed rather than shown.
						child.Dispose();
					}
				}
			}
			// Used only when neither orders nor subgroups produced anything.
			if (node.Nodes.Count < 1 && group.Capacity().HasValue)
			{
				AddNodesForAssetType((SaxoBank.AssetType)group.Capacity().Value, node);
			}
			// Returning null tells the caller to skip this group, as the recursive call above
			// does.
			if (node.Nodes.Count < 1)
			{
				node.Dispose();
				node = null;
			}
			return node;
		}
	}
}
