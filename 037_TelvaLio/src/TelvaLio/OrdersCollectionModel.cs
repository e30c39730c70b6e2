/*
 * Holds the array of orders under the "orders" JSON key, null if absent.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

    internal sealed class OrdersCollectionModel
    {
        [JsonProperty("orders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderModel[] orders;
    }

}
