/*
 * Target type for quote notifications: the numbers sit under Parameters, then Data, and either of
 * the two may be null.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class QuoteSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty (PropertyName = "params", NullValueHandling = NullValueHandling.Ignore)]
        public QuoteSubscriptionParams Parameters;


        public QuoteSubscriptionResponse() : base()
        {
            this.Parameters = null;
        }
    }
}
