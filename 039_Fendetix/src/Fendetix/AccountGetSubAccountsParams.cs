/*
 * Request parameters for listing subaccounts; with_portfolio defaults to true and, being
 * non-nullable, is always serialized.
 */
using Newtonsoft.Json;
using System;

namespace Fendetix
{
    internal sealed class AccountGetSubAccountsParams : BaseParameters
    {
        [JsonProperty("with_portfolio", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Boolean WithPortfolio;

        public AccountGetSubAccountsParams()
        {
            WithPortfolio = true;
        }
    }
}
