namespace PortfolioCharts
{
    // The name joins and formats its security builders call and no file
    // holds (its twin BloombergStrategyImporter builds the same names with HedgeSettingsPanel2.ConcatStrings and
    // string formats). The other wrappers it called under obfuscated names are pointed at the twin's. The trailing keys
    // are obfuscation.
    internal sealed partial class HedgeColorSettingsControl
    {
        internal static string ConcatText<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Concat(first, second, third);
        }
    }
}

namespace PortfolioCharts
{
    // The rates headers and their ticker patterns BloombergStrategyImporter2.Positions matches a ticker against.
    internal partial class ChartLegendHelpers
    {
        internal static object GetRatesHeaders<T0>(T0 data, char key1, char key2) where T0 : galdaLio.BloombergImport.DbBloombergData
        {
            return data.BloombergRatesHeader;
        }
    }
}

namespace IxroLio.Portfolio.Properties
{
    internal sealed partial class Resources
    {
        internal static System.Text.RegularExpressions.Regex GetTickerPattern<T0>(T0 header, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergRatesHeader
        {
            return header.Regex;
        }
    }
}

namespace PortfolioCharts
{
    // The description split and the culture its coupon parse falls back to (BloombergStrategyImporter2.UnderlyingCreation).
    internal sealed partial class HedgeColorSettingsControl
    {
        internal static object SplitText<T0>(T0 text, char[] separators, System.StringSplitOptions options, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }
    }

    internal static partial class RenameDialog2
    {
        internal static System.IFormatProvider GetCurrentCulture(char key1, int key2)
        {
            return System.Globalization.CultureInfo.CurrentCulture;
        }
    }
}

namespace IxroLio.Portfolio.Resources
{
    // The security type test BloombergStrategyImporter2.UnderlyingCreation picks the builder by (one key pair throughout: equality).
    internal sealed partial class Import
    {
        internal static bool ႠႠ<T0, T1>(T0 left, T1 right, char key1, int key2) where T0 : class where T1 : class
        {
            return (string)(object)left == (string)(object)right;
        }
    }
}
