using System.Windows.Forms;

namespace PortfolioCharts
{
    // The layout wrapper HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts) calls and no file holds.
    internal sealed partial class StrategyGridForm
    {
        internal static TableLayoutControlCollection GetTableControls<T0>(T0 layout, int key1, int key2) where T0 : TableLayoutPanel
        {
            return layout.Controls;
        }
    }
}
