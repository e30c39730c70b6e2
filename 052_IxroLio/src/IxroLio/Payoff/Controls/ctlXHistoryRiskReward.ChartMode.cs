// The mode the layout menu items carry in their Tag (written from its uses: ctlXHistoryRiskReward.Constructor tags the four
// items RiskReward/History/SideBySide/Stacked, .20 checks the same four items against Bars/Candles/Line/Area).
namespace IxroLio.Payoff.Controls
{
    internal enum ChartMode
    {
        RiskReward, Bars = RiskReward,
        History, Candles = History,
        SideBySide, Line = SideBySide,
        Stacked, Area = Stacked
    }
}
