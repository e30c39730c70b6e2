/*
 * Request for the private/get_subaccounts method; the constructor sets the method name and a
 * default params object, which serialization always requires.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class AccountGetSubAccountsRequest : BaseRequest
    {
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public AccountGetSubAccountsParams Parameters;

        public AccountGetSubAccountsRequest()
        {
            Method = "private/get_subaccounts";
            Parameters = new AccountGetSubAccountsParams();
        }
    }
}
