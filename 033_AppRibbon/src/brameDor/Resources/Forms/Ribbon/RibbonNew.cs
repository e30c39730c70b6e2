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
    }
}
