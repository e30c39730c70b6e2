// The proxy member of SecurityBasketControl that ctlStrategy.MonteCarloView and .DoubleTouchOptions call
// and no file holds: the underlying's Last (key XOR 2), as the plain twin ctlStrategy.BinaryOptions reads it for the same step and
// as ctlMontecarlo takes it as its initial price. ctlStrategyOpenPositions' call (key XOR 3) is pinned by no twin and
// gives NaN.
using galdaLio;

namespace StrategyPanels
{
    internal sealed partial class SecurityBasketControl
    {
        internal static double GetSecurityValue<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            switch (key1 ^ key2)
            {
                case 2:
                    return security.Last;
                default:
                    return double.NaN;
            }
        }
    }
}
