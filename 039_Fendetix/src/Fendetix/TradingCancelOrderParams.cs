/*
 * Holds the one parameter a cancel call needs, the id of the order to cancel.
 */
using Newtonsoft.Json;

// Source: /private/cancel

namespace Fendetix
{
    internal sealed class TradingCancelOrderParams : BaseParameters
    {
        [JsonProperty(PropertyName = "order_id", Required = Required.Always)]
        public string OrderID;

        public TradingCancelOrderParams()
        {
            // Starts as an empty string so that the always-required key is not null before a
            // caller sets it.
            OrderID = string.Empty;
        }
    }
}
