/*
 * Fills a composite format string with the given arguments through string.Format.
 */
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2 : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static string FormatMessage<T0>(T0 format, object[] args, short seed, char key) where T0 : class
        {
            // A non-string format becomes null, making string.Format throw ArgumentNullException.
            return string.Format(format as string, args);
        }
    }
}
