// Proxy members of StrategyPanels.StrategySettingsPanel2 that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewCommands, .AnalysisCommands: the
// Volatility* method of the same name); where one proxy serves several callers, the key XOR picks the caller's member,
// as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2
    {
        internal static void RunVolatilityCommand(ctlVolatility view, char key1, int key2)
        {
            switch ((key1 ^ key2) - 4)
            {
                case 0:
                    view.SkewByStrikeStartRealTime1();
                    break;
                case 1:
                    view.MarkRealtime2();
                    break;
                case 2:
                    view.SaveSkenwess3();
                    break;
                case 3:
                    view.LoadSkenwess3();
                    break;
                case 4:
                    view.MarkSkewByStrikeRealtime1();
                    break;
                case 5:
                    view.ImpliedStandardPrintChart();
                    break;
            }
        }
    }
}
