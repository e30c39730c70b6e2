namespace brameDor
{
    /// <summary>
    /// String decoder called across the program; its string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal static partial class frmCalcoliRapidi
    {
        internal static string DecodeString(int id, int key, int salt)
        {
            return string.Empty;
        }
    }
}
