/*
 * Receives the reply to a cancel call, and its result is the single affected order.
 */
using Newtonsoft.Json;

// Source: /private/cancel

namespace Fendetix
{
    internal sealed class TradingCancelOrderResponse : BaseResponse
    {
        /// <summary>
        /// Stays null when the reply has no result key, so callers must check it before use.
        /// </summary>
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixOpenOrder Result;

        public TradingCancelOrderResponse()
        {
            Result = null;
        }
    }
}
