namespace PortfolioCharts
{
    // The three-part path RenameDialog builds its icon path with (beside the
    // two-part CombinePaths in PortfolioSettingsPanel2.cs), which no file holds.
    internal sealed partial class PortfolioSettingsPanel2
    {
        internal static string CombinePaths<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2) where T0 : class where T1 : class where T2 : class => System.IO.Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
    }
}
