/*
 * Describes one trading session of an instrument as read from JSON. Its start and end times are
 * parsed from ISO 8601 text and its state is read by enum name, and each stays null when the
 * message omits it.
 */
using System;
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class InstrumentSession
    {
        [JsonProperty(PropertyName = "StartTime", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? StartTime { get; set; }

        [JsonProperty(PropertyName = "EndTime", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime? EndTime { get; set; }

        [JsonProperty(PropertyName = "State", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public InstrumentSessionState? State { get; set; }

        /// <summary>
        /// All three values start null, so a consumer must check HasValue before using a time or
        /// the state.
        /// </summary>
        public InstrumentSession()
        {
            this.EndTime = null;
            this.StartTime = null;
            this.State = null;
        }
    }
}
