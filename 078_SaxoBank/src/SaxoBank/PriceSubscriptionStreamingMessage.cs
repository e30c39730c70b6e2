/*
 * Represents one streamed price update. A Data payload in the PriceResponse shape is tagged with a
 * ReferenceId, a timestamp and partition numbers. PartitionNumber and TotalPartitions are stored
 * as received, and nothing here combines partitions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    internal sealed class PriceSubscriptionStreamingMessage
    {
        /// <summary>
        /// The backing fields use camel-case names, but only the JsonProperty names decide which
        /// keys are read.
        /// </summary>
        private string referenceId;
        private DateTime? timestamp;
        private PriceResponse data;
        private long? partitionNumber;
        private long? totalPartitions;

        public PriceSubscriptionStreamingMessage()
        {
            this.ReferenceID = null;
            this.TimeStamp = null;
            this.Data = null;
            this.PartitionNumber = null;
            this.TotalPartitions = null;
        }

        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get { return referenceId; }
            set { referenceId = value; }
        }
        /// <summary>
        /// The JSON key Timestamp fills the TimeStamp property. The ISO converter sets the
        /// DateTime's Kind from the text's suffix.
        /// </summary>
        [JsonProperty(PropertyName = "Timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? TimeStamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }
        /// <summary>
        /// Data is null when the key is absent. When present, any group that the message omits is
        /// also null on the nested PriceResponse.
        /// </summary>
        [JsonProperty(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PriceResponse Data
        {
            get { return data; }
            set { data = value; }
        }
        [JsonProperty(PropertyName = "PartitionNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? PartitionNumber
        {
            get { return partitionNumber; }
            set { partitionNumber = value; }
        }
        [JsonProperty(PropertyName = "TotalPartitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalPartitions
        {
            get { return totalPartitions; }
            set { totalPartitions = value; }
        }
    }
}
