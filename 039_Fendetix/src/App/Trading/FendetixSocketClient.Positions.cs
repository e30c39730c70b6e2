/*
 * Sends request/response calls over the websocket: index price names, instruments, positions and
 * order cancellation. Each method builds a handler state, checks that the socket is open,
 * serializes a request, registers the handler's callback under the request's MessageID in
 * callbacks, enqueues the JSON on outgoingMessages, then calls WaitForValue on the handler's
 * CompletionCount before reading the fields the handler filled. RequestInstruments first runs
 * LoadCurrencies and RequestIndexPriceNames, then rebuilds instrumentsByCurrency and instruments
 * before calling LoadInstruments. Exceptions are logged, not rethrown; methods that return a value
 * return null on failure.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using Logger = zalneBex.Logger;
using Fendetix;
using WebSocketSharp;

namespace App.Trading
{
    sealed partial class FendetixSocketClient : IDisposable
	{
		private void RequestIndexPriceNames()
		{
			try {
				var state = new IndexPriceNamesHandler();
				// The state object is created before this check, so a closed socket returns
				// without sending anything.
				if (socket?.ReadyState != WebSocketState.Open)
					return;
				state.HasNames = false;
				state.CompletionCount = 0L;
				var request = new FendetixGetIndexPriceNamesRequest();
				var json = ConvertToString(request);
				if (string.IsNullOrEmpty(json))
					return;
				state.Names = null;
				state.Callback = state.HandleResponse;
				// The callback is registered before the JSON is enqueued, so it is already in
				// place when the request is sent.
				callbacks.AddOrUpdate(request.MessageID, state.Callback, state.SelectCallback);
				outgoingMessages.Enqueue(json);
				// The handler's fields are read only after this call, so every check below depends
				// on what the callback set.
				WaitForValue(ref state.CompletionCount);
				if (state.HasNames == false)
				{
					return;
				}
				Logger.DFFendetix.DebugFormat("Received responses for index price names: {0}, {1} responses total", state.HasNames, state.Names == null ? 0 : state.Names.Length);
				if (state.Names == null)
				{
					return;
				}
				foreach (var name in state.Names)
				{
					// New names start at NaN, and an existing key keeps its current price because
					// the update function returns the stored rate. The key is the name passed
					// through NormalizeString twice.
					indexPrices.AddOrUpdate(HistoryParametersControl.NormalizeString(HistoryParametersControl.NormalizeString(name, 925, 1003), 193, 182), double.NaN, (key, rate) => rate);
				}
			} catch (Exception ex) {
				Logger.DFFendetix.Error(ex);
			}
		}

		public void RequestInstruments()
		{
			try {
				var state = new InstrumentsHandler();
				LoadCurrencies();
				RequestIndexPriceNames();
				state.Instruments = new List<FendetixInstrument>();
				if (socket?.ReadyState != WebSocketState.Open)
					return;
				state.HasInstruments = false;
				state.CompletionCount = 0L;

				var receiveRequest = new DataGetInstrumentsRequest();
				// Instruments are always requested for the fixed currency "USDC".
				receiveRequest.Parameters.Currency = "USDC";
				var json = ConvertToString(receiveRequest);
				if (string.IsNullOrEmpty(json))
					return;
				state.Callback = state.HandleResponse;
				callbacks.AddOrUpdate(receiveRequest.MessageID, state.Callback, state.SelectCallback);
				outgoingMessages.Enqueue(json);
				WaitForValue(ref state.CompletionCount);
				if (state.HasInstruments == false)
				{
					return;
				}
				Logger.DFFendetix.DebugFormat("Received responses for instruments: {0}, {1} responses total", state.HasInstruments, state.Instruments == null ? 0 : state.Instruments.Count);
				// Only the per-index grouping is cleared here; the instruments lookup is not, so
				// it keeps entries that this response does not overwrite.
				instrumentsByCurrency.Clear();
				foreach (var instrument in state.Instruments)
				{
					var capture = new InstrumentCapture();
					capture.Instrument = instrument;
					var holder = new InstrumentListHolder();
					if (capture.Instrument == null)
						continue;
					if (string.IsNullOrEmpty(capture.Instrument.PriceIndex))
						continue;
					// Instruments with no price index, or of type "option" or "reversed", are left
					// out of both maps.
					if (capture.Instrument.InstrumentType == "option" || capture.Instrument.InstrumentType == "reversed")
						continue;
					holder.Instruments = new List<FendetixInstrument>();
					// The instrument is added to the list that AddOrUpdate returns, which can be a
					// list already stored for that price index rather than the new one.
					holder.Instruments = instrumentsByCurrency.AddOrUpdate(capture.Instrument.PriceIndex, holder.Instruments, holder.SelectList);
					holder.Instruments.Add(capture.Instrument);
					// An unnamed instrument still joins its price-index group but is not added to
					// the lookup by name.
					if (string.IsNullOrEmpty(capture.Instrument.InstrumentName))
						continue;
					instruments.AddOrUpdate(capture.Instrument.InstrumentName, capture.Instrument, capture.SelectInstrument);
				}
				LoadInstruments();
			} catch (Exception ex) {
				Logger.DFFendetix.Error(ex);
			}
		}

		private List<FendetixPositionItem> RequestPositions(string currency, string kind)
		{
			try {
				var state = new PositionsHandler();
				state.Positions = new List<FendetixPositionItem>();
				if (socket?.ReadyState != WebSocketState.Open)
					return null;
				if (string.IsNullOrEmpty(currency))
					return null;
				state.HasPositions = false;
				state.CompletionCount = 0L;
				var request = new AccountGetPositionsRequest();
				request.Parameters.Currency = currency;
				request.Parameters.Kind = kind;
				var json = ConvertToString(request);
				if (string.IsNullOrEmpty(json))
					return null;
				state.Callback = state.HandleResponse;
				callbacks.AddOrUpdate(request.MessageID, state.Callback, state.SelectCallback);
				outgoingMessages.Enqueue(json);
				WaitForValue(ref state.CompletionCount);
				if (state.HasPositions == false)
				{
					return null;
				}
				Logger.DFFendetix.DebugFormat("Received responses for positions: {0} & {1}, {2}, {3} responses total", currency, kind, state.HasPositions, state.Positions == null ? 0 : state.Positions.Count);
				return state.Positions;
			} catch (Exception ex) {
				Logger.DFFendetix.Error(ex);
				return null;
			}
		}

		public List<FendetixPositionItem> GetPositions(string currency)
		{
			// A null kind is passed through unchanged as the request's Kind parameter.
			return RequestPositions(currency, null);
		}

		public FendetixOpenOrder CancelOrder(string orderId, out FendetixError err)
		{
			// The out parameter is assigned first so that every path, including the early returns
			// and the catch block, leaves it set.
			err = null;
			try {
				var state = new CancelOrderState();
				state.Error4 = null;
				if (socket?.ReadyState != WebSocketState.Open)
					return null;
				if (string.IsNullOrEmpty(orderId))
					return null;
				state.CancelledOrder = null;
				state.CompletionCount = 0L;
				var request = new TradingCancelOrderRequest();
				request.Parameters.OrderID = orderId;
				var v = ConvertToString(request);
				if (string.IsNullOrEmpty(v))
					return null;
				state.Callback = state.HandleResponse;
				callbacks.AddOrUpdate(request.MessageID, state.Callback, state.SelectCallback);
				outgoingMessages.Enqueue(v);
				WaitForValue(ref state.CompletionCount);
				// The log names FendetixOpenOrder when a cancelled order came back, and
				// FendetixError otherwise.
				Logger.DFFendetix.DebugFormat("Order cancel result for orderId: {0}, {1}", orderId, state.CancelledOrder != null ? nameof(FendetixOpenOrder) : nameof(FendetixError));
				// Both the order and Error4 are handed back as the handler left them.
				err = state.Error4;
				return state.CancelledOrder;
			} catch (Exception ex) {
				Logger.DFFendetix.Error(ex);
				return null;
			}
		}
	}
}
