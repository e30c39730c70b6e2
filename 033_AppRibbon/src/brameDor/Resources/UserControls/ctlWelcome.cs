using System.Security;
using System.Threading.Tasks;

namespace brameDor.Resources.UserControls
{
    /// <summary>
    /// String decoder and call wrappers; the decoder's string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal static partial class ctlWelcome
    {
        internal static string DecodeString(int id, object unused, int key, int salt)
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static void WaitForTask<T>(T task, char key, int salt) where T : Task
        {
            task.Wait();
        }
    }
}
