// Copy of three proxy helpers of PairSettings (GetLogger, FillBarArrays; ChooseColor, which the manual pair dialog calls, M16) that built code calls: PairSettings.cs, which holds them, needs CointegrationPair and is left out; drop this copy when it comes in.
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
        internal static void FillBarArrays<T0>(T0 c, int e, ref double[] p, ref double[] t, ref double[] v, ref double[] x, ref double[] y, ref double[] @as, char br, int bw) where T0 : BarSerieInterface
        {
            c.GetArrays(e, ref p, ref t, ref v, ref x, ref y, ref @as);
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color ChooseColor(short c, char e)
        {
            // Always returns red, whatever the arguments.
            return System.Drawing.Color.Red;
        }
    }
}
