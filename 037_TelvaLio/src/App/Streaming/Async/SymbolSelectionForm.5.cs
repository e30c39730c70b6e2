/*
 * Rewrites a tree node's first cell for symbol entries that have options, setting its text to a
 * format string from ListHelpers filled with the theme accent color, as HTML, and the entry name.
 */
using System.Drawing;
using DataFeed;
using DevComponents.AdvTree;

namespace App.Streaming.Async
{
	internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		private void SetCellHtmlText(object sender, AdvTreeNodeEventArgs e)
		{
			if (e == null || e.Node == null)
			{
				return;
			}
			CellCollection cells = e.Node.Cells;
			if (cells == null || cells.Count < 1)
			{
				return;
			}
			Cell cell = cells[0];
			if (cell == null)
			{
				return;
			}
			SymbolEntry entry = cell.Tag as SymbolEntry;
			// Entries without options keep their current cell text.
			if (entry == null || !entry.HasOptions)
			{
				return;
			}
			string text = string.Format(ListHelpers.Ⴈ(11L, 4, 1063094759), ColorTranslator.ToHtml(Theme.AccentColor), entry.Name);
			cell.Text = text;
		}
	}
}
