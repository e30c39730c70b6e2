/*
 * Wraps the data object of a quote notification; Data stays null until deserialization finds a
 * data key.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class QuoteSubscriptionParams : BaseSubscriptionParams
    {
        [JsonProperty (PropertyName = "data", NullValueHandling = NullValueHandling.Ignore)]
        public QuoteSubscriptionData Data;


        public QuoteSubscriptionParams()
        {
            this.Data = null;
        }
    }
}
