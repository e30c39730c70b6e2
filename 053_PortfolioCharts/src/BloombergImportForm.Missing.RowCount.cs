using System.Windows.Forms;

namespace PortfolioCharts
{
    // The table row count setter SimulationAnalysisView's designer calls, which
    // no file holds.
    internal sealed partial class BloombergImportForm
    {
        internal static void SetRowCount<T0>(T0 table, int count, int key1, int key2) where T0 : TableLayoutPanel => table.RowCount = count;
    }
}
