/*
 * Declares JSON shapes for order size and value limits in a currency, and for a list of
 * information documents. Each document entry carries a date, a relation id, a document type and a
 * language code. Every member is optional and is skipped when null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    internal sealed class OrderSetting
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Currency { get; set; }

        /// <summary>
        /// Each limit is a nullable long. A key absent from the JSON leaves it null rather than 0,
        /// so null means no value was given.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxOrderSize { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxOrderValue { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? MinOrderValue { get; set; }
    }

    internal sealed class InformationDocumentData
    {
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? DocumentDateTime { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? DocumentRelationId { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DocumentType? DocumentType { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageCode { get; set; }
    }

    internal sealed class InformationDocumentsListResponse
    {
        /// <summary>
        /// Data stays null, not empty, when the response has no Data key.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InformationDocumentData[] Data { get; set; }
    }
}
