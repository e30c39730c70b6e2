/*
 * Reply to a connection test, with an optional result that holds a version string. The result
 * class is left unsealed because SessionHelloResponseResult derives from it and shares its version
 * field.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal class SessionTestConnectionResult
    {
        [JsonProperty(PropertyName = "version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Version;
    }
    internal sealed class SessionTestConnectionResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SessionTestConnectionResult Result;
    }
}
