using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    // The chart switch HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts) sets and no file holds.
    internal sealed partial class MarkerAttribute
    {
        internal static void SetSettingsMenuVisible<T0>(T0 chart, bool value, int key1, int key2) where T0 : ctlXHistoryRiskReward
        {
            chart.SettingsMenuVisible = value;
        }
    }
}
