namespace garraTra.Resources
{
    /// <summary>
    /// Texts of the portfolio panel (its title, account and price-choice entries). The string table they read is not
    /// in the source, so they return no text.
    /// </summary>
    internal static class DataFeed
    {
        internal static string GetLabel() { return ""; }
        internal static string GetCaption() { return ""; }
        internal static string GetHint() { return ""; }
        internal static string GetSummary() { return ""; }
        internal static string GetFooter() { return ""; }
        internal static string GetTitle() { return ""; }
        internal static string GetMessage() { return ""; }
    }
}
