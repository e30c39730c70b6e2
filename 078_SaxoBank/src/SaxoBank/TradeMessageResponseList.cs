/*
 * Holds a page of trade messages as read from JSON: a count under "__count", the items under
 * "Data" and a MaxRows value. All three are nullable, and the class extends BaseResponse.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class TradeMessageResponseList : BaseResponse
	{
		long? m_nCount;

		/// <summary>
		/// The leading underscores are part of the JSON name only; in C# the property is plain
		/// Count.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "__count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? Count
		{
			get { return m_nCount; }
			set { m_nCount = value; }
		}

		TradeMessageResponse[] m_tmrResults;

		[JsonPropertyAttribute(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TradeMessageResponse[] Results
		{
			get { return m_tmrResults; }
			set { m_tmrResults = value; }
		}

		long? m_nMaxRows;

		[JsonPropertyAttribute(PropertyName = "MaxRows", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? MaxRows
		{
			get { return m_nMaxRows; }
			set { m_nMaxRows = value; }
		}

		public TradeMessageResponseList()
		{
			Count = null;
			Results = null;
			MaxRows = null;
		}
	}
}
