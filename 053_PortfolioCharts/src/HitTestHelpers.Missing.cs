namespace PortfolioCharts
{
    // The holder ChartPanel.UnsetMode calls for a strategy bar's label text (the name
    // itself, as ChartPanel.PrimaryMode labels the same bars), which no file declares.
    internal static partial class HitTestHelpers
    {
        internal static object ToLabelChars<T0>(T0 name, char key1, int key2) where T0 : class => name;
    }
}
