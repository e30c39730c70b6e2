/*
 * JSON request bodies that subscribe to, or unsubscribe from, private channels. The unsubscribe
 * type reuses the subscribe parameters and only swaps the method name. The constructor creates an
 * empty params object and leaves its channels for the caller to set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Fendetix
{
    internal class HistoricalDataSubscriptionRequest : BaseRequest
    {
        public HistoricalDataSubscriptionRequest()
        {
            Method = "private/subscribe";
            Parameters = new BaseSubscriptionRequestParams();
        }

        /// <summary>
        /// If Parameters is set to null, the params key is left out of the serialized JSON.
        /// </summary>
        [JsonProperty("params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionRequestParams Parameters;
    }

    internal sealed class HistoricalDataUnSubscriptionRequest : HistoricalDataSubscriptionRequest
    {
        public HistoricalDataUnSubscriptionRequest()
        {
            Method = "private/unsubscribe";
        }
    }
}
