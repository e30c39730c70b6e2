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
    }
}
