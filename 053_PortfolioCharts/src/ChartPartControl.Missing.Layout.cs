using System.Windows.Forms;

namespace PortfolioCharts
{
    // The cell placement its designer makes for the caption, the name box and the
    // two buttons, which no file holds, and the nested type a decoder call of its designer takes as key (no text:
    // its table is not in the source).
    internal sealed partial class ChartPartControl
    {
        internal static void AddControlToLayout(TableLayoutControlCollection controls, Control control, int column, int row, char key1, int key2)
        {
            controls.Add(control, column, row);
        }

        internal sealed class ColumnSelectors
        {
        }
    }
}
