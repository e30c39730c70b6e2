/*
 * Builds a "public/disable_heartbeat" request. The constructor supplies an EmptyRequestParams, so
 * the required "params" member is present when serialized.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SessionDisableHeartbeatRequest : BaseRequest
    {
        public SessionDisableHeartbeatRequest()
        {
            Method = "public/disable_heartbeat";
            Parameters = new EmptyRequestParams();
        }

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public EmptyRequestParams Parameters;
    }
}
