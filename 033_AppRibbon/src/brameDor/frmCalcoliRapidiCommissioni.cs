// Call wrappers used by the start (AppStartup.cs); the trailing key arguments are obfuscation.
using System.Security;

namespace brameDor
{
    internal static partial class frmCalcoliRapidiCommissioni
    {
        [SecuritySafeCritical]
        internal static bool EndsWithText(string text, string suffix, int key, int salt)
        {
            return text.EndsWith(suffix);
        }

        [SecuritySafeCritical]
        internal static string GetSpecialFolderPath(System.Environment.SpecialFolder folder, int key, char salt)
        {
            return System.Environment.GetFolderPath(folder);
        }
    }
}
