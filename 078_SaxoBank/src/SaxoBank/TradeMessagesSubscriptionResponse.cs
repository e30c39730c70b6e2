/*
 * Holds the reply to a trade message subscription: context id, format, reference id, refresh rate
 * and tag, plus an inactivity timeout, a state string and an initial Snapshot of messages as a
 * TradeMessageResponseList. Every property is nullable and skipped when null, so any field missing
 * from the JSON stays null after deserialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class TradeMessagesSubscriptionResponse
	{
		private string m_strContextId;

		[JsonPropertyAttribute(PropertyName = "ContextId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ContextID
		{
			get { return m_strContextId; }
			set { m_strContextId = value; }
		}

		private string m_strFormat;

		[JsonPropertyAttribute(PropertyName = "Format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Format
		{
			get { return m_strFormat; }
			set { m_strFormat = value; }
		}

		private long? m_nInactivityTimeout;

		/// <summary>
		/// A nullable long, stored exactly as the JSON number arrives; this class sets no unit for
		/// it.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "InactivityTimeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? InactivityTimeout
		{
			get { return m_nInactivityTimeout; }
			set { m_nInactivityTimeout = value; }
		}

		private string m_strReferenceID;

		[JsonPropertyAttribute(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ReferenceID
		{
			get { return m_strReferenceID; }
			set { m_strReferenceID = value; }
		}

		private long? m_nRefreshRate;

		[JsonPropertyAttribute(PropertyName = "RefreshRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? RefreshRate
		{
			get { return m_nRefreshRate; }
			set { m_nRefreshRate = value; }
		}

		private TradeMessageResponseList m_tmrlSnapshot;

		/// <summary>
		/// Reuses the list type, so the snapshot carries __count, Data and MaxRows plus whatever
		/// BaseResponse adds.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "Snapshot", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TradeMessageResponseList Snapshot
		{
			get { return m_tmrlSnapshot; }
			set { m_tmrlSnapshot = value; }
		}

		private string m_strState;

		/// <summary>
		/// Kept as free text rather than an enum, so any state string in the JSON is accepted
		/// without conversion.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "State", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string State
		{
			get { return m_strState; }
			set { m_strState = value; }
		}

		private string m_strTag;

		[JsonPropertyAttribute(PropertyName = "Tag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Tag
		{
			get { return m_strTag; }
			set { m_strTag = value; }
		}

		public TradeMessagesSubscriptionResponse()
		{
			// The chained assignments all resolve to null: Tag = null yields null for nullString,
			// which State then takes, so every property ends up null.
			string nullString = null;
			Format = ContextID = nullString;
			InactivityTimeout = null;
			ReferenceID = null;
			RefreshRate = null;
			Snapshot = null;
			nullString = Tag = null;
			State = nullString;
		}
	}
}
