/*
 * JSON shape of one derivatives class: identifying and market fields for the underlying instrument
 * plus its array of series. Json.NET fills each field from the named key; none is required, so a
 * missing key or explicit null leaves the field null, and null fields are left out when writing.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

   internal sealed class DerivativesClassInfoModel
    {
        [JsonProperty("underlyingInstrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string underlyingInstrumentId;

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string name;

        [JsonProperty("symbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string symbol;

        [JsonProperty("isincode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string isincode;

        [JsonProperty("marketIdentificationCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string marketIdentificationCode;

        [JsonProperty("currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string currency;

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string type;

        /// <summary>
        /// Class-level contract size, separate from the nullable contractSize that each series
        /// carries.
        /// </summary>
        [JsonProperty("contractSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? contractSize;

        [JsonProperty("series", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DerivativeSeriesInfoModel[] series;
    }

}
