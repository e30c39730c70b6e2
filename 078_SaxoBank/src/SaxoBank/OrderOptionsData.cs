/*
 * Holds the option fields of an order as nullable values for Json.NET, so unset fields are omitted
 * from the JSON, and MergeWith overlays a partial copy onto an existing instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class OrderOptionsData
	{
		DateTime? m_dtmExpiryDate;

		[JsonPropertyAttribute(PropertyName = "ExpiryDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? ExpiryDate
		{
			get {  return m_dtmExpiryDate; }
			set { m_dtmExpiryDate = value; }
		}

		PutCall? m_eccPutCall;

		/// <summary>
		/// Serialized as the enum member name rather than its number.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "PutCall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public PutCall? PutCall
		{
			get { return m_eccPutCall; }
			set { m_eccPutCall = value; }
		}

		decimal? m_dcStrike;

		[JsonPropertyAttribute(PropertyName = "Strike", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Strike
		{
			get { return m_dcStrike; }
			set { m_dcStrike = value; }
		}

		public OrderOptionsData()
		{
			ExpiryDate = null; this.PutCall = null; Strike = null;
		}

		/// <summary>
		/// Each non-null field of rhs replaces the local value and each null field keeps it, so
		/// Strike 100 merged with an rhs holding only Strike 105 gives 105 and keeps ExpiryDate and
		/// PutCall; a null rhs changes nothing.
		/// </summary>
		public void MergeWith(OrderOptionsData rhs)
		{
			if(rhs == null)
				return;

			if(rhs.ExpiryDate != null)
				ExpiryDate = rhs.ExpiryDate.Value;

			if(rhs.PutCall != null)
				this.PutCall = rhs.PutCall.Value;

			if(rhs.Strike != null)
				Strike = rhs.Strike.Value;
		}
	}
}
