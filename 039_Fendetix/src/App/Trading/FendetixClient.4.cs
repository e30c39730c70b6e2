/*
 * Sends requests over the client's WebSocket and blocks until the matching response has been
 * handled. Each request method follows the same order: check that the socket is open, build a
 * per-call state object, serialize the request, register the state's handler in pendingCallbacks
 * under the request's MessageID, enqueue the text in pendingMessages, then wait on a counter field
 * of that state. After the wait, results and errors are read back from fields that the state's
 * handler fills in. When GetLastTrades gets no positive count, it asks for trades starting from
 * the largest of several per-symbol values that GetSequenceKey combines.
 */
using System;
using System.Collections.Generic;
using calneVo;
using zalneBex;
using DataFeed;
using Fendetix;
using Fendetix.Resources;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        // Internal

        #region Internal

        public bool SendSessionHello()
        {
            try
            {
                // Sends a session hello and returns whether the response handler marked the
                // context valid. It returns false when the socket is not open, when serialization
                // yields nothing, or after an exception has been logged.
                var context = new HelloContext();
                context.Owner = this;

                if (this.connection.Socket == null
                    || this.connection.Socket.ReadyState != WebSocketState.Open)
                {
                    return false;
                }

                // Both fields are reset before the callback is registered, so the wait and the
                // result start from known values.
                context.IsValid = false;
                context.CallCount = 0;

                var message = new SessionHelloRequest();

                var text = this.ToSafeString(message);

                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }

                context.Callback = new Action<string>(context.ProcessHelloResponse);

                // The handler is registered before the text is enqueued, so it is in place before
                // the request can go out. If the MessageID is already present, GetHelloCallback
                // supplies the replacement value.
                this.pendingCallbacks.AddOrUpdate(
                    message.MessageID,
                    context.Callback,
                    context.GetHelloCallback);

                this.pendingMessages.Enqueue(text);

                // CallCount is passed by reference, so WaitForResponse reads the context's own
                // field, which the response handler can change while the wait runs.
                this.WaitForResponse(ref context.CallCount);

                Logger.DFFendetix.DebugFormat(
                    Resources.Resources.SessionHelloRequestSendError,
                    context.IsValid);

                return context.IsValid;
            }
            catch (Exception exception)
            {
                Logger.DFFendetix.Error(exception);
            }
            finally
            {
                // A finally block runs on every exit, including the early false returns and the
                // exception path, so StopReceiving is scheduled through DelayedActions after each
                // call.
                DelayedActions.AddAction(300000, new Action(this.StopReceiving));
            }

            return false;
        }

        /// <summary>
        /// Requests bars for one instrument over a time range and returns them sorted, or returns
        /// null with error set. Every failure detected here uses code 10001. The periodicity,
        /// multiplier and isHTLC arguments only go onto the state object and are not part of the
        /// request message.
        /// </summary>
        public List<Bar> GetHistoricalData(
            string symbolName,
            DateTime startTimestamp,
            DateTime endTimestamp,
            string resolution,
            Periodicity periodicity,
            int periodicityMultiplier,
            bool isHTLC,
            out FendetixError error)
        {
            var state = new BarHistoryRequest();
            state.IsFinal = isHTLC;
            state.Owner = this;
            state.Period = periodicity;
            state.BarCount = periodicityMultiplier;
            state.Channel = symbolName;
            state.Instrument = resolution;

            error = null;

            try
            {
                state.Error11 = null;
                state.Bars = new List<Bar>();

                if (this.connection.Socket == null
                    || this.connection.Socket.ReadyState != WebSocketState.Open)
                {
                    error = new FendetixError
                    {
                        Code = 10001,
                        Message = ErrorMessages.WebSocketDefault
                    };

                    return null;
                }


                if (string.IsNullOrEmpty(symbolName) || string.IsNullOrEmpty(resolution))
                {
                    error = new FendetixError
                    {
                        Code = 10001,
                        Message = ErrorMessages.DataGetHistoricalDataRequestSymbolNameDefault
                    };

                    return null;
                }

                // Either bound at DateTime.MinValue or MaxValue fails, as does a start later than
                // the end. Equal bounds pass.
                if (startTimestamp == DateTime.MinValue || startTimestamp == DateTime.MaxValue
                    || endTimestamp == DateTime.MinValue || endTimestamp == DateTime.MaxValue
                    || startTimestamp > endTimestamp)
                {
                    error = new FendetixError
                    {
                        Code = 10001,
                        Message = ErrorMessages.DataGetHistoricalDataRequestTimestampIncorrect
                    };

                    return null;
                }

                state.IsComplete = false;
                state.CompletedCalls = 0;

                var message = new DataGetHistoricalDataRequest();

                message.Parameters.InstrumentName = symbolName;
                message.Parameters.Resolution = resolution;
                // Both bounds are sent to the server as Unix milliseconds produced by
                // ToUnixMilliseconds.
                message.Parameters.StartTimestamp = this.ToUnixMilliseconds(startTimestamp);
                message.Parameters.EndTimestamp = this.ToUnixMilliseconds(endTimestamp);

                var text = this.ToSafeString(message);

                if (string.IsNullOrEmpty(text))
                {
                    error = new FendetixError
                    {
                        Code = 10001,
                        Message = ErrorMessages.RequestSerializationDefault
                    };

                    return null;
                }

                state.Handler = new Action<string>(state.ParseBars);

                this.pendingCallbacks.AddOrUpdate(
                    message.MessageID,
                    state.Handler,
                    state.GetCallback);

                this.pendingMessages.Enqueue(text);

                this.WaitForResponse(ref state.CompletedCalls);

                // error is copied from the handler's Error11 even when bars arrived, so a caller
                // can receive both a list and an error.
                error = state.Error11;

                // Unless the handler set IsComplete, any bars it collected are discarded and null
                // is returned.
                if (!state.IsComplete)
                {
                    return null;
                }

                if (state.Bars != null)
                {
                    // Sorting uses Bar's default ordering.
                    state.Bars.Sort();
                }

                Logger.DFFendetix.DebugFormat("Received {0} bars", state.Bars != null ? state.Bars.Count : 0);

                return state.Bars;
            }
            catch (Exception exception)
            {
                Logger.DFFendetix.Error(exception);

                // An error already copied from the state is kept. The exception message is used
                // only when no error was set before the throw.
                if (error == null)
                {
                    error = new FendetixError
                    {
                        Code = 10001,
                        Message = exception.Message
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Moves a timestamp forward by one period. For MINUTE with a multiplier of 5, 10:00
        /// becomes 10:05, and HOUR adds whole hours the same way. DAILY ignores the multiplier and
        /// returns 23:59:59 of the same calendar day, so 08:30 gives 23:59:59. Any other
        /// periodicity returns the input unchanged.
        /// </summary>
        private DateTime AlignToPeriod(
            DateTime currentTimestamp,
            Periodicity periodicity,
            int periodicityMultiplier)
        {
            switch (periodicity)
            {
                case Periodicity.MINUTE:
                {
                    return currentTimestamp.AddMinutes(periodicityMultiplier);
                }
                case Periodicity.HOUR:
                {
                    return currentTimestamp.AddHours(periodicityMultiplier);
                }
                case Periodicity.DAILY:
                {
                    var result = currentTimestamp.Date;

                    result = result.AddDays(1);

                    return result.AddSeconds(-1);
                }
                default:
                {
                    return currentTimestamp;
                }
            }
        }

        /// <summary>
        /// Fetches recent trades for a symbol. A closed socket or an empty symbol yields an empty
        /// list. Other failures yield null: no sequence key, empty serialization, no result, or an
        /// exception. Callers must handle both outcomes.
        /// </summary>
        public IList<GetLastTradesByInstrumentNameResultItem> GetLastTrades(
            string symbolName, 
            out FendetixError error, 
            int symbolMaximumCount = -1)
        {
            error = null;

            try
            {
                var state = new LastTradesRequest();
                state.Trades = new List<GetLastTradesByInstrumentNameResultItem>();

                if (this.connection.Socket == null
                    || this.connection.Socket.ReadyState != WebSocketState.Open)
                {
                    return state.Trades;
                }


                if (string.IsNullOrEmpty(symbolName))
                {
                    return state.Trades;
                }

                state.HasResult = false;
                state.CompletedCalls = 0;

                BaseRequest message = null;

                // A positive symbolMaximumCount asks for that many trades in ascending order.
                // Otherwise the request covers the range from GetSequenceKey up to twenty minutes
                // past the current UTC time, sorted descending, with a requested count of 100.
                // Both paths pass the requested count and 1000 through
                // ProcessRequestResultItemsCount.
                if (symbolMaximumCount > 0)
                {
                    message = new GetLastTradesByInstrumentNameRequest
                    {
                        Parameters =
                        {
                            InstrumentName = symbolName,
                            Count = Resources.Resources.ProcessRequestResultItemsCount(
                                symbolMaximumCount > 0 ? (ulong)symbolMaximumCount : 100UL, 
                                1000UL),
                            Sorting = "asc",
                            IncludeOld = false
                        }
                    };
                }
                else
                {
                    var endTimeStamp = this.ToUnixMilliseconds(DateTime.UtcNow.AddMinutes(20));
                    var fromTimeStamp = this.GetSequenceKey(symbolName);

                    // With no known value for the symbol there is no start point, so the method
                    // returns null without sending anything.
                    if (fromTimeStamp == 0UL)
                    {
                        return null;
                    }

                    message = new GetLastTradesByInstrumentNameAndTimeRequest
                    {
                        Parameters =
                        {
                            InstrumentName = symbolName,
                            StartTimestamp = fromTimeStamp,
                            EndTimestamp = endTimeStamp,
                            Count = Resources.Resources.ProcessRequestResultItemsCount(
                                symbolMaximumCount > 0 ? (ulong)symbolMaximumCount : 100UL,
                                1000UL),
                            Sorting = "desc",
                            IncludeOld = false
                        }
                    };
                }

                var text = this.ToSafeString(message);

                if (string.IsNullOrEmpty(text))
                {
                    return null;
                }

                // Error12 is cleared before the handler is registered, so any error read back
                // belongs to this call.
                state.Error12 = null;
                state.OnComplete = new Action<string>(state.ParseTrades);

                #region Message updates handler

                // If the MessageID is already present, the state's GetCallback supplies the
                // replacement value instead of OnComplete being added.
                this.pendingCallbacks.AddOrUpdate(
                    message.MessageID,
                    state.OnComplete,
                    state.GetCallback);

                #endregion

                this.pendingMessages.Enqueue(text);

                // CompletedCalls is passed by reference, so the wait observes the state's own
                // field, which the handler can update.
                this.WaitForResponse(ref state.CompletedCalls);

                // error is assigned before the HasResult check, so a handler error is reported
                // even when null is returned.
                error = state.Error12;

                if (!state.HasResult)
                {
                    return null;
                }

                Logger.DFFendetix.DebugFormat("Received {0} last trades in method GetLastTradesByInstrumentName",
                    state.HasResult);

                return state.Trades;
            }
            catch (Exception exception)
            {
                Logger.DFFendetix.Error(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns the largest of five per-symbol values: lastTimestamps, lastOrderIds, and the
        /// connection's book, ticker and quote timestamps. A missing entry counts as zero, so the
        /// result is zero only when every entry is absent or zero. For values 1000, 0, 1500, absent
        /// and 1200, the result is 1500.
        /// </summary>
        private ulong GetSequenceKey(string symbolName)
        {
            ulong sequenceKey = 0;
            var details = new ulong[5];

            if (!this.lastTimestamps.TryGetValue(symbolName, out details[0]))
            {
                details[0] = 0UL;
            }

            if (!this.lastOrderIds.TryGetValue(symbolName, out details[1]))
            {
                details[1] = 0UL;
            }

            if (!this.connection.BookTimestamps.TryGetValue(symbolName, out details[2]))
            {
                details[2] = 0UL;
            }

            if (!this.connection.TickerTimestamps.TryGetValue(symbolName, out details[3]))
            {
                details[3] = 0UL;
            }

            if (!this.connection.QuoteTimestamps.TryGetValue(symbolName, out details[4]))
            {
                details[4] = 0UL;
            }

            foreach (var item in details)
            {
                // Starting from zero, Math.Max keeps the largest element seen so far.
                sequenceKey = Math.Max(sequenceKey, item);
            }

            return sequenceKey;
        }
        #endregion
    }
}
