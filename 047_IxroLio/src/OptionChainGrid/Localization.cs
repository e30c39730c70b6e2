namespace OptionChainGrid
{
    /// <summary>
    /// Texts of the chain grids' column headers. The translation table is not in the source, so
    /// GetTranslatedString returns no text.
    /// </summary>
    internal static class Localization
    {
        internal static string GetTranslatedString(int index)
        {
            return "";
        }
    }
}
