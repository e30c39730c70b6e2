/*
 * Envelope for one streamed trade message: a reference id, a timestamp, the message itself and
 * partition counters, read by Json.NET with every field optional.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class TradeMessageStreamingData
	{
		private string m_strReferenceID;

		/// <summary>
		/// Uses the same ReferenceId JSON name as TradeMessagesSubscriptionRequest, whose contextID
		/// constructor generates that value.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ReferenceID
		{
			get { return m_strReferenceID; }
			set { m_strReferenceID = value; }
		}

		private DateTime? m_timestamp;

		/// <summary>
		/// Parsed from an ISO 8601 string by IsoDateTimeConverter; when the field is missing, the
		/// property stays null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "Timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? TimeStamp
		{
			get { return m_timestamp; }
			set { m_timestamp = value; }
		}

		private TradeMessageResponse tmrData;

		/// <summary>
		/// Holds a single message, unlike the Results array of TradeMessageResponseList.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TradeMessageResponse Data
		{
			get { return tmrData; }
			set { tmrData = value; }
		}

		private long? m_nPartitionNumber;

		[JsonPropertyAttribute(PropertyName = "PartitionNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? PartitionNumber
		{
			get { return m_nPartitionNumber; }
			set { m_nPartitionNumber = value; }
		}

		private long? m_nTotalPartitions;

		[JsonPropertyAttribute(PropertyName = "TotalPartitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? TotalPartitions
		{
			get { return m_nTotalPartitions; }
			set { m_nTotalPartitions = value; }
		}

		public TradeMessageStreamingData()
		{
			ReferenceID = null;
			TimeStamp = null;
			Data = null;
			// The chained assignment sets TotalPartitions to null and then sets PartitionNumber to
			// that same null.
			PartitionNumber = TotalPartitions = null;
		}
	}
}
