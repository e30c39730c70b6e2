// Call wrappers used by the start (MainForm.Constructor.cs); the trailing key arguments are obfuscation.
using System.IO;
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        [SecuritySafeCritical]
        internal static string CombinePaths<T0, T1, T2, T3>(T0 first, T1 second, T2 third, T3 fourth, int key, int salt) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return Path.Combine(first as string, second as string, third as string, fourth as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1, T2>(T0 first, T1 second, T2 third, int key, char salt) where T0 : class where T1 : class where T2 : class
        {
            return string.Concat(first as string, second as string, third as string);
        }
    }
}
