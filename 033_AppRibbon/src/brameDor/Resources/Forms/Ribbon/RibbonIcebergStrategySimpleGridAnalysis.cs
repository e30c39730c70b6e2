// Call wrappers used by the start (Program.cs, MainForm.Constructor.cs); the trailing key arguments are obfuscation.
using System.IO;
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        [SecuritySafeCritical]
        internal static bool FileExists<T>(T path, int key, int salt) where T : class
        {
            return File.Exists(path as string);
        }
    }
}
