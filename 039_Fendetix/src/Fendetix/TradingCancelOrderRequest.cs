/*
 * Builds the cancel request by setting the inherited method name and attaching a fresh parameters
 * object for the order id.
 */
using Newtonsoft.Json;

// Source: /private/cancel

namespace Fendetix
{
    internal sealed class TradingCancelOrderRequest : BaseRequest
    {
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public TradingCancelOrderParams Parameters;

        public TradingCancelOrderRequest()
            : base()
        {
            // Sets the method name of the call, so every instance targets private/cancel.
            this.Method = "private/cancel";
            Parameters = new TradingCancelOrderParams();
        }
    }
}
