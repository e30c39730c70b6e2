/*
 * Describes a request for the open orders in one currency, serialized with Newtonsoft.Json, whose
 * parameters object goes out under "params"; callers fill in the parameters after construction.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class TradingGetOrdersParams : BaseParameters
    {
        /// <summary>
        /// Required.Always makes Json.NET throw when this is null, so the constructor starts it
        /// non-null.
        /// </summary>
        [JsonProperty(PropertyName = "currency", Required = Required.Always)]
        public string Currency;
        /// <summary>
        /// NullValueHandling.Ignore leaves the key out of the JSON while this filter stays null.
        /// </summary>
        [JsonProperty(PropertyName = "kind", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Kind;
        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string OrdersType;

        public TradingGetOrdersParams()
        {
            Currency = string.Empty;
            Kind = null;
            OrdersType = null;
        }
    }

    internal sealed class TradingGetOrdersRequest : BaseRequest
    {
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public TradingGetOrdersParams Parameters;

        public TradingGetOrdersRequest()
        {
            // Uses the by-currency method, which takes currency together with the optional kind and
            // type filters.
            Method = "private/get_open_orders_by_currency";
            // Created eagerly because "params" is also Required.Always.
            Parameters = new TradingGetOrdersParams();
        }
    }
}
