namespace brameDor.Resources.Forms
{
    /// <summary>
    /// String decoder (two call forms); its string table is not in the source, so it returns no
    /// text.
    /// </summary>
    internal static partial class frmUIPreview
    {
        internal static string DecodeString(int id, int key, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, string unused, int key)
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetDirectoryFiles<T0, T1>(T0 path, T1 pattern, System.IO.SearchOption option, int key, int salt) where T0 : class where T1 : class
        {
            return System.IO.Directory.GetFiles(path as string, pattern as string, option);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string Ⴍ(int id, object unused, int salt)
        {
            return string.Empty;
        }

        internal static string GetThemeChangedTitle()
        {
            return string.Empty;
        }

        internal static string GetThemeChangedMessage()
        {
            return string.Empty;
        }

        internal static string GetText(int id, object unused, int salt)
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InitDirectoryWatchers<T0, T1, T2, T3, T4>(T0 functionFolder, T1 alertFolder, T2 expertFolder, T3 signalFolder, T4 indicatorFolder, int key, char salt) where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class
        {
            jallaLix.EditorUtils.InitializeDirWatchers(functionFolder as string, alertFolder as string, expertFolder as string, signalFolder as string, indicatorFolder as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetThreadSafeValue<T0>(T0 flag, bool value, int key, int salt) where T0 : calneVo.ThreadSafeBool
        {
            flag.Value = value;
        }
    }
}
