using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    // PortfolioChartPart: no file holds the class. Here only the chart switch HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts)
    // sets through it; the part PortfolioWorkspaceControl creates and its other wrappers are not written.
    internal sealed partial class PortfolioChartPart
    {
        internal static void SetShowNoData<T0>(T0 chart, bool value, int key1, int key2) where T0 : ctlXHistoryRiskReward
        {
            chart.ShowNoData = value;
        }
    }
}
