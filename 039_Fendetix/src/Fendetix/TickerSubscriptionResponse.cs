/*
 * Target type for ticker notifications: the values sit under Parameters, then Data, and either of
 * the two may be null.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class TickerSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty (PropertyName = "params", NullValueHandling = NullValueHandling.Ignore)]
        public TickerSubscriptionParams Parameters;


        public TickerSubscriptionResponse() : base()
        {
            this.Parameters = null;
        }
    }
}
