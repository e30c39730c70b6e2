/*
 * Holds the JSON envelope of one streamed position message. It carries a reference ID, a
 * timestamp, one PositionStreamingEntry payload, and partition numbering, with each field left
 * null when its key is absent.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal sealed class PositionStreamingData
    {
        private string referenceID;
        private DateTime? timestamp;
        /// <summary>
        /// The payload is a single entry object rather than a list. It stays null when the message
        /// has no "Data" key.
        /// </summary>
        private PositionStreamingEntry data;
        private long? partitionNumber;
        private long? totalPartitions;

        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get { return this.referenceID; }
            set { this.referenceID = value; }
        }

        /// <summary>
        /// The timestamp is read through IsoDateTimeConverter and stays null if the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "Timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? Timestamp
        {
            get { return this.timestamp; }
            set { this.timestamp = value; }
        }

        [JsonProperty(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionStreamingEntry Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        /// <summary>
        /// PartitionNumber and TotalPartitions are stored as read; nothing in this class checks
        /// that one is within the other.
        /// </summary>
        [JsonProperty(PropertyName = "PartitionNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? PartitionNumber
        {
            get { return this.partitionNumber; }
            set { this.partitionNumber = value; }
        }

        [JsonProperty(PropertyName = "TotalPartitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalPartitions
        {
            get { return this.totalPartitions; }
            set { this.totalPartitions = value; }
        }

        /// <summary>
        /// The constructor starts all five fields as null, so only keys present in the JSON get
        /// filled.
        /// </summary>
        public PositionStreamingData()
        {
            this.referenceID = null;
            this.timestamp = null;
            this.data = null;
            this.partitionNumber = null;
            this.totalPartitions = null;
        }
    }
}
