/*
 * Sends one trading request over an open WebSocket and blocks the calling thread until its reply
 * arrives, for cancelling an order, placing a buy or sell order, or querying margins. Each method
 * checks the socket and its inputs, builds a request object, serializes it with ToSafeString,
 * registers a fresh per-call handler in pendingCallbacks under the request's MessageID, enqueues
 * the text on connection.OutgoingMessages and then waits on that handler's CompletedCount. Once
 * the wait ends, the handler's result and error are copied out. Any exception is logged and turns
 * into a null result with a null error.
 */
using System;
using System.Globalization;
using zalneBex;
using Fendetix;
using Fendetix.Properties;

namespace FendetixClient
{
	internal sealed partial class SubscriptionManager : IDisposable
	{
		/// <summary>
		/// Cancels one order by id and blocks until its reply arrives. Returns null when the socket
		/// is missing or not open, when the id is empty, when the request serializes to empty text,
		/// or on any exception; fendetixError is left null in those cases.
		/// </summary>
		public FendetixOpenOrder CancelOrder(string orderId, out FendetixError fendetixError)
		{
			object fendetixOpenOrder = null;
			fendetixError = null;
			try
			{
				// A new handler is made for every call, so concurrent calls never share result,
				// error or counter fields.
				CancelOrderHandler derEvWaitHandle = new CancelOrderHandler();
				derEvWaitHandle.Error5 = null;
				// Returning here leaves fendetixError null, so a caller cannot tell a closed
				// socket or an empty id apart from a reply that held no order.
				if (connection.Socket == null || InstrumentBuilder.GetSocketState(connection.Socket, 'ŗ', 286) != WebSocketSharp.WebSocketState.Open || InstrumentBuilder.IsEmptyText(orderId, 430, 449))
				{
					return null;
				}
				derEvWaitHandle.CancelledOrder = null;
				derEvWaitHandle.CompletedCount = 0L;
				TradingCancelOrderRequest tradingCancelOrderRequest = new TradingCancelOrderRequest();
				tradingCancelOrderRequest.Parameters.OrderID = orderId;
				// Serialization can come back empty; the check below stops an empty message from
				// being registered or queued.
				object obj = ToSafeString(tradingCancelOrderRequest);
				if (InstrumentBuilder.IsEmptyText(obj as string, 932, 971))
				{
					return null;
				}
				// Handle is what the reply path invokes. It is stored once in Callback so the same
				// delegate is registered below and handed to the update factory.
				derEvWaitHandle.Callback = derEvWaitHandle.Handle;
				// Registration under MessageID happens before the enqueue, so the entry already
				// exists when the text can be sent. If the id is already present, the handler's
				// GetCallback supplies the stored value instead of a plain add.
				pendingCallbacks.AddOrUpdate(tradingCancelOrderRequest.MessageID, derEvWaitHandle.Callback, new Func<string, Action<string>, Action<string>>(derEvWaitHandle.GetCallback));
				connection.OutgoingMessages.Enqueue((string)obj);
				// The counter is passed by ref so the wait observes changes the handler makes to
				// the field itself. It was set to 0 above, before the request was queued.
				WaitForResponse(ref derEvWaitHandle.CompletedCount);
				// The log line picks one of two fixed texts depending on whether the reply
				// produced a cancelled order.
				InstrumentBuilder.LogDebug(AssemblyResolveHandler.GetLogger('Ȼ', 609), Resources.DecodeString(5, null, 356906548), orderId, (derEvWaitHandle.CancelledOrder != null) ? Resources.DecodeText(0, 3, 1312692065) : Resources.DecodeText(16, 4, 1312692062), 600, 598);
				// The error and result are read only after the wait, when the handler has had its
				// chance to fill them.
				fendetixError = derEvWaitHandle.Error5;
				fendetixOpenOrder = derEvWaitHandle.CancelledOrder;
			}
			catch (Exception exception)
			{
				Logger.DFFendetix.Error(exception);
				fendetixOpenOrder = null;
			}
			// The as cast yields null for a missing or differently typed result rather than
			// throwing.
			return fendetixOpenOrder as FendetixOpenOrder;
		}

