/*
 * Receives replies that list orders, taking the result array and turning each element into an
 * order.
 */
using Newtonsoft.Json;

// Source: /public/get_order_state, /private/get_open_orders_by_currency, /private/get_open_orders_by_instrument

namespace Fendetix
{
    internal sealed class TradingGetOrdersResponse : BaseResponse
    {
        /// <summary>
        /// Stays null when the reply has no result key; an empty JSON array gives a zero-length
        /// array instead.
        /// </summary>
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixOpenOrder[] Result;

        public TradingGetOrdersResponse()
        {
            Result = null;
        }
    }
}
