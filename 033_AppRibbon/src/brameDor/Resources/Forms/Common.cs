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

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetNoticeText()
        {
            return string.Empty;
        }

        internal static string GetTitleText()
        {
            return string.Empty;
        }

        internal static string GetPromptText()
        {
            return string.Empty;
        }

        internal static string GetHintText()
        {
            return string.Empty;
        }

        internal static string GetDialogText()
        {
            return string.Empty;
        }

        internal static string DataFeedsNotConnectedMessage()
        {
            return string.Empty;
        }

        internal static string DataFeedsNotConnectedCaption()
        {
            return string.Empty;
        }

        internal static string DataFeedsNotConnectedTitle()
        {
            return string.Empty;
        }

        internal static string GetFeedsNotConnectedMessage()
        {
            return string.Empty;
        }

        internal static string GetFeedsNotConnectedTitle()
        {
            return string.Empty;
        }

        internal static string ExportFailedTitle()
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RegisterMessageNotificationHandler<T0>(T0 handler, int key, char salt) where T0 : class
        {
            galdaLio.Strategies.StrategyContext.OnMessageNotification += handler as galdaLio.Strategies.StrategyContext.OnMessageNotificationDelegate;
        }
    }
}