		/// <summary>
		/// Places a buy when amount is positive, otherwise a sell. useContracts chooses whether
		/// contracts or amount is sent as the quantity. price and stopPrice are attached only for
		/// the order types that use them. Returns null with a null error on a closed socket, empty
		/// instrument, amount rejected by IsValidPrice, unrecognised order type, empty
		/// serialization or exception.
		/// </summary>
		public TradingBuySellResult PlaceOrder(Guid accountId, string instrument, bool useContracts, double amount, double contracts, double? price, double? stopPrice, string orderType, out FendetixError fendetixError)
		{
			object value = null;
			fendetixError = null;
			try
			{
				BuySellHandler derEvI = new BuySellHandler();
				derEvI.Error3 = null;
				if (connection.Socket == null || InstrumentBuilder.GetSocketState(connection.Socket, 'à', 169) != WebSocketSharp.WebSocketState.Open || LogHelper.IsNullOrEmptyText(instrument, 1017, 'Ϫ') || !TradingSymbolSelection2.IsValidPrice(amount, 729, 717))
				{
					return null;
				}
				// orderType must equal at least one of four accepted strings; if it differs from
				// all of them the call ends before anything is built.
				if (OrderAmountCalculator.AreDifferent(orderType, ControlHelperB.DecodeTypeString(typeof(global::Fendetix.Fendetix.StringTable), 243690947, 16, 1), 895, '̻')
					&& OrderAmountCalculator.AreDifferent(orderType, AssemblyAccess.DecodeTypeString(typeof(GetLastTradesByInstrumentNameRequest), 5, 15, 832775803), 181, 'ñ')
					&& OrderAmountCalculator.AreDifferent(orderType, Resources.DecodeString(3, null, 356906008), 140, 'È')
					&& OrderAmountCalculator.AreDifferent(orderType, AssemblyAccess.DecodeString(15394254, 8, 4, 6), 455, 'ƃ'))
				{
					return null;
				}
				derEvI.Result = null;
				derEvI.CompletedCount = 0L;
				object autoBXSX = string.Empty;
				object text = string.Empty;
				// The sign of amount alone picks the side. For example, amount 3 builds a buy
				// request, while amount -3, or 0 if IsValidPrice accepts it, builds a sell
				// request.
				if (amount > 0.0)
				{
					TradingBuyRequest tradingBuyRequest = new TradingBuyRequest();
					// Buy and sell requests carry a label built from accountId.
					tradingBuyRequest.Parameters.Label = TradingSymbolSelection2.FormatGuid(ref accountId, Resources.DecodeString(2, null, 356906488), 141, 191);
					tradingBuyRequest.Parameters.InstrumentName = instrument;
					if (useContracts)
					{
						tradingBuyRequest.Parameters.Amount = GenericComparer.NormalizeAmount(contracts, 869, '͘');
					}
					else
					{
						tradingBuyRequest.Parameters.Amount = GenericComparer.NormalizeAmount(amount, 838, 'ͻ');
					}
					tradingBuyRequest.Parameters.OrderType = orderType;
					// Only two order-type strings carry a limit price; for the rest price is
					// ignored even when it has a value.
					if (GenericComparer.AreEqual(orderType, ControlHelperB.DecodeTypeString(typeof(ResourceStrings.StringTable), 243690950, 15, 4), 237, 224) || GenericComparer.AreEqual(orderType, AssemblyAccess.DecodeTypeString(typeof(SessionSetHeartbeatRequest), 7, 8, 832775801), 926, 915))
					{
						tradingBuyRequest.Parameters.Price = price;
					}
					// Two order-type strings carry a stop price together with a fixed trigger
					// value. The price and stop checks are independent, so one type could set
					// both.
					if (GenericComparer.AreEqual(orderType, AssemblyAccess.DecodeString(15394252, 5, 0, 4), 16, 29) || GenericComparer.AreEqual(orderType, AssemblyAccess.DecodeTypeString(typeof(DataGetInstrumentsParams), 1, 4, 832775807), 706, 719))
					{
						tradingBuyRequest.Parameters.StopPrice = stopPrice;
						tradingBuyRequest.Parameters.Trigger = ControlHelperB.DecodeTypeString(typeof(TickerSubscriptionRequest), 243689676, 11, 0);
					}
					autoBXSX = ToSafeString(tradingBuyRequest);
					text = tradingBuyRequest.MessageID;
				}
				else
				{
					TradingSellRequest tradingSellRequest = new TradingSellRequest();
					// The sell branch mirrors the buy branch, using the same label format built
					// from accountId.
					tradingSellRequest.Parameters.Label = TradingSymbolSelection2.FormatGuid(ref accountId, Resources.DecodeString(2, null, 356906488), 141, 191);
					tradingSellRequest.Parameters.InstrumentName = instrument;
					if (useContracts)
					{
						tradingSellRequest.Parameters.Amount = GenericComparer.NormalizeAmount(contracts, 510, 'ǃ');
					}
					else
					{
						tradingSellRequest.Parameters.Amount = GenericComparer.NormalizeAmount(amount, 100, 'Y');
					}
					tradingSellRequest.Parameters.OrderType = orderType;
					if (GenericComparer.AreEqual(orderType, ControlHelperB.DecodeTypeString(typeof(LastTradesHandler), 243690945, 19, 3), 496, 509) || GenericComparer.AreEqual(orderType, AssemblyAccess.DecodeTypeString(typeof(FendetixCurrency), 4, 15, 832775802), 1008, 1021))
					{
						tradingSellRequest.Parameters.Price = price;
					}
					if (GenericComparer.AreEqual(orderType, AssemblyAccess.DecodeString(15394240, 12, 14, 8), 706, 719) || GenericComparer.AreEqual(orderType, AssemblyAccess.DecodeTypeString(typeof(SessionTestConnectionRequest), 3, 13, 832775805), 56, 53))
					{
						tradingSellRequest.Parameters.StopPrice = stopPrice;
						tradingSellRequest.Parameters.Trigger = ControlHelperB.DecodeTypeString(typeof(BookUnsubscribeEntry), 243689679, 4, 3);
					}
					autoBXSX = ToSafeString(tradingSellRequest);
					text = tradingSellRequest.MessageID;
				}
				// Both branches leave their serialized text and message id in these locals, so
				// registration and sending below are shared.
				if (InstrumentBuilder.IsEmptyText(autoBXSX as string, 1020, 915))
				{
					return null;
				}
				derEvI.Callback = derEvI.Handle;
				pendingCallbacks.AddOrUpdate(text as string, derEvI.Callback, new Func<string, Action<string>, Action<string>>(derEvI.GetCallback));
				connection.OutgoingMessages.Enqueue((string)autoBXSX);
				WaitForResponse(ref derEvI.CompletedCount);
				Logger logger = AssemblyResolveHandler.GetLogger('ł', 280);
				// Price and stop price are formatted with the invariant culture, while amount and
				// contracts use the culture returned by InstrumentMapper.GetCulture. A missing
				// nullable value is logged as a fixed text.
				logger.DebugFormat(AssemblyAccess.DecodeString(15393801, 11, 3, 3),
					instrument,
					useContracts,
					amount.ToString(OrderAmountCalculator.DecodeString(0L, instrument, 8, 351902238), InstrumentMapper.GetCulture(774, 840)),
					contracts.ToString(OrderAmountCalculator.DecodeString(1L, instrument, 1, 351902231), InstrumentMapper.GetCulture(232, 166)),
					price.HasValue ? price.Value.ToString(OrderAmountCalculator.DecodeString(13L, null, 3, 351902229), CultureInfo.InvariantCulture) : AssemblyAccess.DecodeTypeString(typeof(CtlOptionDOM.DisplayState), 0, 2, 832775755),
					stopPrice.HasValue ? stopPrice.Value.ToString(OrderAmountCalculator.DecodeString(9L, instrument, 2, 351902228), CultureInfo.InvariantCulture) : AssemblyAccess.DecodeTypeString(typeof(ConstantsHolderA), 8, 12, 832775747),
					orderType,
					(derEvI.Result != null) ? Resources.DecodeText(12, 6, 1312692068) : Resources.DecodeText(0, 1, 1312692059));
				fendetixError = derEvI.Error3;
				value = derEvI.Result;
			}
			catch (Exception exception)
			{
				Logger.DFFendetix.Error(exception);
				value = null;
			}
			// A null value casts to null, which is the result for every failed path.
			return (TradingBuySellResult)value;
		}

