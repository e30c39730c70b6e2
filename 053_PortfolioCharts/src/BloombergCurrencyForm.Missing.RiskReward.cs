// The risk/reward chart switch PayoffRiskRewardForm's designer sets through BloombergCurrencyForm, which no file holds.
namespace PortfolioCharts
{
    internal static partial class BloombergCurrencyForm
    {
        // reading: keys XOR 11, one switch; the designer's alphabetical slot between HasCrosshair and Location, beside
        // NumHistoricalBars = 150, is the bar limit (InfoBarVisible is the other candidate)
        internal static void ApplyRiskRewardSettings<T0>(T0 control, bool value, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward => control.LimitDisplayHistoricalBars = value;
    }
}
