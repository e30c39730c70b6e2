// Proxy members of IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewBuilding, .ViewCommands, .AnalysisCommands: the
// Volatility* method of the same name); where one proxy serves several callers, the key XOR picks the caller's member,
// as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static void RunSkewOperations(ctlVolatility view, int key1, char key2)
        {
            switch ((key1 ^ key2) - 13)
            {
                case 0:
                    view.SkewByStrikeStartRealTime2();
                    break;
                case 1:
                    view.SkewByStrikeStopRealTime2();
                    break;
                case 2:
                    view.MarkRealtime3();
                    break;
                case 3:
                    view.ResetSkewness3();
                    break;
                case 4:
                    view.MarkSkewByStrikeRealtime2();
                    break;
                case 5:
                    view.MarkSkewByStrikeRealtime3();
                    break;
            }
        }

        // ctlStrategy.ViewBuilding hands the view the settings the strategy form keeps (ctlStrategy.ViewRelease reads them back with GetSettings).
        internal static void ApplyVolatilitySettings<T0, T1>(T0 view, T1 settings, int key1, char key2) where T0 : ctlVolatility where T1 : VolatilityViewSettings
        {
            view.SetSettings(settings);
        }
    }
}
