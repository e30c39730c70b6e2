using System;
using System.Diagnostics;

namespace calneVo.Resources
{
    /// <summary>
    /// Resource texts of the shared helpers and the call wrappers their callers name. The resource
    /// table is not in the source, so the texts are null.
    /// </summary>
    public static class Texts
    {
        public static string NoLoginDesc => null;
        public static string extFileNotFoundMissingName => null;
        public static string extNoLoadData => null;
        public static string StatusLoginFailureInfo => null;
        public static string SmartTraderEvent => null;
        public static string ThemePackageEvent => null;

        /// <summary>Writes an error entry naming the resource text.</summary>
        public static void LogError(string name)
        {
            Trace.TraceError(name);
        }

        internal static decimal ႥႨ(decimal first, decimal second, int salt, char key)
        {
            // Selector 0 divides, 1 multiplies, 2 adds.
            switch ((key ^ salt) - 33)
            {
            case 0:
                return first / second;
            case 1:
                return first * second;
            case 2:
                return first + second;
            default:
                return second;
            }
        }

        internal static double GetTotalMilliseconds(ref TimeSpan value, int salt, char key)
        {
            return value.TotalMilliseconds;
        }
    }
}
