/*
 * Decodes subscription messages as BaseSubscriptionResponse plus an optional "params" object, read
 * as BaseSubscriptionParams and left null when absent.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SubscriptionDecoder : BaseSubscriptionResponse
    {
        [JsonProperty(PropertyName = "params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionParams Parameters;
    }
}
