// Call wrappers used by the start (Program.cs); the trailing key arguments are obfuscation.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonTPOImages
    {
        [SecuritySafeCritical]
        internal static void SetLicenseLock<T>(T manager, bool value, int key, char salt) where T : Nevron.NLicenseManager
        {
            manager.LockLicense = value;
        }

        [SecuritySafeCritical]
        internal static string ExceptionMessage<T>(T exception, int maxOutputLines, char key, int salt) where T : System.Exception
        {
            return calneVo.Extensions.ExtendedMessage(exception, maxOutputLines);
        }
    }
}
