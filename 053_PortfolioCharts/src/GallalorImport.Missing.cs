namespace IxroLio.Portfolio.Import
{
    // The currency text ChartPartControl3.UnderlyingValues shows a value in (as the twin
    // PortfolioChartControl3.2's frmHedgeSettings.FormatCurrency formats it), which no file holds.
    public static partial class GallalorImport
    {
        internal static string FormatCurrency<T0>(double value, T0 symbol, int key1, int key2) where T0 : class
            => calneVo.Extensions.ToCurrencyString(value, (string)(object)symbol);
    }
}
