using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    // The switch HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts) sets on each strategy's risk/reward chart under this name,
    // which no file holds. As its neighbour GallalorImport.ApplyRiskRewardToggles, the keys pick the switch
    // ((key2 ^ key1) - 94); the calls set the chart's switches in the order ctlXHistoryRiskReward declares them, so
    // these three stand where HasCrosshair, UseTimerToRedrawHistoricalData and LimitDisplayHistoricalBars stand.
    internal sealed partial class ImportHelper
    {
        internal static void SetChartOption<T0>(T0 chart, bool value, char key1, int key2) where T0 : ctlXHistoryRiskReward
        {
            switch ((key2 ^ key1) - 94)
            {
                case 0:
                    chart.HasCrosshair = value;
                    break;
                case 1:
                    chart.UseTimerToRedrawHistoricalData = value;
                    break;
                case 2:
                    chart.LimitDisplayHistoricalBars = value;
                    break;
            }
        }
    }
}
