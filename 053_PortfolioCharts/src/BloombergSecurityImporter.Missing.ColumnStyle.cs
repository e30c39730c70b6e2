using System.Windows.Forms;

namespace PortfolioCharts
{
    // The column style adder SimulationAnalysisView's designer calls, which no
    // file holds.
    internal sealed partial class BloombergSecurityImporter
    {
        internal static void AddColumnStyle<T0, T1>(T1 styles, T0 style, int key1, int key2) where T0 : ColumnStyle where T1 : TableLayoutColumnStyleCollection => styles.Add(style);
    }
}
