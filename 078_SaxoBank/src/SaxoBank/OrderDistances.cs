/*
 * Holds default distances for entry, stop-limit, stop-loss and take-profit orders. Each distance
 * is paired with an OrderDistanceType that says how the number is read, and stop-loss and
 * take-profit also have enable flags; stop-loss has a default order type too. Every value is
 * nullable and starts null, so a missing JSON field stays distinguishable from zero or false. No
 * merge logic exists here, so the object is filled by deserialization or direct assignment.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class OrderDistances
    {
        [JsonProperty(PropertyName = "EntryDefaultDistance", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? EntryDefaultDistance { get; set; }

        /// <summary>
        /// StringEnumConverter writes the type enums as member names. A distance and its type
        /// arrive as separate fields, so either one can be null while the other is set.
        /// </summary>
        [JsonProperty(PropertyName = "EntryDefaultDistanceType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderDistanceType? EntryDefaultDistanceType { get; set; }

        [JsonProperty(PropertyName = "StopLimitDefaultDistance", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? StopLimitDefaultDistance { get; set; }

        [JsonProperty(PropertyName = "StopLimitDefaultDistanceType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderDistanceType? StopLimitDefaultDistanceType { get; set; }

        [JsonProperty(PropertyName = "StopLossDefaultDistance", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? StopLossDefaultDistance { get; set; }

        [JsonProperty(PropertyName = "StopLossDefaultDistanceType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderDistanceType? StopLossDefaultDistanceType { get; set; }

        /// <summary>
        /// Null means the JSON gave no value, which differs from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "StopLossDefaultEnabled", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? StopLossDefaultEnabled { get; set; }

        [JsonProperty(PropertyName = "StopLossDefaultOrderType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PlaceableOrderType? StopLossDefaultOrderType { get; set; }

        [JsonProperty(PropertyName = "TakeProfitDefaultDistance", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? TakeProfitDefaultDistance { get; set; }

        [JsonProperty(PropertyName = "TakeProfitDefaultDistanceType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderDistanceType? TakeProfitDefaultDistanceType { get; set; }

        [JsonProperty(PropertyName = "TakeProfitDefaultEnabled", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? TakeProfitDefaultEnabled { get; set; }

        public OrderDistances()
        {
            // The chained assignment sets all four distances to null. Nullable types already
            // default to null, so these lines only make that explicit.
            this.TakeProfitDefaultDistance = this.StopLossDefaultDistance = this.StopLimitDefaultDistance = this.EntryDefaultDistance = null;
            this.TakeProfitDefaultDistanceType = this.StopLossDefaultDistanceType = this.StopLimitDefaultDistanceType = this.EntryDefaultDistanceType = null;
            this.TakeProfitDefaultEnabled = this.StopLossDefaultEnabled = null;
            this.StopLossDefaultOrderType = null;
        }
    }
}
