/*
 * Sends requests over the shared websocket connection and blocks until the matching reply arrives,
 * for session start, historical bars and last trades. Each public method checks that the socket is
 * open, builds a request, serializes it with ToSafeString, registers a local callback in
 * pendingCallbacks under the request's MessageID, enqueues the JSON on connection.queIN and passes
 * a counter by reference to WaitForResponse. The callback runs when the reply arrives, fills
 * locals captured by the method and increments that counter with Interlocked, so results are read
 * only after the wait. GetChannelMask supplies a resume timestamp for trade requests from
 * timestamp dictionaries held by this class and by the connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using zalneBex;
using calneVo;
using DataFeed;
using Fendetix;
using Fendetix.Properties;
using WebSocketSharp;

namespace FendetixClient
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        #region login 
        /// <summary>
        /// Returns true only when the reply carries a non-empty AuthId, which is stored as
        /// accessToken. A closed socket, empty JSON, an error reply, a reply without a result, no
        /// reply or an exception all give false.
        /// </summary>
        public bool StartSession()
        {
            try
            {
                if(this.connection.cbWebSocket == null || this.connection.cbWebSocket.ReadyState != WebSocketState.Open)
                {
                    return false;
                }
                bool succeeded = false;
                long completionCount = 0;
                SessionHelloRequest wsRequest = new SessionHelloRequest();
                string json = ToSafeString(wsRequest);
                if (String.IsNullOrEmpty(json))
                {
                    return false;
                }
                // Runs when the reply arrives and increments completionCount whether or not the
                // reply succeeded, so the waiting call is released on error replies too.
                void action(string s)
                {
                    SessionHelloResponse response = s.JsonDeserialize<SessionHelloResponse>();
                    if (response?.Result != null)
                    {
                        if(!String.IsNullOrEmpty(response.Result.AuthId))
                        {
                            this.accessToken = response.Result.AuthId;
                            succeeded = true;
                        }
                    }
                    if (response?.Error != null)
                    {
                        zalneBex.Logger.DFFendetix.Error($"Error, StartSession(): Code = {response.Error.Code}, Message = {response.Error.Message}");
                    }
                    Interlocked.Increment(ref completionCount);
                }
                // The callback is registered before the request is queued, so a handler exists for
                // the MessageID before the request can go out. AddOrUpdate replaces any handler
                // already stored under the same ID.
                this.pendingCallbacks.AddOrUpdate(wsRequest.MessageID, action, (k, v) => action);
                this.connection.queIN.Enqueue(json);
                WaitForResponse(ref completionCount);
                zalneBex.Logger.DFFendetix.Debug(Resources.WS_Hello, succeeded);
                return succeeded;
            }
            catch(Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns inside try, so Unsubscribe
                // is scheduled with a delay of 5*60*1000 even when the session did not start.
                DelayedActions.AddAction(5*60*1000, new Action(this.Unsubscribe));
            }
        }
        #endregion


        #region bars 
        /// <summary>
        /// Returns null with error set for a closed socket, an empty name or resolution, from or to
        /// equal to DateTime.MinValue or MaxValue, or from later than to. Each of these errors uses
        /// Code 10001. On a reply, error carries the server's error if there is one. barInterval
        /// and barIntervalNumber only label the created bars and are not sent with the request.
        /// </summary>
        public List<Bar> GetHistoricalBars(string instrumentName, DateTime from, DateTime to, string resolution, Periodicity barInterval, int barIntervalNumber, bool adjusted, out FendetixError error)
        {
            error = null;
            FendetixError requestError = null;
            List<Bar> bars = new List<Bar>();
            try
            {
                if (this.connection.cbWebSocket == null || this.connection.cbWebSocket.ReadyState != WebSocketState.Open)
                {
                    error = new FendetixError() { Code = 10001, Message = Resources.WSIsNotConnected };
                    return null;
                }
                if (String.IsNullOrEmpty(instrumentName) || String.IsNullOrEmpty(resolution))
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: " + Resources.InvalidInstrumentsNamesValue };
                    return null;
                }
                if (from == DateTime.MinValue)
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: from >= DateTime.MinValue" };
                    return null;
                }
                if (from == DateTime.MaxValue)
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: from <= DateTime.MaxValue" };
                    return null;
                }

                if(to == DateTime.MinValue)
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: to >= DateTime.MinValue" };
                    return null;
                }

                if (to == DateTime.MaxValue)
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: to <= DateTime.MaxValue" };
                    return null;
                }
                if (from > to)
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: from > to" };
                    return null;
                }

                bool gotResults = false;
                long completedCount = 0;
                // Replaces bars with one Bar per server bar, with AdjClose copied from Close. If
                // the reply has no bars, the initial empty list stays and is returned.
                void action(string s) 
                {
                    HistoricalDataSubscriptionResponse response = s.JsonDeserialize<HistoricalDataSubscriptionResponse>();
                    gotResults = true;
                    if(response.Result?.Bars != null)
                    {
                        bars =
                            response.Result.Bars.Select(wsBar => new Bar(wsBar.TimeStamp, wsBar.InstrumentName, barInterval, barIntervalNumber)
                            {
                                Close = wsBar.Close,
                                High = wsBar.High,
                                Low = wsBar.Low,
                                Open = wsBar.Open,                                
                                Volume = wsBar.Volume,
                                AdjClose = wsBar.Close
                            }).ToList();                        
                    }
                    if(response.Error != null)
                    {
                        requestError = response.Error;
                        zalneBex.Logger.DFFendetix.Error($"Error processing {nameof(HistoricalDataSubscriptionResponse)}. Code = {requestError.Code}, Message = {requestError.Message}");
                    }
                    Interlocked.Increment(ref completedCount);
                };
                //Make web request
                var request = new DataGetHistoricalDataRequest(){ Parameters = { 
                            InstrumentName = instrumentName,
                            Resolution = resolution,
                            StartTimestamp = GetEpoch(from),
                            EndTimestamp = GetEpoch(to)} };
                string json_request = ToSafeString(request);
                if (String.IsNullOrEmpty(json_request))
                {
                    error = new FendetixError() { Code = 10001, Message = nameof(GetHistoricalBars) + "() error: Invalid data" };
                    return null;
                }
                this.pendingCallbacks.AddOrUpdate(request.MessageID, action, (k, v) => action);
                this.connection.queIN.Enqueue(json_request);
                // bars, gotResults and requestError are written by the callback, so they are read
                // only after this wait.
                WaitForResponse(ref completedCount);

                // error reflects only the server's reply. If no callback ran, gotResults stays
                // false and null is returned with error still null.
                error = requestError;
                if (!gotResults)
                {
                    return null;
                }
                if (bars != null)
                {
                    // Sorted with Bar's own comparison, so the returned order does not depend on
                    // the order the server sent.
                    bars.Sort();
                }
                zalneBex.Logger.DFFendetix.DebugFormat("{0}", bars != null ? bars.Count : 0);
                return bars;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
                // Keeps an error that is already set, and otherwise reports the exception message
                // with Code 10001.
                if (error == null)
                {
                    error = new FendetixError() { Code = 10001, Message = ex.Message };
                }
                return null;
            }
        }

        /// <summary>
        /// Minute and Hour add barIntervalNumber units, so 10:00 with 5 minutes gives 10:05. Day
        /// ignores barIntervalNumber and returns the last second of the same date, so 14:30 gives
        /// 23:59:59. Any other periodicity returns the input unchanged.
        /// </summary>
        private DateTime ToPeriodEnd(DateTime toRound, Periodicity barInterval, int barIntervalNumber)
        {
            switch (barInterval)
            {
                case Periodicity.Minute:
                    return toRound.AddMinutes(barIntervalNumber);
                case Periodicity.Hour:
                    return toRound.AddHours(barIntervalNumber);
                case Periodicity.Day:
                    return toRound.Date.AddDays(1).AddSeconds(-1);
                default:
                    return toRound;
            }
        }
        #endregion

        #region ticks 
        /// <summary>
        /// Unlike GetHistoricalBars, a closed socket or an empty name returns an empty list with
        /// error null. A serialization failure, no reply or an exception returns null, and an
        /// exception does not set error.
        /// </summary>
        public IList<GetLastTradesByInstrumentNameResultItem> GetLastTrades(string instrumentName, out FendetixError error, int ticksCount = -1)
        {
            error = null;
            try
            {
                FendetixError requestError = null;
                List<GetLastTradesByInstrumentNameResultItem> trades = new List<GetLastTradesByInstrumentNameResultItem>();
                bool gotResults = false;
                long completionCount = 0;
                void action(string s)
                {
                    GetLastTradesByInstrumentNameResponse response = s.JsonDeserialize<GetLastTradesByInstrumentNameResponse>();
                    gotResults = true;
                    if (response.Result?.Trades != null)
                    {
                        trades = response.Result.Trades.ToList();
                    }
                    if(response.Error != null)
                    {
                        requestError = response.Error;
                        zalneBex.Logger.DFFendetix.Error($"Error processing GetLastTradesByInstrumentNameResponse. Code = {requestError.Code}, Message = {requestError.Message}");
                    }
                    Interlocked.Increment(ref completionCount);
                }

                if (this.connection.cbWebSocket == null || this.connection.cbWebSocket.ReadyState != WebSocketState.Open)
                {
                    return trades;
                }

                if (String.IsNullOrEmpty(instrumentName))
                {
                    return trades;
                }

                BaseRequest request = null;
                ulong startTimestamp = 0;
                // A resume timestamp is looked up only when no positive count was asked for. With
                // a positive ticksCount, startTimestamp stays 0 and the count-based request is
                // sent.
                if (ticksCount <= 0)
                {
                    startTimestamp = GetChannelMask(instrumentName);
                }
                // The time-range request runs from the largest stored timestamp to 20 minutes past
                // the current UTC time. Because this branch needs ticksCount <= 0, its Count is
                // always 100.
                if (startTimestamp != 0)
                {
                    request = new GetLastTradesByInstrumentNameAndTimeRequest() { Parameters = { 
                            InstrumentName = instrumentName,
                            StartTimestamp = startTimestamp,
                            EndTimestamp = GetEpoch(DateTime.UtcNow.AddMinutes(20)),
                            Count = Math.Min((ulong)(ticksCount > 0 ? ticksCount : 100), 1000UL),
                            Sorting = "desc",
                            IncludeOld = false} };
                }
                else
                {
                    // Count defaults to 100 when ticksCount is not positive and is capped at 1000,
                    // so 50 gives 50 and 5000 gives 1000. Sorting is "desc" in both request forms.
                    request = new GetLastTradesByInstrumentNameRequest() { Parameters = { 
                            InstrumentName = instrumentName,
                            Count = Math.Min((ulong)(ticksCount > 0 ? ticksCount : 100), 1000UL),
                            Sorting = "desc",
                            IncludeOld = false} };
                }
                
                string json_request = ToSafeString(request);
                if (String.IsNullOrEmpty(json_request))
                {
                    return null;
                }

                this.pendingCallbacks.AddOrUpdate(request.MessageID, action, (k, v) => action);
                this.connection.queIN.Enqueue(json_request);
                WaitForResponse(ref completionCount);

                // Read after the wait, since requestError, trades and gotResults are set by the
                // callback.
                error = requestError;
                if (!gotResults)
                {
                    return null;
                }
                zalneBex.Logger.DFFendetix.DebugFormat("GetLastTradesByInstrumentNameResponse result {0}", gotResults);
                return trades;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
                return null;
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// Returns the largest value stored for instr across five dictionaries, with a missing key
        /// counting as 0. Three of them belong to this class, and the orders and portfolio
        /// dictionaries belong to the connection. For example, stored values 0, 120 and 95 give
        /// 120. A result of 0 makes GetLastTrades fall back to the count-based request.
        /// </summary>
        private ulong GetChannelMask(string instr)
        {
            ulong result = 0;//Request from the beginning if is no IDs where found.
            ulong[] vals = new ulong[5];
            if (!this.InstrumentTimestamps.TryGetValue(instr, out vals[0]))
                vals[0] = 0;
            if (!this.connection.orders.TryGetValue(instr, out vals[1]))
                vals[1] = 0;
            if (!this.connection.portfolio.TryGetValue(instr, out vals[2]))
                vals[2] = 0;
            if (!this.IndexTimestamps.TryGetValue(instr, out vals[3]))
                vals[3] = 0;
            if (!this.ChannelTimestamps.TryGetValue(instr, out vals[4]))
                vals[4] = 0;
            foreach (ulong id in vals)
            {
                result = System.Math.Max(result, id);
            }
            return result;
        }
        #endregion helpers
    }
}
