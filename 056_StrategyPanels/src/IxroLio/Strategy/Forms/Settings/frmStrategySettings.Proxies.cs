// Proxy members of IxroLio.Strategy.Forms.Settings.frmStrategySettings that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class frmStrategySettings
    {
        internal static OptionChainTradingClassExpirySelection GetSkewSelection(ctlVolatility view, int key1, char key2)
        {
            return view.SkewSelection3;
        }
    }
}
