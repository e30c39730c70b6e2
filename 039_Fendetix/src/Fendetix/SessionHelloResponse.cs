/*
 * Hello reply whose result reuses SessionTestConnectionResult, so it carries the same optional
 * version string as the connection-test reply.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SessionHelloResponseResult : SessionTestConnectionResult
    {
    }
    internal sealed class SessionHelloResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SessionHelloResponseResult Result;
    }
}
