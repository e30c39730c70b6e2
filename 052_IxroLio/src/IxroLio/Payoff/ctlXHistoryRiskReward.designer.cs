namespace IxroLio.Payoff
{
    using global::IxroLio.UI;

    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
    }
}
