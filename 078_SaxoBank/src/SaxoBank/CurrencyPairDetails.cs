/*
 * Describes one currency code with an optional array of further instances of the same type, so the
 * JSON may nest to any depth.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class CurrencyPairDetails
    {
        private string currencyCode;
        private CurrencyPairDetails[] relatedCurrencies;

        [JsonProperty(PropertyName = "CurrencyCode", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string CurrencyCode
        {
            get { return currencyCode; }
            set { currencyCode = value; }
        }
        /// <summary>
        /// This is null when the key is absent, but an empty JSON array gives a zero-length array,
        /// so callers must handle both cases.
        /// </summary>
        [JsonProperty(PropertyName = "RelatedCurrencies", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public CurrencyPairDetails[] RelatedCurrencies
        {
            get { return relatedCurrencies; }
            set { relatedCurrencies = value; }
        }
        public CurrencyPairDetails()
        {
            CurrencyCode = null;
            RelatedCurrencies = null;
        }
    }
}
