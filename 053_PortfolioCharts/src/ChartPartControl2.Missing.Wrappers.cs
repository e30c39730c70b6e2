using System.Windows.Forms;

namespace PortfolioCharts
{
    // The table column count setter SimulationAnalysisView's designer calls and the
    // label text ChartPartControl3.ViewSettings reads, which no file holds.
    internal sealed partial class ChartPartControl2
    {
        internal static void SetColumnCount<T0>(T0 table, int count, int key1, int key2) where T0 : TableLayoutPanel => table.ColumnCount = count;

        internal static string GetControlText<T0>(T0 control, int key1, int key2) where T0 : Control => control.Text;
    }
}
