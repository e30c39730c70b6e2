/*
 * Binds the params object of an index price notification to its typed params. A missing params key
 * leaves the field null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Fendetix
{
    internal sealed class IndexPriceSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty("params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IndexPriceSubscriptionParams Parameters;
    }
}
