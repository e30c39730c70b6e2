namespace brameDor
{
    /// <summary>
    /// String decoder called across the program; its string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal partial class frmCalcoliRapidi
    {
        internal static string DecodeString(int id, int key, int salt)
        {
            return string.Empty;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeText(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string ResolveText(int id, int salt, int length)
        {
            return string.Empty;
        }
    }
}
