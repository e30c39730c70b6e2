namespace PortfolioCharts
{
    // The FX conventions SecurityFactory builds an FX underlying with (the
    // pair's base currency, the premium in it when the row's currency is that one, and the delta and payment conventions set
    // on the underlying), the option's moneyness SimulationChartPanel.ChartState flags out-of-the-money options by, the option's
    // foreign rate SecurityFactory.Import sets (as SetDividendYield on the twin line
    // of BloombergSecurityImporter), and the stock's symbol BloombergUnderlyingFactory.SecurityCreation sets (as RenameDialog2.SetSymbol), which
    // no file holds.
    internal static partial class ChartHelper
    {
        internal static string GetCCY1<T0>(T0 pair, int key1, int key2) where T0 : elbeRen.FXPairIdentifier => pair.CCY1;
        internal static void SetOptionDeltaConvention<T0>(T0 security, DataFeed.FXDeltaConvention value, int key1, int key2) where T0 : galdaLio.Security => security.OptionDeltaConvention = value;
        internal static galdaLio.Options.OptionMoneyness GetMoneyness<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.Moneyness;
    }

    internal static partial class ChartAccess
    {
        internal static bool ႭႷ<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class => string.Equals(first as string, second as string);
        internal static void SetSymbol<T0, T1>(T0 security, T1 symbol, int key1, char key2) where T0 : galdaLio.Security where T1 : DataFeed.SymbolSelection => security.Symbol = symbol;
    }

    internal static partial class ComponentDisposer
    {
        internal static void SetForeignRiskFreeRate<T0>(T0 security, double rate, int key1, int key2) where T0 : galdaLio.Security => security.ForeignRiskFreeRate = rate;
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class ctlExpositionByExpiryHistogram
    {
        internal static void SetOptionPaymentForeignDomestic<T0>(T0 security, elbeRen.FXPaymentForeignDomesticEnum value, int key1, char key2) where T0 : galdaLio.Security => security.OptionPaymentForeignDomestic = value;
    }
}
