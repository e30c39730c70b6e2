/*
 * Builds a "public/hello" request whose params identify the client. The constructor fills in a
 * fixed client name and version. Both are Required.Always, so setting either one to null makes
 * serialization throw instead of sending the hello.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SessionHelloParams : BaseParameters
    {
        [JsonProperty(PropertyName = "client_name", Required = Required.Always)]
        public string ClientName;
        [JsonProperty(PropertyName = "client_version", Required = Required.Always)]
        public string ClientVersion;

        public SessionHelloParams()
        {
            ClientName = "FendetixDataFeedPlugin";
            ClientVersion = "1.0.0";
        }
    }
    internal sealed class SessionHelloRequest : BaseRequest
    {
        public SessionHelloRequest()
        {
            Method = "public/hello";
            Parameters = new SessionHelloParams();
        }

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public SessionHelloParams Parameters;
    }
}
