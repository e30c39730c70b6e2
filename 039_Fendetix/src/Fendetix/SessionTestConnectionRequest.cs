/*
 * Builds a "public/test" request. The constructor supplies an EmptyRequestParams, so the required
 * "params" member is always serialized.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SessionTestConnectionRequest : BaseRequest
    {
        public SessionTestConnectionRequest()
        {
            Method = "public/test";
            Parameters = new EmptyRequestParams();
        }

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public EmptyRequestParams Parameters;
    }
}
