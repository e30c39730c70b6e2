// Proxy members of IxroLio.Strategy.Resources.ctlGeneral that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands, .AnalysisCommands: the
// Volatility* method of the same name); where one proxy serves several callers, the key XOR picks the caller's member,
// as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Resources
{
    internal sealed partial class ctlGeneral
    {
        internal static void RunSkewByStrikeActions(ctlVolatility view, int key1, char key2)
        {
            switch ((key1 ^ key2) - 10)
            {
                case 0:
                    view.SkewByStrikeStartRealTime3();
                    break;
                case 1:
                    view.SkewByStrikeStopRealTime1();
                    break;
                case 2:
                    view.SaveSkenwess1();
                    break;
                case 3:
                    view.SaveSkenwess2();
                    break;
                case 4:
                    view.ImpliedStandardResetZoomPan();
                    break;
            }
        }

        internal static void SetSkewSelections(ctlVolatility view, OptionChainTradingClassExpirySelection selection, char key1, int key2)
        {
            switch ((key1 ^ key2) - 39)
            {
                case 0:
                    view.SkewByStrikeSelection1 = selection;
                    break;
                case 1:
                    view.SkewByStrikeSelection2 = selection;
                    break;
            }
        }

        internal static void SetSkewCrosshair(ctlVolatility view, bool crosshair, char key1, int key2)
        {
            view.SkewByStrikeCrosshair = crosshair;
        }
    }
}
