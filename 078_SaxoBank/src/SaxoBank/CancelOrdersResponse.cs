/*
 * Response shape that holds only an optional array of orders; a missing key leaves Orders null.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class CancelOrdersResponse
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Order[] Orders { get; set; }
    }
}
