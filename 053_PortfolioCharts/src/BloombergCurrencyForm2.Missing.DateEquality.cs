namespace PortfolioCharts
{
    // The date test SeriesPartControl.Recalculation makes on a security's expiry against
    // DateTime.MaxValue (the unset expiry), which no file holds: equality, as its name says.
    internal sealed partial class BloombergCurrencyForm2
    {
        internal static bool AreDatesEqual(System.DateTime first, System.DateTime second, int key1, int key2) => first == second;
    }
}
