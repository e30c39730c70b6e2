/*
 * Holds the display settings that GetChartDataResponse returns beside its samples: currency,
 * description, symbol, two decimal counts and a format enum from the DataFeed namespace.
 * Newtonsoft.Json fills each property from the key of the same name and leaves absent or null keys
 * null.
 */
using DataFeed;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class DisplayAndFormat
    {
        private string currency;
        private long? decimals;
        private string description;
        private PriceDisplayFormatType? format;
        private long? numeratorDecimals;
        private string symbol;

        [JsonProperty(PropertyName = "Currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }
        /// <summary>
        /// Decimals and NumeratorDecimals are plain counts with no range check here, so a negative
        /// or very large value is stored as sent.
        /// </summary>
        [JsonProperty(PropertyName = "Decimals", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? Decimals
        {
            get { return decimals; }
            set { decimals = value; }
        }
        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// StringEnumConverter reads the member name as a JSON string, case-insensitively, and also
        /// accepts an integer. A name that matches no PriceDisplayFormatType member makes
        /// deserialization throw. Output writes the member name rather than its number.
        /// </summary>
        [JsonProperty(PropertyName = "Format", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PriceDisplayFormatType? Format
        {
            get { return format; }
            set { format = value; }
        }
        [JsonProperty(PropertyName = "NumeratorDecimals", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? NumeratorDecimals
        {
            get { return numeratorDecimals; }
            set { numeratorDecimals = value; }
        }
        [JsonProperty(PropertyName = "Symbol", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        public DisplayAndFormat()
        {
            Currency = null;
            Decimals = default(long?);
            Description = null;
            Format = default(PriceDisplayFormatType?);
            NumeratorDecimals = default(long?);
            Symbol = null;
        }
    }
}
