namespace PortfolioCharts
{
    // The NaN test BloombergSecurityImporter.UnderlyingBuilding makes on a row's sizes and
    // the three-argument name SecurityFactory.Futures formats, which no file holds.
    sealed internal partial class PortfolioColorSettingsControl2
    {
        internal static bool IsNotANumber(double value, int key1, int key2) => double.IsNaN(value);

        internal static string FormatString<T0, T1, T2, T3>(T0 format, T1 arg0, T2 arg1, T3 arg2, int key1, int key2) where T0 : class => string.Format(format as string, arg0, arg1, arg2);
    }
}
