namespace PortfolioCharts
{
    // The joins PortfolioGridControl2.CellToolTips builds an alert's line with (the
    // condition's text, a separator and a decoded text joined, as its twin StrategyPartControl.CellToolTips joins them with
    // ControlDockHelper.Concat; a missing condition or action text stays null); no file holds the class.
    internal static class StringJoiner
    {
        internal static string JoinText(object first, object second, object third, char key1, int key2) => string.Concat(first, second, third);

        internal static string TrimText(string text, int key1, int key2) => text?.Trim();
    }
}
