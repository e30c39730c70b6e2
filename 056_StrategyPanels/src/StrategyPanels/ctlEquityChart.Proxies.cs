// Proxy members of IxroLio.Strategy.Controls.Equity.ctlEquityChart that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
        internal static OptionChainTradingClassExpirySelection GetSkewSelection(ctlVolatility view, char key1, int key2)
        {
            switch ((key1 ^ key2) - 106)
            {
                case 0:
                    return view.SkewSelection2;
                case 1:
                    return view.SkewByStrikeSelection3;
                default:
                    return null;
            }
        }

        internal static void SetSkewByStrikeNumStrikes(ctlVolatility view, int numStrikes, int key1, char key2)
        {
            view.SkewByStrikeNumStrikes = numStrikes;
        }
    }
}
