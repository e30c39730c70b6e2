using SymbolManagerConnector;
using calneVo;

namespace PortfolioCharts
{
    // The currency text of an amount ctlCommitmentHistogram.Logic's legend
    // cells take by a symbol's currency code (the class is in no file of the source; galdaLio's and DataFeed's Currencies
    // are internal to their parts), as its twin in 036 (WatchlistGridForm.Members.cs) writes it.
    internal static class Currencies
    {
        internal static string ToCurrency(string currencyCode, double value)
        {
            string symbol = null;
            foreach (CurrencyDescription currency in Connection.currencies.Values)
            {
                if (currency != null && currency.Name == currencyCode)
                {
                    symbol = currency.Symbol;
                    break;
                }
            }
            return value.ToCurrencyString(symbol);
        }
    }
}
