/*
 * Holds one element of GetChartDataResponse.Data: fifteen nullable decimal values and a nullable
 * timestamp, each bound to a JSON key of the same name. Newtonsoft.Json creates it through the
 * parameterless constructor and sets only the keys that are present and non-null, so each property
 * may be null independently of the others. Output skips null properties, so a partly filled sample
 * writes back only the values it holds.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    sealed class ChartSample
    {
        /// <summary>
        /// Using decimal rather than double lets Newtonsoft.Json parse a number such as 1.1
        /// exactly, instead of storing the nearest binary fraction.
        /// </summary>
        private decimal? close;
        private decimal? closeAsk;
        private decimal? closeBid;
        private decimal? growth;
        private decimal? high;
        private decimal? highAsk;
        private decimal? highBid;
        private decimal? interest;
        private decimal? low;
        private decimal? lowAsk;
        private decimal? lowBid;
        private decimal? open;
        private decimal? openAsk;
        private decimal? openBid;
        private DateTime? time;
        private decimal? volume;

        /// <summary>
        /// Reading Close.Value when the key was missing throws InvalidOperationException. Check
        /// HasValue first; GetValueOrDefault gives 0, which cannot be told apart from a real zero.
        /// </summary>
        [JsonProperty(PropertyName = "Close", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Close
        {
            get { return close; }
            set { close = value; }
        }
        /// <summary>
        /// Nothing in this class derives Close from CloseBid and CloseAsk or the reverse; each
        /// property is set only from its own key.
        /// </summary>
        [JsonProperty(PropertyName = "CloseAsk", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? CloseAsk
        {
            get { return closeAsk; }
            set { closeAsk = value; }
        }
        [JsonProperty(PropertyName = "CloseBid", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? CloseBid
        {
            get { return closeBid; }
            set { closeBid = value; }
        }
        [JsonProperty(PropertyName = "Growth", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Growth
        {
            get { return growth; }
            set { growth = value; }
        }
        /// <summary>
        /// No check ties High to Low, or either of them to Open and Close; a sample with High below
        /// Low deserializes without error.
        /// </summary>
        [JsonProperty(PropertyName = "High", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? High
        {
            get { return high; }
            set { high = value; }
        }
        [JsonProperty(PropertyName = "HighAsk", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? HighAsk
        {
            get { return highAsk; }
            set { highAsk = value; }
        }
        [JsonProperty(PropertyName = "HighBid", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? HighBid
        {
            get { return highBid; }
            set { highBid = value; }
        }
        [JsonProperty(PropertyName = "Interest", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Interest
        {
            get { return interest; }
            set { interest = value; }
        }
        [JsonProperty(PropertyName = "Low", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Low
        {
            get { return low; }
            set { low = value; }
        }
        [JsonProperty(PropertyName = "LowAsk", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? LowAsk
        {
            get { return lowAsk; }
            set { lowAsk = value; }
        }
        [JsonProperty(PropertyName = "LowBid", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? LowBid
        {
            get { return lowBid; }
            set { lowBid = value; }
        }
        [JsonProperty(PropertyName = "Open", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Open
        {
            get { return open; }
            set { open = value; }
        }
        [JsonProperty(PropertyName = "OpenAsk", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? OpenAsk
        {
            get { return openAsk; }
            set { openAsk = value; }
        }
        [JsonProperty(PropertyName = "OpenBid", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? OpenBid
        {
            get { return openBid; }
            set { openBid = value; }
        }
        /// <summary>
        /// Unlike the decimal values, Time goes through IsoDateTimeConverter, which reads an ISO
        /// 8601 string and keeps its zone kind: a trailing Z gives DateTimeKind.Utc, and a string
        /// with no zone gives Unspecified.
        /// </summary>
        [JsonProperty(PropertyName = "Time", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? Time
        {
            get { return time; }
            set { time = value; }
        }
        [JsonProperty(PropertyName = "Volume", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Volume
        {
            get { return volume; }
            set { volume = value; }
        }
        /// <summary>
        /// Every property starts null, so after deserialization a null means the key was absent or
        /// null in the JSON, and a new sample serializes to {}.
        /// </summary>
        public ChartSample()
        {
            Close = default(decimal?);
            CloseAsk = default(decimal?);
            CloseBid = default(decimal?);
            Growth = default(decimal?);
            High = default(decimal?);
            HighAsk = default(decimal?);
            HighBid = default(decimal?);
            Interest = default(decimal?);
            Low = default(decimal?);
            LowAsk = default(decimal?);
            LowBid = default(decimal?);
            Open = default(decimal?);
            OpenAsk = default(decimal?);
            OpenBid = default(decimal?);
            Time = default(DateTime?);
            Volume = default(decimal?);
        }
    }
}
