using galdaLio.BloombergImport;

namespace PortfolioCharts
{
    // The caption CurrencyRateControl puts beside the rate, which no file holds: the currency the row stands
    // for (DbBloombergCurrencies holds no other text).
    internal static partial class SimulationOptions
    {
        internal static string GetCurrencyCode(DbBloombergCurrencies currency)
        {
            return currency.Currency;
        }
    }
}
