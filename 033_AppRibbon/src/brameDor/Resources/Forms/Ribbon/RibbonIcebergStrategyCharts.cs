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

        /// <summary>
        /// The state a SuperGridView keeps: its changed handler, the id of the thread that built it,
        /// its bold key-column font and a resource it disposes (written from SuperGridView's uses).
        /// </summary>
        internal sealed class ChartsState
        {
            internal System.EventHandler Ⴍ;
            internal int Ⴄ;
            internal System.Drawing.Font ns;
            internal System.IDisposable Ⴅ;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string LocalizedText()
        {
            return string.Empty;
        }

        internal static string ႥႣ()
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SubscribeOpenStrategy<T0>(T0 handler, int key, char salt) where T0 : class
        {
            IxroLio.UI.GlobalEvents.OnOpenStrategy += handler as IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate;
        }
    }
}
