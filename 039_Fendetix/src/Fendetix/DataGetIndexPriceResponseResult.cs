/*
 * Holds the two prices an index-price reply may return. Both are nullable, so a member missing
 * from the reply reads as null instead of zero.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Result of the Data/GetIndex Price object (response)
    /// </summary>
    internal sealed class DataGetIndexPriceResponseResult
    {
        [JsonProperty("estimated_delivery_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? EstimatedDeliveryPrice { get; set; }

        [JsonProperty("index_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? IndexPrice { get; set; }
    }
}
