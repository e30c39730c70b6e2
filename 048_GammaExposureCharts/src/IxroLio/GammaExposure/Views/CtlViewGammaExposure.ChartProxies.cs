// Proxies of CtlViewGammaExposure that the strikes chart (GammaExposureChartControl2) calls: AddSplinePoint and
// GetSplineValue are copies of CtlViewGammaExposure.6.cs's (left out with the view, which waits on GammaExposurePanel); InvokeEventHandler is
// in no file and does what its name and arguments say.
using System;
using System.Security;
using calneVo;

namespace IxroLio.GammaExposure.Views
{
    public partial class CtlViewGammaExposure
    {
        /// <summary>
        /// The spline argument must not be null; the extra parameters do not affect the value returned.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetSplineValue<T0>(T0 m, double am, int an, short ao) where T0 : Spline
        {
            return m.Get(am);
        }

        [SecuritySafeCritical]
        internal static void AddSplinePoint<T0>(T0 m, double am, double an, int ao, char ap) where T0 : Spline
        {
            m.Add(am, an);
        }

        internal static void InvokeEventHandler(EventHandler handler, object sender, EventArgs args, int key1, int key2) { handler(sender, args); }
    }
}
