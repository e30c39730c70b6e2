/*
 * Builds the body of a trade message subscription: a context id, an optional format, refresh rate
 * and tag, and a reference id. The contextID constructor fills the reference id with a new GUID,
 * and RefreshReferenceID replaces it with another one.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class TradeMessagesSubscriptionRequest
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

		private string m_strTag;

		[JsonPropertyAttribute(PropertyName = "Tag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Tag
		{
			get { return m_strTag; }
			set { m_strTag = value; }
		}

		/// <summary>
		/// This parameterless form also leaves ReferenceID null, so that field is absent from the
		/// JSON until it is set or refreshed.
		/// </summary>
		public TradeMessagesSubscriptionRequest()
		{
			ContextID = null;
			Format = null;
			ReferenceID = null;
			RefreshRate = null;
			Tag = null;
		}

		public TradeMessagesSubscriptionRequest(string contextID)
		{
			ContextID = contextID;
			Format = null;
			// Format "N" gives 32 hexadecimal digits with no hyphens or braces.
			ReferenceID = Guid.NewGuid().ToString("N");
			RefreshRate = null;
			Tag = null;
		}

		/// <summary>
		/// Overwrites the current ReferenceID with a newly generated one in the same "N" format;
		/// this class keeps no copy of the previous value.
		/// </summary>
		public void RefreshReferenceID()
		{
			ReferenceID = Guid.NewGuid().ToString("N");
		}
	}
}
