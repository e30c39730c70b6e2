/*
 * Builds a ready private/subscribe request whose params list one fixed channel, so nothing needs
 * setting before it is serialized.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Fendetix
{
    internal sealed class UserChangesSubscriptionRequest : BaseRequest
    {
        public UserChangesSubscriptionRequest()
        {
            Method = "private/subscribe";
            // Unlike the historical request, the channel list is filled here.
            Parameters = new BaseSubscriptionRequestParams { Channels = new[] { "user.changes.any.any.raw" } };
        }

        [JsonProperty("params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionRequestParams Parameters;
    }
}
