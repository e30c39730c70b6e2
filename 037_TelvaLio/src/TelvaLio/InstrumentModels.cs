/*
 * Describes the JSON shape of an instruments response for Newtonsoft.Json. A top-level model wraps
 * the instrument array in a collection object and carries paging data, a count and metadata. Every
 * property is optional, so absent keys leave fields null and null fields are left out when
 * writing.
 */
using Newtonsoft.Json;

namespace TelvaLio
{
    /// <summary>
    /// Callers must null-check instrumentsCollection before reaching its array, since a response
    /// without that key leaves it null.
    /// </summary>
    internal sealed class InstrumentsResponseModel
    {
        [JsonProperty(
            PropertyName = "instrumentsCollection",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public InstrumentsCollectionModel instrumentsCollection;

        [JsonProperty(
            PropertyName = "paging",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public PagingModel paging;

        /// <summary>
        /// As a nullable long, an absent count stays null, which stays distinct from an explicit 0.
        /// </summary>
        [JsonProperty(
            PropertyName = "count",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public long? count;

        [JsonProperty(
            PropertyName = "metadata",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public MetadataModel metadata;
    }

    internal sealed class InstrumentsCollectionModel
    {
        /// <summary>
        /// A missing key leaves this null, while an empty JSON array yields a zero-length array, so
        /// the two cases differ.
        /// </summary>
        [JsonProperty(
            PropertyName = "instruments",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public InstrumentModel[] instruments;
    }

    /// <summary>
    /// Numeric paging values are nullable longs and the remaining values plain strings, each left
    /// null when its key is missing.
    /// </summary>
    internal sealed class PagingModel
    {
        [JsonProperty(PropertyName = "limit",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public long? limit;

        [JsonProperty(PropertyName = "max",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public long? max;

        [JsonProperty(
            PropertyName = "offset",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public long? offset;

        [JsonProperty(
            PropertyName = "next",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public string next;

        [JsonProperty(
            PropertyName = "previous",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public string previous;

        [JsonProperty(
            PropertyName = "refresh",
            Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore
        )]
        public string refresh;
    }
}
