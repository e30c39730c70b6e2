/*
 * Builds the request body for the "public/auth" method. AuthLoginRequest sets the method name and
 * owns one params object, and Newtonsoft.Json writes the params fields under their snake_case
 * names. Only grant_type must always be present. Every other field is dropped from the JSON while
 * it is null, so a caller fills in just the fields that its grant type needs and leaves the rest
 * unset.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Unlike the other params types in these files, this one does not derive from BaseParameters,
    /// so it serializes only the fields declared here.
    /// </summary>
    internal sealed class AuthLoginRequestParams
    {
        [JsonProperty(PropertyName = "client_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientID;
        [JsonProperty(PropertyName = "client_secret", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientSecret;
        [JsonProperty(PropertyName = "code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code;
        [JsonProperty(PropertyName = "data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Data;
        /// <summary>
        /// Has no null-ignore setting and is Required.Always, so GrantType must be set before
        /// serialization or Newtonsoft.Json throws instead of writing the request.
        /// </summary>
        [JsonProperty(PropertyName = "grant_type", Required = Required.Always)]
        public string GrantType;
        [JsonProperty(PropertyName = "nonce", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NonCE;
        [JsonProperty(PropertyName = "redirect_uri", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RedirectURI;
        [JsonProperty(PropertyName = "refresh_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RefreshToken;
        [JsonProperty(PropertyName = "scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Scope;
        [JsonProperty(PropertyName = "signature", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Signature;
        [JsonProperty(PropertyName = "state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string State;
        [JsonProperty(PropertyName = "timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Timestamp;
    }

    internal sealed class AuthLoginRequest : BaseRequest
    {
        public AuthLoginRequest()
        {
            // The constructor sets both the method name and a fresh params object, so a new
            // request already has a non-null "params" and only needs its fields filled.
            Method = "public/auth";
            Parameters = new AuthLoginRequestParams();
        }

        /// <summary>
        /// Required.Always: if this is replaced with null, serialization fails instead of sending a
        /// request without params.
        /// </summary>
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public AuthLoginRequestParams Parameters;
    }
}
