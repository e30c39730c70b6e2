namespace IxroLio.Portfolio.Resources.Forms
{
    // The currency text PortfolioChartControl3.2 shows a value in (as the twin PortfolioChartControl formats it); no file holds it.
    internal partial class frmHedgeSettings
    {
        internal static string FormatCurrency<T0>(double value, T0 symbol, char key1, char key2) where T0 : class
            => calneVo.Extensions.ToCurrencyString(value, (string)(object)symbol);
    }
}
