namespace PortfolioCharts
{
    // The risk/reward chart's switches PayoffRiskRewardForm's designer sets
    // through this wrapper (the scales on, as the twin ctlChartsCompound sets them, and the no-data veil off), which no file
    // holds; the keys pick the switch.
    internal sealed partial class MontecarloSettingsPanel
    {
        internal static void ApplyRiskRewardOptions<T0>(T0 control, bool value, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            if ((key1 ^ key2) == 17)
                control.ScalesEnabled = value;
            else if ((key1 ^ key2) == 16)
                control.ShowNoData = value;
        }
    }
}
