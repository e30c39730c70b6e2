using calneVo;
using IxroLio.Payoff.Forms;

namespace IxroLio.Payoff.Resources
{
    /// <summary>
    /// Holds no members; it only shares the control's name in the resources namespace.
    /// </summary>
    internal static partial class ctlSimplePayoff
    {
    }
}
