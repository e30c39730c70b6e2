// The text replacement the alert text is flattened with (the twins call string.Replace), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal partial class ChartLegendHelpers
    {
        internal static string Replace<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class => ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
    }
}
