// Proxy members of IxroLio.Strategy.Resources.ctlStrategyLegs that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewRelease, .ViewCommands: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategyLegs
    {
        internal static bool GetSkewCrosshairEnabled(ctlVolatility view, int key1, char key2)
        {
            return view.SkewByStrikeCrosshair;
        }

        // ctlStrategy.ViewRelease keeps the view's settings on the strategy form (ctlStrategy.ViewBuilding hands them back with SetSettings).
        internal static VolatilityViewSettings GetVolatilitySettings<T0>(T0 view, char key1, int key2) where T0 : ctlVolatility
        {
            return view.GetSettings();
        }
    }
}
