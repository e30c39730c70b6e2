/*
 * Holds optional IPO timing and limit values: five dates read and written as ISO 8601 strings, and
 * two whole numbers, all nullable. Members missing from the JSON, or null in it, stay null, and
 * null members are left out when serialized.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    using System;
    
    internal sealed class IpoDetails
    {
        /// <summary>
        /// IsoDateTimeConverter writes this value as an ISO 8601 date string and parses such
        /// strings back into a DateTime on input.
        /// </summary>
        [JsonProperty(PropertyName = "ActivationFrom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? ActivationFrom { get; set; }

        [JsonProperty(PropertyName = "ActivationTo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? ActivationTo { get; set; }

        [JsonProperty(PropertyName = "AllotmentDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? AllotmentDate { get; set; }

        [JsonProperty(PropertyName = "ListingDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? ListingDate { get; set; }

        [JsonProperty(PropertyName = "MarketDeadline", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? MarketDeadline { get; set; }

        [JsonProperty(PropertyName = "MaxLeveragePct", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxLeveragePct { get; set; }

        [JsonProperty(PropertyName = "MaxLotSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxLotSize { get; set; }

        #region ctor

        /// <summary>
        /// Starts all seven members null, which is the state they keep whenever the JSON omits
        /// them.
        /// </summary>
        public IpoDetails()
        {
            DateTime? tempVar = null;

            this.ActivationTo = tempVar;
            this.ActivationFrom = tempVar;

            DateTime? tempVar2 = null;

            this.MarketDeadline = tempVar2;
            // tempVar takes the value of tempVar2, which is null, so ListingDate and AllotmentDate
            // still get null. DateTime? is a value type, so each property holds its own copy.
            tempVar = tempVar2;

            this.ListingDate = tempVar;

            this.AllotmentDate = tempVar;
            this.MaxLeveragePct = null;
            this.MaxLotSize = null;
        }
        #endregion
    }
}
