namespace PortfolioCharts
{
    // The class whose form (src/BloombergCurrencyForm2.cs, another version of BloombergImportForm) is
    // left out; the portfolio window's files call its helper members, which this piece holds.
    internal sealed partial class BloombergCurrencyForm2
    {
    }
}
