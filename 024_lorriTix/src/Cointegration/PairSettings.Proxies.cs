// The proxies of the Cointegration version's helper class that the built Cointegration files call (AngleMath: GetLogger,
// FillBarArrays; PairSettingsForm: ChooseColor), moved here from PairSettings.cs, which is left out as another version of
// App.Charting.StrategySnapshot.
using System.Drawing;
using System.Security;
using DataFeed;

namespace Cointegration
{
    internal sealed partial class PairSettings
    {
        [SecuritySafeCritical]
        internal static zalneBex.Logger GetLogger(short c, char e)
        {
            // Returns this logger regardless of the arguments.
            return zalneBex.Logger.Overspread;
        }

        [SecuritySafeCritical]
        internal static Color ChooseColor(short c, char e)
        {
            // Always returns red, whatever the arguments.
            return Color.Red;
        }

        [SecuritySafeCritical]
        internal static void FillBarArrays<T0>(T0 c, int e, ref double[] p, ref double[] t, ref double[] v, ref double[] x, ref double[] y, ref double[] @as, char br, int bw) where T0 : BarSerieInterface
        {
            c.GetArrays(e, ref p, ref t, ref v, ref x, ref y, ref @as);
        }
    }
}
