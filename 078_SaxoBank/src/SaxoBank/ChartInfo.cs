/*
 * Holds chart metadata that GetChartDataResponse carries; Newtonsoft.Json fills each nullable
 * property from its PropertyName key and skips null values both when reading and when writing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    sealed class ChartInfo
    {
        private long? delayedByMinutes;
        private string exchangeID;
        private DateTime? firstSampleTime;
        private long? horizon;

        [JsonProperty(PropertyName = "DelayedByMinutes", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? DelayedByMinutes
        {
            get { return delayedByMinutes; }
            set { delayedByMinutes = value; }
        }
        /// <summary>
        /// The wire key is ExchangeId with a lowercase d; renaming the C# property does not change
        /// it, but editing PropertyName does.
        /// </summary>
        [JsonProperty(PropertyName = "ExchangeId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string ExchangeID
        {
            get { return exchangeID; }
            set { exchangeID = value; }
        }
        /// <summary>
        /// IsoDateTimeConverter reads an ISO 8601 string; a trailing Z gives DateTimeKind.Utc, and
        /// a string with no zone gives Unspecified.
        /// </summary>
        [JsonProperty(PropertyName = "FirstSampleTime", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? FirstSampleTime
        {
            get { return firstSampleTime; }
            set { firstSampleTime = value; }
        }
        [JsonProperty(PropertyName = "Horizon", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? Horizon
        {
            get { return horizon; }
            set { horizon = value; }
        }
        /// <summary>
        /// All four properties start null, so a new instance serializes to {}.
        /// </summary>
        public ChartInfo()
        {
            DelayedByMinutes = default(long?);
            ExchangeID = null;
            FirstSampleTime = default(DateTime?);
            Horizon = default(long?);
        }
    }
}
