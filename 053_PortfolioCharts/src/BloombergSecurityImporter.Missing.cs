using System.Globalization;

namespace PortfolioCharts
{
    // The wrappers .2, .3 and .5 call and no file holds, as the importers' twins
    // read the same (BloombergStrategyImporter2.Missing: the data's import rules; BloombergStrategyImporter2.UnderlyingCreation: the
    // coupon's second culture is the current one; SecurityFactory.Import's twin line sets the option's foreign rate;
    // StrategyChartPart.ControlHolders: the price digits). The trailing keys are obfuscation.
    internal static partial class ChartHelper
    {
        internal static galdaLio.BloombergImport.DbBloombergImport[] GetBloombergImport<T0>(T0 data, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergData => data.BloombergImport;

        internal static galdaLio.BloombergImport.DbBloombergImport[] GetImports<T0>(T0 data, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergData => data.BloombergImport;
    }

    internal static partial class ComponentDisposer
    {
        internal static CultureInfo GetCurrentCulture(int key1, int key2) => CultureInfo.CurrentCulture;

        internal static void SetDividendYield<T0>(T0 security, double rate, int key1, int key2) where T0 : galdaLio.Security => security.ForeignRiskFreeRate = rate;
    }

    internal sealed partial class StrategyChartPart
    {
        internal static int GetPriceDecimalDigits<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.PriceDecimalDigits;
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    // The blank-text test it calls on this class (as its twin
    // BloombergStrategyImporter2.IsBlankText); SecurityFactory and GridPartControl.StrategyFiles call it too.
    internal static partial class ctlExpositionByExpiryHistogram
    {
        internal static bool Ⴄ<T0>(T0 text, char key1, char key2) where T0 : class => string.IsNullOrEmpty(text as string);
    }
}
