/*
 * JSON shape of one derivative series, with Json.NET mapping each field to the named key; no field
 * is required, so a missing key or explicit null leaves it null, and null fields are left out when
 * serializing.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

   internal sealed class DerivativeSeriesInfoModel
    {
        [JsonProperty("instrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string instrumentId;

        [JsonProperty("strike", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? strike;

        /// <summary>
        /// Nullable, so an absent value reads as null rather than zero.
        /// </summary>
        [JsonProperty("strikeDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? strikeDecimals;

        [JsonProperty("optionType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string optionType;

        [JsonProperty("contractSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? contractSize;

        [JsonProperty("expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string expirationDate;
    }

}
