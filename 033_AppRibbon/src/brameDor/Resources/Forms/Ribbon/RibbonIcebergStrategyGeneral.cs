using System.Reflection;
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// Resource-key decoder and call wrappers; the decoder's string table is not in the source, so
    /// it returns no text.
    /// </summary>
    internal static partial class RibbonIcebergStrategyGeneral
    {
        internal static string DecodeResourceKey(int id, int key, int salt, int length)
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static string GetAssemblyLocation<T>(T assembly, int key, char salt) where T : Assembly
        {
            return assembly.Location;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ResourceText19()
        {
            return string.Empty;
        }

        internal static string ResourceText20()
        {
            return string.Empty;
        }

        internal static string ResourceText33()
        {
            return string.Empty;
        }

        internal static string ResourceText32()
        {
            return string.Empty;
        }

        internal static string CloneFileFormat()
        {
            return string.Empty;
        }

        internal static string NumberedCloneFileFormat()
        {
            return string.Empty;
        }

        internal static string CloneErrorTitle()
        {
            return string.Empty;
        }

        internal static string CloneErrorMessage()
        {
            return string.Empty;
        }

        internal static string ResourceText83()
        {
            return string.Empty;
        }

        internal static string GetLockedStrategyText()
        {
            return string.Empty;
        }

        internal static string GetLockedStrategyCaption()
        {
            return string.Empty;
        }

        internal static string ResourceText31()
        {
            return string.Empty;
        }

        internal static string ResourceText30()
        {
            return string.Empty;
        }

        internal static string ResourceText81()
        {
            return string.Empty;
        }

        internal static string GetNoticeText()
        {
            return string.Empty;
        }

        internal static string GetNoticeCaption()
        {
            return string.Empty;
        }

        internal static string ResourceText76()
        {
            return string.Empty;
        }

        internal static string ResourceText78()
        {
            return string.Empty;
        }

        internal static string ႳႥႰ()
        {
            return string.Empty;
        }

        internal static string ႳႥႤ()
        {
            return string.Empty;
        }

        internal static string StrategyAlreadyOpenMessage()
        {
            return string.Empty;
        }

        internal static string ResourceText50()
        {
            return string.Empty;
        }

        internal static string ResourceText35()
        {
            return string.Empty;
        }

        internal static string ResourceText36()
        {
            return string.Empty;
        }

        internal static string ResourceText23()
        {
            return string.Empty;
        }

        internal static string ResourceText37()
        {
            return string.Empty;
        }

        internal static string ResourceText38()
        {
            return string.Empty;
        }

        internal static string ResourceText01()
        {
            return string.Empty;
        }

        internal static string ResourceText22()
        {
            return string.Empty;
        }

        internal static string ResourceText15()
        {
            return string.Empty;
        }

        internal static string ResourceText07()
        {
            return string.Empty;
        }

        internal static string ResourceText10()
        {
            return string.Empty;
        }

        internal static string ResourceText04()
        {
            return string.Empty;
        }

        internal static string ResourceText05()
        {
            return string.Empty;
        }

        internal static string ResourceText06()
        {
            return string.Empty;
        }

        internal static string ResourceText08()
        {
            return string.Empty;
        }

        internal static string ResourceText09()
        {
            return string.Empty;
        }

        internal static string ResourceText02()
        {
            return string.Empty;
        }

        internal static string ResourceText24()
        {
            return string.Empty;
        }

        internal static string ႣႨႳ()
        {
            return string.Empty;
        }

        internal static string ႣႨႤ()
        {
            return string.Empty;
        }

        internal static string ႣႣႰ()
        {
            return string.Empty;
        }

        internal static string ႣႣႭ()
        {
            return string.Empty;
        }

        internal static string SaveErrorTitle()
        {
            return string.Empty;
        }

        internal static string SaveErrorMessage()
        {
            return string.Empty;
        }

        internal static string ResourceText71()
        {
            return string.Empty;
        }

        internal static string ResourceText68()
        {
            return string.Empty;
        }

        internal static string ResourceText69()
        {
            return string.Empty;
        }

        internal static string CloseActiveStrategyPrompt()
        {
            return string.Empty;
        }

        internal static string CloseStrategyPrompt()
        {
            return string.Empty;
        }

        internal static string ResourceText93()
        {
            return string.Empty;
        }

        internal static string ResourceText27()
        {
            return string.Empty;
        }

        internal static string ResourceText49()
        {
            return string.Empty;
        }

        internal static string ResourceText58()
        {
            return string.Empty;
        }

        internal static string ႳႤႨ()
        {
            return string.Empty;
        }

        internal static string ႳႰႨ()
        {
            return string.Empty;
        }

        internal static string ႳႠႳ()
        {
            return string.Empty;
        }

        internal static string ႳႷႨ()
        {
            return string.Empty;
        }

        internal static string ႳႭႰ()
        {
            return string.Empty;
        }

        internal static string StrategyBarText()
        {
            return string.Empty;
        }

        internal static string ResetText()
        {
            return string.Empty;
        }

        internal static string CrosshairText()
        {
            return string.Empty;
        }

        internal static string ActionText()
        {
            return string.Empty;
        }

        internal static string ExtraActionText()
        {
            return string.Empty;
        }

        internal static string DefaultStrategyName()
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetMessageId(ref System.Windows.Forms.Message message, int key, char salt)
        {
            return message.Msg;
        }
    }
}
