/*
 * Plain Json.NET data models for orders. OrderModel describes an existing order, with an
 * instrument summary and a status history, and can print itself as readable text. NewOrderModel
 * and its nested cash, srd, option and future parts form the body of a new order, and each part
 * has a copy constructor that also copies nested parts. OrderResponse and PreviewOrderResponse
 * wrap a payload together with a metadata object. Every field uses Required.Default and
 * NullValueHandling.Ignore, so a missing JSON property leaves the field null rather than throwing,
 * and null fields are left out when serializing.
 */
#region Using directives

using System;
using System.Text;
using Newtonsoft.Json;

#endregion

namespace TelvaLio
{
	#region OrderModel

	/// <summary>
	/// Every field is a reference type or a nullable value type, so a property absent from the JSON
	/// stays null and can be told apart from a real zero quantity or price.
	/// </summary>
	internal sealed class OrderModel
	{
		[JsonProperty(PropertyName = "number", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Int64? number;

		[JsonProperty(PropertyName = "instrument", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public InstrumentBriefModel instrument;

		[JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string type;

		[JsonProperty(PropertyName = "statusHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public StatusHistory[] statusHistory;

		[JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string currency;

		[JsonProperty(PropertyName = "duration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string duration;

		[JsonProperty(PropertyName = "line", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Int64? line;

		[JsonProperty(PropertyName = "side", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string side;

		[JsonProperty(PropertyName = "executedQuantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? executedQuantity;

		[JsonProperty(PropertyName = "limitPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? limitPrice;

		[JsonProperty(PropertyName = "averagePrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? averagePrice;

		[JsonProperty(PropertyName = "quantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? quantity;

		[JsonProperty(PropertyName = "expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string expirationDate;

		[JsonProperty(PropertyName = "lastStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string lastStatus;

		[JsonProperty(PropertyName = "lastStatusDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string lastStatusDateTime;

		[JsonProperty(PropertyName = "stopPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? stopPrice;

		[JsonProperty(PropertyName = "rejectionReason", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string rejectionReason;

		[JsonProperty(PropertyName = "fixingPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? fixingPrice;

		[JsonProperty(PropertyName = "rejectionReasonDetail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string rejectionReasonDetail;

		[JsonProperty(PropertyName = "condition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string condition;

		[JsonProperty(PropertyName = "referenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string referenceId;

		/// <summary>
		/// Builds one line per field in the form "name:" plus tabs or spaces plus the value, ending
		/// each with AppendLine. A null string field appends nothing, so its line ends right after
		/// the label. A null nullable double prints the word "null".
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			{
				// "####0.0000" gives at least one integer digit and exactly four decimals, so 12.3
				// prints "12.3000" and 0.5 prints "0.5000". InvariantCulture keeps '.' as the
				// decimal separator whatever the machine locale is.
				sb.Append("averagePrice:\t")
					.Append(averagePrice == null
						? "null"
						: averagePrice.Value.ToString("####0.0000", System.Globalization.CultureInfo.InvariantCulture))
					.AppendLine();
				sb.Append("condition:\t")
					.Append(condition)
					.AppendLine();
				sb.Append("currency:\t")
					.Append(currency)
					.AppendLine();
				sb.Append("duration:\t")
					.Append(duration)
					.AppendLine();
				// Quantities use three decimals, so 1234.56789 rounds to "1234.568".
				sb.Append("executedQuantity:\t")
					.Append(executedQuantity == null
						? "null"
						: executedQuantity.Value.ToString("####0.000", System.Globalization.CultureInfo.InvariantCulture))
					.AppendLine();
				sb.Append("expirationDate:\t")
					.Append(expirationDate)
					.AppendLine();
				sb.Append("fixingPrice:\t")
					.Append(fixingPrice == null
						? "null"
						: fixingPrice.Value.ToString("####0.0000", System.Globalization.CultureInfo.InvariantCulture))
					.AppendLine();
				// Only reports whether the history is empty: "none" for null or zero entries,
				// otherwise an empty value. The entries themselves are never printed.
				sb.Append("statusHistory:\t")
					.Append(statusHistory == null || statusHistory.Length == 0 ? "none" : string.Empty)
					.AppendLine();
				// When instrument is null, both instrument lines are left out entirely instead of
				// being printed with empty values.
				if (instrument != null)
				{
					sb.Append("instrument.id:\t")
						.Append(instrument.id)
						.AppendLine();
					sb.Append("instrument.name:\t")
						.Append(instrument.name)
						.AppendLine();
				}

				sb.Append("lastStatus:\t")
					.Append(lastStatus)
					.AppendLine();
				sb.Append("lastStatusDateTime:\t")
					.Append(lastStatusDateTime)
					.AppendLine();
				// Unlike the other prices, limitPrice uses the round-trip "R" format, which has no
				// fixed number of decimals. So 101.25 prints "101.25" and 101.0 prints "101".
				sb.Append("limitPrice:\t")
					.Append(limitPrice == null
						? "null"
						: limitPrice.Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture))
					.AppendLine();
				// line and number are Int64? values passed to Append as objects. A null one boxes
				// to null and appends nothing, so it shows as blank rather than as "null".
				sb.Append("line:   ")
					.Append(line)
					.AppendLine();
				sb.Append("number:\t\t\t")
					.Append(number)
					.AppendLine();
				sb.Append("quantity:\t\t")
					.Append(quantity == null
						? "null"
						: quantity.Value.ToString("####0.000", System.Globalization.CultureInfo.InvariantCulture))
					.AppendLine();
				sb.Append("referenceId:   ")
					.Append(referenceId)
					.AppendLine();
				sb.Append("rejectionReason:\t")
					.Append(rejectionReason)
					.AppendLine();
				sb.Append("rejectionReasonDetail:   ")
					.Append(rejectionReasonDetail)
					.AppendLine();
				sb.Append("side:   ")
					.Append(side)
					.AppendLine();
				// stopPrice keeps only two decimals, so 9.999 prints "10.00" and precision beyond
				// cents is not shown.
				sb.Append("stopPrice:\t")
					.Append(stopPrice == null
						? "null"
						: stopPrice.Value.ToString("####0.00", System.Globalization.CultureInfo.InvariantCulture))
					.AppendLine();
				sb.Append("type:\t\t\t")
					.Append(type)
					.AppendLine();
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Short reference to an instrument, holding only the id and name strings nested in an order.
	/// </summary>
	internal sealed class InstrumentBriefModel
	{
		[JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string id;

		[JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string name;
	}

	/// <summary>
	/// One entry of an order's status history. dateTime is kept as the raw JSON string and not
	/// parsed.
	/// </summary>
	internal sealed class StatusHistory
	{
		[JsonProperty(PropertyName = "dateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string dateTime;

		[JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string status;

		[JsonProperty(PropertyName = "executedQuantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? executedQuantity;

		[JsonProperty(PropertyName = "executionPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? executionPrice;
	}

	#endregion

	#region NewOrderModel

	/// <summary>
	/// Request body for a new order. Nested parts that are left null are omitted from the
	/// serialized JSON because of NullValueHandling.Ignore.
	/// </summary>
	internal sealed class NewOrderModel
	{
		[JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string type;

		[JsonProperty(PropertyName = "quantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? quantity;

		[JsonProperty(PropertyName = "duration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string duration;

		[JsonProperty(PropertyName = "expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string expirationDate;

		[JsonProperty(PropertyName = "limitPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? limitPrice;

		[JsonProperty(PropertyName = "stopPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Double? stopPrice;

		[JsonProperty(PropertyName = "cash", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public NewOrderModelCash cash;

		[JsonProperty(PropertyName = "srd", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public NewOrderModelSrd srd;

		[JsonProperty(PropertyName = "option", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public NewOrderModelOption option;

		[JsonProperty(PropertyName = "future", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public NewOrderModelFuture future;

		[JsonProperty(PropertyName = "validationCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string validationCode;

		[JsonProperty(PropertyName = "referenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string referenceId;

		public NewOrderModel()
		{
		}

		/// <summary>
		/// Copy constructor. A null rhs returns an object whose fields are all null, just like the
		/// parameterless constructor. Strings and nullable numbers are assigned directly because
		/// they are immutable values. Nested objects are rebuilt through their own copy
		/// constructors, so later edits to the copy's parts do not affect rhs.
		/// </summary>
		public NewOrderModel(NewOrderModel rhs)
		{
			if (rhs == null)
				return;
			type = rhs.type;
			quantity = rhs.quantity;
			duration = rhs.duration;
			expirationDate = rhs.expirationDate;
			limitPrice = rhs.limitPrice;
			stopPrice = rhs.stopPrice;

			// The null checks keep an absent part absent in the copy. Calling the part's copy
			// constructor with null would instead produce an empty object, which would serialize
			// as {} rather than being omitted.
			if (rhs.cash != null) cash = new NewOrderModelCash(rhs.cash);
			if (rhs.srd != null) srd = new NewOrderModelSrd(rhs.srd);
			if (rhs.option != null) option = new NewOrderModelOption(rhs.option);
			if (rhs.future != null) future = new NewOrderModelFuture(rhs.future);
			validationCode = rhs.validationCode;
			referenceId = rhs.referenceId;
		}
	}

	/// <summary>
	/// Cash part of a new order: a side and an instrument id, both strings.
	/// </summary>
	internal sealed class NewOrderModelCash
	{
		[JsonProperty(PropertyName = "side", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string side;

		[JsonProperty(PropertyName = "instrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string instrumentId;

		public NewOrderModelCash()
		{
		}

		/// <summary>
		/// A null rhs leaves both fields null. Otherwise both strings are copied by reference,
		/// which is enough because strings are immutable.
		/// </summary>
		public NewOrderModelCash(NewOrderModelCash rhs)
		{
			if (rhs == null)
				return;
			side = rhs.side;
			instrumentId = rhs.instrumentId;
		}
	}

	/// <summary>
	/// Same shape as the cash part, serialized under the "srd" key of NewOrderModel.
	/// </summary>
	internal sealed class NewOrderModelSrd
	{
		[JsonProperty(PropertyName = "side", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string side;

		[JsonProperty(PropertyName = "instrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string instrumentId;

		public NewOrderModelSrd()
		{
		}

		public NewOrderModelSrd(NewOrderModelSrd rhs)
		{
			if (rhs == null)
				return;
			side = rhs.side;
			instrumentId = rhs.instrumentId;
		}
	}

	/// <summary>
	/// Option part of a new order: a condition string and up to two legs, each serialized only when
	/// it is non-null.
	/// </summary>
	internal sealed class NewOrderModelOption
	{
		[JsonProperty(PropertyName = "condition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string condition;

		[JsonProperty(PropertyName = "leg1", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public NewOrderModelOptionLeg leg1;

		[JsonProperty(PropertyName = "leg2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public NewOrderModelOptionLeg leg2;

		public NewOrderModelOption()
		{
		}

		/// <summary>
		/// The condition string is assigned directly, while each leg is rebuilt through its copy
		/// constructor so the copy owns its own leg objects.
		/// </summary>
		public NewOrderModelOption(NewOrderModelOption rhs)
		{
			if (rhs == null)
				return;
			condition = rhs.condition;
			// Same null guard as in NewOrderModel: a missing leg stays null instead of becoming an
			// empty leg that would serialize as {}.
			if (rhs.leg1 != null) leg1 = new NewOrderModelOptionLeg(rhs.leg1);
			if (rhs.leg2 != null) leg2 = new NewOrderModelOptionLeg(rhs.leg2);
		}
	}

	/// <summary>
	/// Future part of a new order, with the same side and instrumentId pair as the cash and srd
	/// parts.
	/// </summary>
	internal sealed class NewOrderModelFuture
	{
		[JsonProperty(PropertyName = "side", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string side;

		[JsonProperty(PropertyName = "instrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string instrumentId;

		public NewOrderModelFuture()
		{
		}

		public NewOrderModelFuture(NewOrderModelFuture rhs)
		{
			if (rhs == null)
				return;
			side = rhs.side;
			instrumentId = rhs.instrumentId;
		}
	}

	/// <summary>
	/// One option leg: a side and an instrument id, both strings.
	/// </summary>
	internal sealed class NewOrderModelOptionLeg
	{
		[JsonProperty(PropertyName = "side", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string side;

		[JsonProperty(PropertyName = "instrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string instrumentId;

		public NewOrderModelOptionLeg()
		{
		}

		/// <summary>
		/// A null rhs yields an empty leg. Otherwise both string fields are copied.
		/// </summary>
		public NewOrderModelOptionLeg(NewOrderModelOptionLeg rhs)
		{
			if (rhs == null)
				return;
			side = rhs.side;
			instrumentId = rhs.instrumentId;
		}
	}

	#endregion

	#region Orders query and preview

	/// <summary>
	/// Response wrapper that pairs an orders collection with metadata. Either part stays null if
	/// the JSON leaves it out.
	/// </summary>
	internal sealed class OrderResponse
	{
		[JsonProperty(PropertyName = "ordersCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public OrdersCollectionModel ordersCollection;

		[JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public MetadataModel metadata;
	}

	/// <summary>
	/// Response wrapper for an order preview together with its metadata. Absent properties stay
	/// null rather than causing a deserialization error.
	/// </summary>
	internal sealed class PreviewOrderResponse
	{
		[JsonProperty(PropertyName = "previewOrder", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public PreviewOrderModel previewOrder;

		[JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public MetadataModel metadata;
	}

	#endregion
}
