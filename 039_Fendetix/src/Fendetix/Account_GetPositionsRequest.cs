/*
 * Builds the private/get_positions request, whose params object carries a required currency and an
 * optional kind.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class AccountGetPositionsParams : BaseParameters
    {
        [JsonProperty(PropertyName = "currency", Required = Required.Always)]
        public string Currency;
        [JsonProperty(PropertyName = "kind", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Kind;

        public AccountGetPositionsParams()
        {
            // Empty rather than null because Required.Always makes serialization throw on null; if
            // the caller never sets it, an empty string is sent.
            Currency = string.Empty;
            // A null kind is left out of the JSON entirely because of NullValueHandling.Ignore.
            Kind = null;
        }
    }

    internal sealed class AccountGetPositionsRequest : BaseRequest
    {
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public AccountGetPositionsParams Parameters;

        public AccountGetPositionsRequest()
        {
            Method = "private/get_positions";
            Parameters = new AccountGetPositionsParams();
        }
    }
}
