/*
 * Deserializes buy and sell costs as nullable decimals that stay null when the JSON lacks them, so
 * callers must check HasValue before use.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class Commissions
    {
        [JsonProperty(PropertyName = "CostBuy", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? CostBuy { get; set; }

        [JsonProperty(PropertyName = "CostSell", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? CostSell { get; set; }

        public Commissions()
        {
            this.CostSell = this.CostBuy = null;
        }
    }
}
