/*
 * Describes the query for an activity lookup as a JSON object. Every member is optional, and null
 * members are left out of the output. Enum values are written by name, and the two date bounds are
 * written in ISO 8601 form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    internal sealed class ActivityRequest
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey { get; set; }

        /// <summary>
        /// ItemConverterType applies the string enum converter to each array element, so every
        /// activity type is written as its name rather than its number.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public ActivityType[] Activities { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientKey { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public ActivityFieldGroup[] FieldGroups { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? FromDateTime { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeSubAccounts { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionEventFilter? PositionEventFilter { get; set; }

        /// <summary>
        /// Serialized under the key SequenceId, so the JSON name differs from the C# name only in
        /// letter case.
        /// </summary>
        [JsonProperty(PropertyName = "SequenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SequenceID { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ToDateTime { get; set; }
    }
}
