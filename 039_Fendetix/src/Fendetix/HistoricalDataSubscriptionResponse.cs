/*
 * These types shape the JSON notification that delivers historical candle data on a subscription.
 * The outer response holds params, params holds data, and data holds one candle's open, high, low,
 * close, cost, volume and tick. Every field is nullable, so a key missing from the message
 * deserializes as null rather than zero.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Fendetix
{
    internal sealed class HistoricalDataSubscriptionData
    {
        [JsonProperty("close", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Close;

        [JsonProperty("cost", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Cost;

        [JsonProperty("high", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? High;

        [JsonProperty("low", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Low;

        [JsonProperty("open", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Open;

        /// <summary>
        /// Tick is an unsigned 64-bit value, so a negative number in the JSON cannot be converted
        /// and deserialization fails.
        /// </summary>
        [JsonProperty("tick", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64? Tick;

        [JsonProperty("volume", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Volume;
    }

    /// <summary>
    /// Extends the base subscription params with the candle payload found under the data key.
    /// </summary>
    internal sealed class HistoricalDataSubscriptionParams : BaseSubscriptionParams
    {
        [JsonProperty("data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HistoricalDataSubscriptionData Data;
    }

    internal sealed class HistoricalDataSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty("params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HistoricalDataSubscriptionParams Parameters;
    }
}
