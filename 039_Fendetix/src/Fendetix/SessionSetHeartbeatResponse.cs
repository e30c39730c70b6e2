/*
 * Reply to setting the heartbeat, whose result is a plain string that stays null when absent.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SessionSetHeartbeatResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Result;
    }
}
