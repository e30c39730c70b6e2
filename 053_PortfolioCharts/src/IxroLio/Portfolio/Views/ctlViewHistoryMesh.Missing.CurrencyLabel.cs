using galdaLio.BloombergImport;

namespace IxroLio.Portfolio.Views
{
    // The caption CurrencyRateControl puts beside the inverse rate, which no file holds: the currency the row
    // stands for (DbBloombergCurrencies holds no other text).
    public partial class ctlViewHistoryMesh
    {
        internal static string GetCurrencyLabelText(DbBloombergCurrencies currency)
        {
            return currency.Currency;
        }
    }
}
