/*
 * Holds four optional money figures that Newtonsoft.Json maps to and from camelCase JSON keys of
 * the same names.
 */
using Newtonsoft.Json;

namespace TelvaLio
{
    internal sealed class BalanceModel
    {
        /// <summary>
        /// Each field is a nullable double, so a missing or null key leaves it null rather than 0.
        /// Required.Default lets the key be absent, and NullValueHandling.Ignore drops null fields
        /// when serializing.
        /// </summary>
        [JsonProperty(
            PropertyName = "assetsTotalValue",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public double? assetsTotalValue;

        [JsonProperty(
            PropertyName = "cashBalance",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public double? cashBalance;

        [JsonProperty(
            PropertyName = "portfolioValue",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public double? portfolioValue;

        [JsonProperty(
            PropertyName = "availableSpendingLimit",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public double? availableSpendingLimit;
    }
}
