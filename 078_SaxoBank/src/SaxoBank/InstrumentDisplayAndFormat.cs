/*
 * Holds an instrument's display and formatting details as read from JSON. Every property is
 * nullable, so a field missing from a message stays null and is left out again when serialized.
 * MergeWith layers another, possibly partial, object onto this one, and only values that object
 * actually carries overwrite. Repeated merges therefore keep the newest known value for each
 * field. GetPriceDisplayFormat then copies the price-related subset into a PriceDisplayFormat,
 * carrying Currency over as PriceCurrency and dropping the text and hint fields.
 */
using DataFeed;
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class InstrumentDisplayAndFormat
    {
        [JsonProperty(PropertyName = "BarrierDecimals", NullValueHandling = NullValueHandling.Ignore)]
        public long? BarrierDecimals { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the enum by its name rather than its number; an
        /// absent value stays null.
        /// </summary>
        [JsonProperty(PropertyName = "BarrierFormat", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PriceDisplayFormatType? BarrierFormat { get; set; }

        [JsonProperty(PropertyName = "Currency", NullValueHandling = NullValueHandling.Ignore)]
        public string Currency { get; set; }

        [JsonProperty(PropertyName = "Decimals", NullValueHandling = NullValueHandling.Ignore)]
        public long? Decimals { get; set; }

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "DisplayHint", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DisplayHintType? DisplayHint { get; set; }

        [JsonProperty(PropertyName = "Format", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PriceDisplayFormatType? Format { get; set; }

        [JsonProperty(PropertyName = "NumeratorDecimals", NullValueHandling = NullValueHandling.Ignore)]
        public long? NumeratorDecimals { get; set; }

        [JsonProperty(PropertyName = "OrderDecimals", NullValueHandling = NullValueHandling.Ignore)]
        public long? OrderDecimals { get; set; }

        [JsonProperty(PropertyName = "StrikeDecimals", NullValueHandling = NullValueHandling.Ignore)]
        public long? StrikeDecimals { get; set; }

        [JsonProperty(PropertyName = "StrikeFormat", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PriceDisplayFormatType? StrikeFormat { get; set; }

        [JsonProperty(PropertyName = "Symbol", NullValueHandling = NullValueHandling.Ignore)]
        public string Symbol { get; set; }

        [JsonProperty(PropertyName = "UnderlyingInstrumentDescription", NullValueHandling = NullValueHandling.Ignore)]
        public string UnderlyingInstrumentDescription { get; set; }

        /// <summary>
        /// Sets every property to null, which is already the auto-property default; this makes
        /// clear that "unset" means null, the state MergeWith tests for.
        /// </summary>
        public InstrumentDisplayAndFormat()
        {
            this.BarrierDecimals = null;
            this.BarrierFormat = null;
            this.Currency = null;
            this.Decimals = null;
            this.Description = null;
            this.DisplayHint = null;
            this.Format = null;
            this.NumeratorDecimals = null;
            this.OrderDecimals = null;
            this.StrikeDecimals = null;
            this.StrikeFormat = null;
            this.Symbol = null;
            this.UnderlyingInstrumentDescription = null;
        }

        /// <summary>
        /// Copies only the fields that rhs has set: numbers and enums when HasValue is true, and
        /// strings when they are neither null nor empty. Any field rhs lacks keeps this object's
        /// value. Example: with this.Decimals = 2, rhs.Decimals null and rhs.Format set, Decimals
        /// stays 2 and Format is replaced.
        /// </summary>
        public void MergeWith(InstrumentDisplayAndFormat rhs)
        {
            // A null rhs leaves this object unchanged instead of throwing.
            if (rhs == null)
            {
                return;
            }

            if (rhs.BarrierDecimals.HasValue)
            {
                this.BarrierDecimals = rhs.BarrierDecimals.Value;
            }

            if (rhs.BarrierFormat.HasValue)
            {
                this.BarrierFormat = rhs.BarrierFormat.Value;
            }

            // Strings are tested with IsNullOrEmpty, so an empty Currency in rhs counts as absent
            // and can never clear a stored value.
            if (!string.IsNullOrEmpty(rhs.Currency))
            {
                this.Currency = rhs.Currency;
            }

            if (rhs.Decimals.HasValue)
            {
                this.Decimals = rhs.Decimals.Value;
            }

            if (!string.IsNullOrEmpty(rhs.Description))
            {
                this.Description = rhs.Description;
            }

            if (rhs.DisplayHint.HasValue)
            {
                this.DisplayHint = rhs.DisplayHint.Value;
            }

            if (rhs.Format.HasValue)
            {
                this.Format = rhs.Format.Value;
            }

            if (rhs.NumeratorDecimals.HasValue)
            {
                this.NumeratorDecimals = rhs.NumeratorDecimals.Value;
            }

            if (rhs.OrderDecimals.HasValue)
            {
                this.OrderDecimals = rhs.OrderDecimals.Value;
            }

            if (rhs.StrikeDecimals.HasValue)
            {
                this.StrikeDecimals = rhs.StrikeDecimals.Value;
            }

            if (rhs.StrikeFormat.HasValue)
            {
                this.StrikeFormat = rhs.StrikeFormat.Value;
            }

            if (!string.IsNullOrEmpty(rhs.Symbol))
            {
                this.Symbol = rhs.Symbol;
            }

            if (!string.IsNullOrEmpty(rhs.UnderlyingInstrumentDescription))
            {
                this.UnderlyingInstrumentDescription = rhs.UnderlyingInstrumentDescription;
            }
        }

        /// <summary>
        /// Builds a new PriceDisplayFormat on each call and passes the nullable values through
        /// unchanged, so a field that was never merged in reaches the result as null. Description,
        /// DisplayHint, Symbol and UnderlyingInstrumentDescription are not carried over.
        /// </summary>
        public PriceDisplayFormat GetPriceDisplayFormat()
        {
            var priceDisplayFormat = new PriceDisplayFormat()
            {
                BarrierDecimals = this.BarrierDecimals,
                BarrierFormat = this.BarrierFormat,
                Decimals = this.Decimals,
                Format = this.Format,
                NumeratorDecimals = this.NumeratorDecimals,
                OrderDecimals = this.OrderDecimals
            };
            
            // The instrument's Currency becomes the result's PriceCurrency.
            priceDisplayFormat.PriceCurrency = this.Currency;
            priceDisplayFormat.StrikeDecimals = this.StrikeDecimals;
            priceDisplayFormat.StrikeFormat = this.StrikeFormat;
            return priceDisplayFormat;
        }
    }
}
