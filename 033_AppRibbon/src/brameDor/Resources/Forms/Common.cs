using System.Security;
using System.Windows.Forms;

namespace brameDor.Resources.Forms
{
    /// <summary>
    /// Resource texts and call wrappers; its resource table (.resx) is not in the source, so the
    /// texts are empty.
    /// </summary>
    internal static partial class Common
    {
        internal static string GetHeaderText()
        {
            return string.Empty;
        }

        internal static string GetCaptionText()
        {
            return string.Empty;
        }

        internal static string GetLabelText()
        {
            return string.Empty;
        }

        internal static string GetTooltipText()
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static bool IsControlReady<T>(T control, char key, int salt) where T : Control
        {
            return control.IsHandleCreated;
        }
    }
}
