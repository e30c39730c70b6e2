/*
 * Wraps the data object of a ticker notification; Data stays null until deserialization finds a
 * data key.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class TickerSubscriptionParams : BaseSubscriptionParams
    {
        [JsonProperty (PropertyName = "data", NullValueHandling = NullValueHandling.Ignore)]
        public TickerSubscriptionData Data;


        public TickerSubscriptionParams()
        {
            this.Data = null;
        }
    }
}
