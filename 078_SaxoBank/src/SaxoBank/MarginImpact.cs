/*
 * Carries buy and sell margin impact, plus initial and maintenance margin, as nullable decimals
 * deserialized from JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class MarginImpact
    {
        /// <summary>
        /// Each property uses NullValueHandling.Ignore, so a null or absent JSON value leaves the
        /// property null, and null properties are omitted when serializing.
        /// </summary>
        [JsonProperty(PropertyName = "ImpactBuy", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? ImpactBuy { get; set; }

        [JsonProperty(PropertyName = "ImpactSell", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? ImpactSell { get; set; }

        [JsonProperty(PropertyName = "InitialMargin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? InitialMargin { get; set; }

        [JsonProperty(PropertyName = "MaintenanceMargin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? MaintenanceMargin { get; set; }

        public MarginImpact()
        {
            this.MaintenanceMargin = this.InitialMargin = this.ImpactSell = this.ImpactBuy = null;
        }
    }
}
