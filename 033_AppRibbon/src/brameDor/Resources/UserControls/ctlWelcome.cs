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

        internal static string ResolveDataFeedName(char key, int id)
        {
            // Key-switched by key XOR id: 6 is the program's documents folder (MainForm.Constructor.cs's data and database
            // folders, Program.cs's backup folder beside it); the text under 7 is not pinned: no text.
            switch (key ^ id)
            {
                case 6:
                    return calneVo.UserFolders.Documents;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string WelcomePortfolio()
        {
            return string.Empty;
        }

        internal static string GetText(int id, object unused, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetString(int id, object unused, int salt, int length)
        {
            return string.Empty;
        }
    }
}
