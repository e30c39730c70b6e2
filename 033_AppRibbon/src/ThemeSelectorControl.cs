using System.Reflection;
using System.Security;

namespace App.Ribbon
{
    /// <summary>
    /// String decoder and call wrappers; the decoder's string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal static partial class ThemeSelectorControl
    {
        internal static string ResolveText(char key, int id, int salt, int length)
        {
            return string.Empty;
        }

        /// <summary>
        /// The program's own assembly, whose folder is the application folder.
        /// </summary>
        [SecuritySafeCritical]
        internal static Assembly ResolveAssembly(char key, int salt)
        {
            return Assembly.GetExecutingAssembly();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SubscribeSpeak<T0>(T0 handler, int key, int salt) where T0 : class
        {
            veltaNix.AlertBase.OnSpeak += handler as veltaNix.AlertBase.OnSpeakDelegate;
        }
    }
}
