using System.Reflection;
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// Resource-key decoder and call wrappers; the decoder's string table is not in the source, so
    /// it returns no text.
    /// </summary>
    internal static partial class RibbonIcebergStrategyGeneral
    {
        internal static string DecodeResourceKey(int id, int key, int salt, int length)
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static string GetAssemblyLocation<T>(T assembly, int key, char salt) where T : Assembly
        {
            return assembly.Location;
        }
    }
}
