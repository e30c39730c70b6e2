/*
 * Top-level orders response shaped like the derivatives response: an orders collection, paging, a
 * nullable total count and metadata, each mapped by Json.NET from its named key and omitted on
 * write when null.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

    internal sealed class OrdersResponse
    {
        [JsonProperty("ordersCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrdersCollectionModel ordersCollection;

        [JsonProperty("paging", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingModel paging;

        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? count;

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

}
