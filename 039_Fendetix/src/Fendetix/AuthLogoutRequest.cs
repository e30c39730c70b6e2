/*
 * Builds a "public/logout" request. The constructor sets the method name and a params object that
 * adds nothing to BaseParameters, so the required "params" member is never null.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class AuthLogoutRequestParams : BaseParameters
    {

    }
    internal sealed class AuthLogoutRequest : BaseRequest
    {
        public AuthLogoutRequest()
        {
            Method = "public/logout";
            Parameters = new AuthLogoutRequestParams();
        }

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public AuthLogoutRequestParams Parameters;
    }
}
