// In no file of the source: the strikes chart (GammaExposureChartControl2) calls InvokeEventHandler; it does what its name and arguments say.
// The view's spline proxies stand in CtlViewGammaExposure.LayoutProxies.cs.
using System;

namespace IxroLio.GammaExposure.Views
{
    public partial class CtlViewGammaExposure
    {
        internal static void InvokeEventHandler(EventHandler handler, object sender, EventArgs args, int key1, int key2) { handler(sender, args); }
    }
}
