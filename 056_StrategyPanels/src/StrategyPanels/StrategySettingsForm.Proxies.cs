// Proxy members of StrategyPanels.StrategySettingsForm that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands: the
// Volatility* method of the same name); where one proxy serves several callers, the key XOR picks the caller's member,
// as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm
    {
        internal static void SetSkewSelections(ctlVolatility view, OptionChainTradingClassExpirySelection selection, int key1, char key2)
        {
            switch ((key1 ^ key2) - 92)
            {
                case 0:
                    view.SkewSelection1 = selection;
                    break;
                case 1:
                    view.SkewSelection3 = selection;
                    break;
                case 2:
                    view.SkewByStrikeSelection3 = selection;
                    break;
            }
        }
    }
}
