// Call wrappers used by the start (Program.cs, MainForm.Constructor.cs); the trailing key arguments are obfuscation.
using System.Security;

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        [SecuritySafeCritical]
        internal static zalneBex.Logger GetLogger(int key, int salt)
        {
            return zalneBex.Logger.Main;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteDebug(zalneBex.Logger logger, string message, int key, char salt)
        {
            logger.Debug(message);
        }
    }
}
