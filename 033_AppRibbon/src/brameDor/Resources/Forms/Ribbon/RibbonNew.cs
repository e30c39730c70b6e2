namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// String decoder called across the program; its string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal static partial class RibbonNew
    {
        internal static string DecodeString(int id, object unused, int key, int salt)
        {
            return string.Empty;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ႷႣ()
        {
            return string.Empty;
        }

        internal static string GetMontecarloTitle()
        {
            return string.Empty;
        }

        internal static string MonteCarloCaption()
        {
            return string.Empty;
        }

        internal static string GetMonteCarloTitle()
        {
            return string.Empty;
        }

        internal static string ႨႭ(int id, int salt, char key)
        {
            return string.Empty;
        }

        internal static string GetCaption()
        {
            return string.Empty;
        }
    }
}
