/*
 * Rewrites a tree node's first cell text when that cell's tag reports options, formatting the
 * highlight color and the tag's name into it.
 */
namespace App.InstrumentSearch
{
    internal sealed partial class SymbolPickerWindow : global::DataFeed.SymbolSelectionWindow
    {
        private void ApplyNodeColor(object sender, global::DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null)
                return;
            // Nodes without cells, or whose first cell is missing, untagged or without options,
            // keep their text unchanged.
            if (e.Node.Cells == null || e.Node.Cells.Count < 1)
                return;
            global::DevComponents.AdvTree.Cell cell = e.Node.Cells[0];
            if (cell == null)
                return;
            CellTag tag = cell.Tag as CellTag;
            if (tag == null || !tag.HasOptions)
                return;
            // ColorTranslator.ToHtml yields a color name or a #RRGGBB string.
            cell.Text = string.Format(StreamingSerializers.ResolveLookupCharString(823496253, '\u0018', 28, 6), global::System.Drawing.ColorTranslator.ToHtml(highlightColor), tag.Name);
        }
    }
}
