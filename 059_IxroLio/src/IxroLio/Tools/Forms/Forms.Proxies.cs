// Proxy classes of IxroLio.Tools.Forms that the tools call and no file holds: each member does what its name and
// arguments say; the trailing char/int arguments are obfuscation and are ignored.
using System;

namespace IxroLio.Tools.Forms
{
    internal static partial class frmOptionEvaluator
    {
        /// <summary>A usable number: finite and not zero (a zero strike or a zero delta step is not).</summary>
        internal static bool IsValidPrice(double value, int key1, int key2)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && value != 0.0;
        }

        internal static TimeSpan GetTimeDifference(DateTime later, DateTime earlier, char key1, char key2)
        {
            return later - earlier;
        }
    }

    public partial class frmAnalysisChartSettings
    {
        internal static void StopSecurityRealTime<T0>(T0 security, bool recursive, char key1, int key2) where T0 : galdaLio.Security
        {
            security.StopRealTime(recursive);
        }
    }
}
