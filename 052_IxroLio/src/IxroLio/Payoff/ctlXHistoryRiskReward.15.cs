using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
    }
}
