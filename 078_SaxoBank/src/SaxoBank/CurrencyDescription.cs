/*
 * Describes one currency read from JSON by its code, name, symbol and decimal count. Each value is
 * optional and starts null.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;

    internal sealed class CurrencyDescription
    {
        public CurrencyDescription()
        {
            this.CurrencyCode = null;
            this.Decimals = null;
            // The chained assignment clears Symbol first, then Name.
            this.Name = this.Symbol = null;
        }

        [JsonProperty(PropertyName="CurrencyCode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// A long?, so a missing key stays null rather than reading as zero decimals.
        /// </summary>
        [JsonProperty(PropertyName="Decimals", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public long? Decimals { get; set; }

        [JsonProperty(PropertyName="Name", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName="Symbol", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Symbol { get; set; }
    }
}
