/*
 * Models one streamed multi-leg price message as a Newtonsoft.Json data object: a reference id, a
 * timestamp, the price payload as a MultiLegPriceResponse, and two partition counters. Every
 * property is nullable and is left out of serialized output while null. The constructor sets them
 * all to null, so a fresh instance serializes to an empty object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace SaxoBank
{
    internal sealed class PriceSubscriptionMultiLegStreamingMessage
    {
        private string referenceId;
        private System.DateTime?  timestamp;
        private MultiLegPriceResponse data;
        private long?  partitionNumber;
        private long?  totalPartitions;
        [JsonProperty(PropertyName = "ReferenceId", NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get
            {
                return this.referenceId;
            }
            set
            {
                this.referenceId = value;
            }
        }

        /// <summary>
        /// IsoDateTimeConverter reads and writes this value as an ISO 8601 date-time string; when
        /// the key is absent from the JSON the property stays null.
        /// </summary>
        [JsonProperty(PropertyName = "Timestamp", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public System.DateTime?  Timestamp
        {
            get
            {
                return this.timestamp;
            }
            set
            {
                this.timestamp = value;
            }
        }

        /// <summary>
        /// Holds the nested payload object, whose own keys are mapped by MultiLegPriceResponse; a
        /// missing "Data" key leaves this null.
        /// </summary>
        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore)]
        public MultiLegPriceResponse Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        /// <summary>
        /// Both partition values are kept as sent, with no check that PartitionNumber lies within
        /// TotalPartitions.
        /// </summary>
        [JsonProperty(PropertyName = "PartitionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public long?  PartitionNumber
        {
            get
            {
                return this.partitionNumber;
            }
            set
            {
                this.partitionNumber = value;
            }
        }

        [JsonProperty(PropertyName = "TotalPartitions", NullValueHandling = NullValueHandling.Ignore)]
        public long?  TotalPartitions
        {
            get
            {
                return this.totalPartitions;
            }
            set
            {
                this.totalPartitions = value;
            }
        }

        public PriceSubscriptionMultiLegStreamingMessage()
        {
            ReferenceID = null;
            Timestamp = null;
            Data = null;
            PartitionNumber = null;
            TotalPartitions = null;
        }
    }
}
