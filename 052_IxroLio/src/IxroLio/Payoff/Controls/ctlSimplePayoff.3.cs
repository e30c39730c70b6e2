using IxroLio.UI;

namespace IxroLio.Payoff.Controls;

public partial class ctlSimplePayoff : AbstractPartControl
{
}
