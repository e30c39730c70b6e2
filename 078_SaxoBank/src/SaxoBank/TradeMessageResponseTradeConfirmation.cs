/*
 * A trade message subtype that carries a confirmation's account, order, position and source order
 * identifiers as strings for Json.NET, each omitted from the JSON when null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	/// <summary>
	/// Adds these identifiers to the members inherited from TradeMessageResponse, so an instance
	/// can stand wherever that base type is expected, such as the Data of TradeMessageStreamingData
	/// or the Results array of TradeMessageResponseList.
	/// </summary>
	internal sealed class TradeMessageResponseTradeConfirmation : TradeMessageResponse
	{
		string m_strAccountID;

		[JsonPropertyAttribute(PropertyName = "AccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string AccountID
		{
			get { return m_strAccountID; }
			set { m_strAccountID = value; }
		}

		string m_strOrderID;

		[JsonPropertyAttribute(PropertyName = "OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string OrderID
		{
			get { return m_strOrderID; }
			set { m_strOrderID = value; }
		}

		string m_strPositionID; 

		[JsonPropertyAttribute(PropertyName = "PositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string PositionID
		{
			get { return m_strPositionID; }
			set { m_strPositionID = value; }
		}

		string m_strSourceOrderID;

		[JsonPropertyAttribute(PropertyName = "SourceOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string SourceOrderID	
		{
			get { return m_strSourceOrderID; }
			set { m_strSourceOrderID = value; }
		}

		public TradeMessageResponseTradeConfirmation()
		{
			SourceOrderID = null;
			PositionID = OrderID = AccountID = null;
		}
	}
}
