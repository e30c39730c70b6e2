// Proxy holder the order ticket (frmBuySell) names; the class itself is not in the source.
using calneVo;

namespace IxroLio.UI.Resources
{
    internal static partial class ctlEditOptionGeneral
    {
        internal static double RoundToTick(double value, double tick, int key1, int key2)
        {
            return value.RoundTick(tick);
        }
    }
}