		/// <summary>
		/// Asks for margins for an instrument, amount and price. Unlike PlaceOrder, the amount is
		/// sent as given without NormalizeAmount, and both amount and price must pass IsValidPrice.
		/// </summary>
		public TradingGetMarginsResult GetMargins(string instrument, double amount, double price, out FendetixError fendetixError)
		{
			object value = null;
			fendetixError = null;
			try
			{
				GetMarginsState derEvTGMR = new GetMarginsState();
				derEvTGMR.Error4 = null;
				if (connection.Socket == null || InstrumentBuilder.GetSocketState(connection.Socket, 'Ɣ', 477) != WebSocketSharp.WebSocketState.Open || LogHelper.IsNullOrEmptyText(instrument, 898, 'Α') || !TradingSymbolSelection2.IsValidPrice(amount, 434, 422) || !TradingSymbolSelection2.IsValidPrice(price, 1019, 1007))
				{
					return null;
				}
				derEvTGMR.Result = null;
				derEvTGMR.CompletedCount = 0L;
				TradingGetMarginsRequest tradingGetMarginsRequest = new TradingGetMarginsRequest();
				tradingGetMarginsRequest.Parameters.InstrumentName = instrument;
				tradingGetMarginsRequest.Parameters.Amount = amount;
				tradingGetMarginsRequest.Parameters.Price = price;
				object obj = ToSafeString(tradingGetMarginsRequest);
				if (InstrumentBuilder.IsEmptyText(obj as string, 521, 614))
				{
					return null;
				}
				derEvTGMR.Callback = derEvTGMR.Handle;
				pendingCallbacks.AddOrUpdate(tradingGetMarginsRequest.MessageID, derEvTGMR.Callback, new Func<string, Action<string>, Action<string>>(derEvTGMR.GetCallback));
				connection.OutgoingMessages.Enqueue(obj as string);
				WaitForResponse(ref derEvTGMR.CompletedCount);
				// Only whether a result arrived is logged, not the request inputs.
				AssemblyResolveHandler.GetLogger('͙', 771).DebugFormat(InstrumentBuilder.LookupString(4, 787916269, 2, typeof(DataGetHistoricalDataResult)), (derEvTGMR.Result != null) ? Resources.DecodeText(2, 6, 1312692068) : Resources.DecodeText(31, 3, 1312692057));
				fendetixError = derEvTGMR.Error4;
				value = derEvTGMR.Result;
			}
			catch (Exception exception)
			{
				Logger.DFFendetix.Error(exception);
				value = null;
			}
			// A result of another type comes back as null, and fendetixError then still holds
			// whatever the handler recorded.
			return value as TradingGetMarginsResult;
		}
	}
}
