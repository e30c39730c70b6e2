/*
 * Holds the details of an order related to another order, as nullable values that map to JSON
 * properties through Newtonsoft.Json. A null property is left out when serialized and stays null
 * when the JSON lacks it, so null stands for "not given". MergeWith overlays a second instance
 * onto this one, which lets partial updates be built up into a fuller picture.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class RelatedOrderInfo
	{
		decimal? m_dcAmount;

		/// <summary>
		/// With NullValueHandling.Ignore a null value is not written out, and Required.Default
		/// accepts JSON where the property is missing, leaving the field null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "Amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Amount
		{
			get { return m_dcAmount; }
			set { m_dcAmount = value; }
		}


		OrderDuration m_odDuration;

		[JsonPropertyAttribute(PropertyName = "Duration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public OrderDuration Duration
		{
			get { return m_odDuration; }
			set { m_odDuration = value; }
		}

		OrderType? m_ortOpenOrderType;

		[JsonPropertyAttribute(PropertyName = "OpenOrderType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public OrderType? OpenOrderType
		{
			get { return m_ortOpenOrderType; }
			set { m_ortOpenOrderType = value; }
		}

		string m_strOrderID;

		[JsonPropertyAttribute(PropertyName = "OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string OrderID
		{
			get { return m_strOrderID; }
			set { m_strOrderID = value; }
		}

		decimal? m_dcOrderPrice;

		[JsonPropertyAttribute(PropertyName = "OrderPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? OrderPrice
		{
			get { return m_dcOrderPrice; }
			set { m_dcOrderPrice = value; }
		}

		decimal? m_dcStopLimitPrice;

		[JsonPropertyAttribute(PropertyName = "StopLimitPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? StopLimitPrice
		{
			get { return m_dcStopLimitPrice; }
			set { m_dcStopLimitPrice = value; }
		}

		decimal? m_dcTrailingStopDistanceToMarket;

		[JsonPropertyAttribute(PropertyName = "TrailingStopDistanceToMarket", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? TrailingStopDistanceToMarket
		{
			get { return m_dcTrailingStopDistanceToMarket; }
			set { m_dcTrailingStopDistanceToMarket = value; }
		}

		decimal? m_dcTrailingStopStep;

		[JsonPropertyAttribute(PropertyName = "TrailingStopStep", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? TrailingStopStep
		{
			get { return m_dcTrailingStopStep; }
			set { m_dcTrailingStopStep = value; }
		}

		/// <summary>
		/// Every property starts as null, meaning no value is known yet.
		/// </summary>
		public RelatedOrderInfo()
		{
			Amount = null;
			Duration = null;
			OpenOrderType = null;
			OrderID = null;
			OrderPrice = null;
			StopLimitPrice = null;
			TrailingStopDistanceToMarket = null;
			TrailingStopStep = null;
		}

		/// <summary>
		/// Each non-null property of rhs replaces this object's value and each null one keeps the
		/// current value, so merging can never clear a value back to null. For example, with Amount
		/// 10 here, an rhs Amount of null keeps 10 and an rhs Amount of 5 gives 5. A null rhs
		/// changes nothing.
		/// </summary>
		public void MergeWith(RelatedOrderInfo rhs)
		{
			if(rhs == null)
				return;

			if(rhs.Amount != null)
				Amount = rhs.Amount.Value;

			// Duration is merged into an object of this instance, created first if absent, instead
			// of storing rhs's Duration reference here.
			if(rhs.Duration != null)
			{
				if(Duration == null)
					Duration = new OrderDuration();
				Duration.MergeWith(rhs.Duration);
			}

			if(rhs.OpenOrderType != null)
				OpenOrderType = rhs.OpenOrderType.Value;

			if(rhs.OrderID != null)
				OrderID = rhs.OrderID;

			if(rhs.OrderPrice != null)
				OrderPrice = rhs.OrderPrice.Value;

			if(rhs.StopLimitPrice != null)
				StopLimitPrice = rhs.StopLimitPrice.Value;

			if(rhs.TrailingStopDistanceToMarket != null)
				TrailingStopDistanceToMarket = rhs.TrailingStopDistanceToMarket.Value;

			if(rhs.TrailingStopStep != null)
				TrailingStopStep = rhs.TrailingStopStep.Value;
		}
	}
}
