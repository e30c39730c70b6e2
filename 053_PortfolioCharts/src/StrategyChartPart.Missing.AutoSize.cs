using System.Windows.Forms;

namespace PortfolioCharts
{
    // The auto-size switch its designer sets on the caption, which no file holds.
    internal sealed partial class StrategyChartPart
    {
        internal static void SetAutoSize<T0>(T0 control, bool value, char key1, char key2) where T0 : Control
        {
            control.AutoSize = value;
        }
    }
}
