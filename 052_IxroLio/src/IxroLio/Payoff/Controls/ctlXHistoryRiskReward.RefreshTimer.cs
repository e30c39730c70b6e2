// The refresh timer of the chart under the name ctlChartsCompound.MessageLoop reads it (RedrawPagerItem runs it only while the chart is shown).
namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        internal System.Windows.Forms.Timer RefreshTimer => refreshTimer;
    }
}
