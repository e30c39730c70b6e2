/*
 * Builds the symbol selection tree with one node per market from TelvaLio.BririRio.Markets, tagged
 * with the market value. That value is the key into pendingEntries, whose entries CreateNode turns
 * into child nodes. CreateNode drops entries without options when showOnlyOptions is set, and
 * re-renders the first cell of entries that have options.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using DevComponents.AdvTree;
using zalneBex;
using Node = DevComponents.AdvTree.Node;

namespace App.Streaming.Async
{
	/// <summary>
	///     The market selection.
	/// </summary>
	internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		/// <summary>
		///     Fills the tree with the markets and the symbols known for them.
		/// </summary>
		private void LoadSymbols()
		{
			// The rebuild runs between BeginUpdate and EndUpdate, and the finally block makes
			// EndUpdate run even when an exception is logged and swallowed.
			resultTree.BeginUpdate();
			try
			{
				resultTree.Nodes.Clear();
				foreach (KeyValuePair<string, string> market in TelvaLio.BririRio.Markets)
				{
					Node marketNode = new Node(market.Key)
					{
						Tag = market.Value,
						ExpandVisibility = eNodeExpandVisibility.Visible
					};
					resultTree.Nodes.Add(marketNode);
					List<SymbolEntry> entries;
					// A market with no pendingEntries list, or a null one, stays in the tree as a
					// childless node.
					if (!pendingEntries.TryGetValue(market.Value, out entries))
					{
						continue;
					}
					if (entries == null)
					{
						continue;
					}
					foreach (SymbolEntry entry in entries)
					{
						if (entry == null)
						{
							continue;
						}
						Node child = CreateNode(entry);
						if (child != null)
						{
							marketNode.Nodes.Add(child);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.DFRalvezo.Error(ex);
			}
			finally
			{
				resultTree.EndUpdate();
			}
			resultTree.MultiSelectRule = eMultiSelectRule.AnyNode;
		}

		/// <summary>
		///     Creates the tree node for a symbol.
		/// </summary>
		/// <param name="entry">The instrument.</param>
		/// <returns>The node.</returns>
		private Node CreateNode(SymbolEntry entry)
		{
			if (entry == null)
			{
				return null;
			}
			// A null return makes LoadSymbols skip the entry.
			if (showOnlyOptions)
			{
				if (!entry.HasOptions)
				{
					return null;
				}
			}
			Node node = new Node(entry.Name);
			// The tag is the Selection when it is set, otherwise the Instrument.
			if (entry.Selection != null)
			{
				node.Tag = entry.Selection;
			}
			else
			{
				node.Tag = entry.Instrument;
			}
			node.Cells.Add(new Cell(entry.Symbol));
			node.Cells.Add(new Cell(entry.Isin));
			node.Cells.Add(new Cell(entry.Type));
			node.Cells.Add(new Cell(entry.Currency));
			if (!entry.HasOptions)
			{
				return node;
			}
			// Only entries with options reach here, and their first cell keeps the entry in its
			// Tag and gets text formatted from the accent color as HTML and the name.
			Cell cell = node.Cells[0];
			if (cell != null)
			{
				cell.Tag = entry;
				string html = ColorTranslator.ToHtml(Theme.AccentColor);
				cell.Text = string.Format(ListHelpers.DecodeString(0L, 3, 1063094752), html, entry.Name);
			}
			return node;
		}
	}
}
