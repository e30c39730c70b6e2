using System.Windows.Forms;
using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    // Wrappers HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts) calls and no file holds.
    internal sealed partial class PortfolioExposureSettingsControl
    {
        internal static void SetTooltipEnabled<T0>(T0 chart, bool value, char key1, int key2) where T0 : ctlXHistoryRiskReward
        {
            chart.TooltipEnabled = value;
        }

        internal static void SetControlRowSpan<T0, T1>(T0 layout, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control
        {
            layout.SetRowSpan(control, span);
        }
    }
}
