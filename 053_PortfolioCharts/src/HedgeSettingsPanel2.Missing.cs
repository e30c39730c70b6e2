namespace PortfolioCharts
{
    // The two-part join PortfolioGridControl2.CellToolTips calls (its three-part
    // overload in HedgeSettingsPanel2.cs); no file holds it.
    internal sealed partial class HedgeSettingsPanel2
    {
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class => string.Concat((string)(object)first, (string)(object)second);
    }
}
