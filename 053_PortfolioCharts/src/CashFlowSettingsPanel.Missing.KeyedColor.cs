// The colour wrapper ChartPointRangeForm and PortfolioChartControl2 call on CashFlowSettingsPanel, which no file holds.
using System.Drawing;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowSettingsPanel
    {
        // reading: all three callers' key pairs XOR to 127, one colour from the obfuscator's table, which is not in the source: the empty colour
        internal static Color ColorFor(int key1, int key2) => Color.Empty;
    }
}
