// Call wrappers used by the start (Program.cs); the trailing key arguments are obfuscation.
using System.Security;
using System.IO;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyCharts
    {
        [SecuritySafeCritical]
        internal static void ApplyLicense<T0, T1>(T0 manager, T1 license, char key, int salt) where T0 : Nevron.NLicenseManager where T1 : Nevron.NLicense
        {
            manager.SetLicense(license);
        }

        [SecuritySafeCritical]
        internal static string CombinePaths<T0, T1, T2>(T0 first, T1 second, T2 third, int key, char salt) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine(first as string, second as string, third as string);
        }
    }
}
