using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    // The switch HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts) sets on each strategy's risk/reward chart under this name,
    // which no file holds: the keys pick it ((key2 ^ key1) - 85) as in ImportHelper.SetChartOption; by the
    // chart's declaration order the two calls stand where InfoBarVisible (the panel shows its own info bar) and
    // AutoApplyStrategyTemplate stand.
    internal sealed partial class PortfolioPanel
    {
        internal static void ConfigureRiskRewardChart<T0>(T0 chart, bool value, char key1, int key2) where T0 : ctlXHistoryRiskReward
        {
            switch ((key2 ^ key1) - 85)
            {
                case 0:
                    chart.InfoBarVisible = value;
                    break;
                case 1:
                    chart.AutoApplyStrategyTemplate = value;
                    break;
            }
        }
    }
}
