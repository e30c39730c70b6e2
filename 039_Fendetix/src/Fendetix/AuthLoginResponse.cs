/*
 * Shapes the decoded reply to an auth call: BaseResponse plus an optional result that holds an
 * access token and, when sent, the expiry, refresh token, scope, state and token type. A separate
 * type holds the three signature strings of a signature error.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class AuthLoginResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AuthLoginResponseResult Result;
    }

    internal sealed class AuthLoginResponseSignatureError
    {
        /// <summary>
        /// DisallowNull lets each of these keys be absent, but an explicit JSON null for any of
        /// them makes deserialization throw.
        /// </summary>
        [JsonProperty(PropertyName = "data_to_signature", Required = Required.DisallowNull)]
        public string DataToSignature;
        [JsonProperty(PropertyName = "expected_signature", Required = Required.DisallowNull)]
        public string ExpectedSignature;
        [JsonProperty(PropertyName = "received_signature", Required = Required.DisallowNull)]
        public string ReceivedSignature;
    }

    internal sealed class AuthLoginResponseResult
    {
        /// <summary>
        /// Required.Always: when a result object is present without access_token, deserialization
        /// fails instead of leaving the token null.
        /// </summary>
        [JsonProperty(PropertyName = "access_token", Required = Required.Always)]
        public string AccessToken;
        /// <summary>
        /// Nullable, so a reply without expires_in leaves null here rather than zero.
        /// </summary>
        [JsonProperty(PropertyName = "expires_in", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? ExpiresIn;
        [JsonProperty(PropertyName = "refresh_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RefreshToken;
        [JsonProperty(PropertyName = "scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Scope;
        [JsonProperty(PropertyName = "state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string State;
        [JsonProperty(PropertyName = "token_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TokenType;
    }
}
