// Proxy members of StrategyPanels.FuturesOptionsWarningForm that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands: the
// Volatility* method of the same name); where one proxy serves several callers, the key XOR picks the caller's member,
// as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace StrategyPanels
{
    internal sealed partial class FuturesOptionsWarningForm
    {
        internal static OptionChainTradingClassExpirySelection GetSkewSelection(ctlVolatility view, char key1, char key2)
        {
            return view.SkewSelection1;
        }
    }
}
