/*
 * Builds one tree row from a CellTag, holding its name, symbol, ISIN, type and currency, or
 * returns null to leave the entry out.
 */
using DataFeed;
using DevComponents.AdvTree;
using System.Drawing;

namespace App.InstrumentSearch
{
    internal sealed partial class SymbolPickerWindow : SymbolSelectionWindow
    {
        private Node BuildNode(SymbolPickerWindow.CellTag m)
        {
            if (m == null)
            {
                return null;
            }
            // When only options are shown, entries without options yield null instead of a node.
            if (base.showOnlyOptions && !m.HasOptions)
            {
                return null;
            }
            Node node = new Node(m.Name);
            // Node.Tag carries the Selection when one is set and otherwise the Model.
            if (m.Selection != null)
            {
                node.Tag = m.Selection;
            }
            else
            {
                node.Tag = m.Model;
            }
            node.Cells.Add(new Cell(m.Symbol));
            node.Cells.Add(new Cell(m.Isin));
            node.Cells.Add(new Cell(m.Type));
            node.Cells.Add(new Cell(m.Currency));
            if (m.HasOptions)
            {
                Cell cell = node.Cells[0];
                if (cell != null)
                {
                    cell.Tag = m;
                    // Fills a looked-up format string with the highlight color in HTML notation
                    // and the name.
                    string text = string.Format(StreamingSerializers.ResolveLookupCharString(823496250, 'J', 20, 1), ColorTranslator.ToHtml(highlightColor), m.Name);
                    cell.Text = text;
                }
            }
            return node;
        }
    }
}
