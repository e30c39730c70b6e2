namespace DataFeed
{
    // Written from its callers (the OblaRel feed of 079 formats bracket prices with it): no file holds it.
    public partial class OrderRequest
    {
        /// <summary>
        /// The currency of the order's symbol and the decimals its amounts are rounded to.
        /// </summary>
        public sealed class CurrencyInfo
        {
            public int CurrencyID;
            public int RoundDecimals;
        }

        /// <summary>
        /// The order's currency (GetCurrencyID), with the digits the currency table gives it
        /// (2 when the currency is not in the table).
        /// </summary>
        public virtual CurrencyInfo InitializedCurrency
        {
            get
            {
                CurrencyInfo info = new CurrencyInfo { CurrencyID = GetCurrencyID(), RoundDecimals = 2 };
                SymbolManagerConnector.CurrencyDescription currency;
                if (SymbolManagerConnector.Connection.currencies.TryGetValue(info.CurrencyID, out currency) && currency != null)
                {
                    info.RoundDecimals = currency.Digits;
                }
                return info;
            }
        }
    }
}
