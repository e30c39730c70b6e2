/*
 * Builds one tree row for a chain item, tagged with its selection or else its instrument, with
 * ticker, ISIN, type and currency cells; items with options get a colored name.
 */
using DataFeed;
using DevComponents.AdvTree;
using System.Drawing;

namespace OrderEntry
{
	internal sealed partial class BrokerSymbolWindow : SymbolSelectionWindow
	{
		private Node CreateSymbolNode(BrokerSymbolWindow.ChainItem e)
		{
			// Null means no row: for a missing item, or when showOnlyOptions is set and the item
			// has no options.
			if (e == null || showOnlyOptions && !e.HasOptions)
			{
				return null;
			}
			Node node = new Node(e.DisplayName);
			if (e.Selection != null)
			{
				node.Tag = e.Selection;
			}
			else
			{
				node.Tag = e.Instrument;
			}
			node.Cells.Add(new Cell(e.Ticker));
			node.Cells.Add(new Cell(e.Isin));
			node.Cells.Add(new Cell(e.TypeName));
			node.Cells.Add(new Cell(e.Currency));
			if (e.HasOptions)
			{
				// The first cell also carries the chain item itself as its tag.
				Cell cell = node.Cells[0];
				if (cell is Cell)
				{
					(cell as Cell).Tag = e;
					string text = $"<font color=\"{ColorTranslator.ToHtml(contextModel.Ⴀ)}\">{e.DisplayName}</font>";
					(cell as Cell).Text = text;
				}
			}
			return node;
		}
	}
}
