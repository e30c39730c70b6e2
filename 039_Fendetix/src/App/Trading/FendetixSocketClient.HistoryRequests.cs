/*
 * Fetches historical bars, recent trades and an account summary over the open WebSocket, each as a
 * blocking call. Every public method follows the same order: check the socket is open, build a
 * request, serialize it with ConvertToString, register a parsing continuation in callbacks under
 * the request's MessageID, enqueue the text on outgoingMessages, then block in WaitForValue on a
 * counter field of its parser object. The response handler fills the parser object, and the method
 * reads the outcome from it once the wait returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Fendetix;
using WebSocketSharp;
namespace App.Trading;

sealed partial class FendetixSocketClient : IDisposable
{
  /// <summary>
  /// Returns null on any failure and reports it through error, always with Code 10001. A null
  /// result with a null error is possible when the response arrives without marking the parser
  /// complete.
  /// </summary>
  public List<DataFeed.Bar> GetHistoricalBars(string instrument, DateTime from, DateTime to, string resolution, DataFeed.Periodicity periodicity, int interval, bool isEnabled, out FendetixError error)
  {
    var parser = new HistoricalBarsParser { IsEnabled = isEnabled, Client = this, Resolution = periodicity, Count = interval, Instrument = instrument, Label = resolution };
    List<DataFeed.Bar> result = null;
    error = null;
    try
    {
      parser.LastError = null;
      parser.Bars = new List<DataFeed.Bar>();
      if (socket is null || socket.ReadyState != WebSocketState.Open)
      {
        error = new() { Code = 10001, Message = ControlHelper.DecodeText(7, 'ô', 544008322), };
        return null;
      }
      if (string.IsNullOrEmpty(parser.Instrument))
      {
        error = new() { Code = 10001, Message = KeyValueGridControl.ResolveString(8, 77298096, typeof(FendetixOrderTicket)), };
        return null;
      }
      // from equal to to passes this check, and only from later than to is rejected. MinValue and
      // MaxValue are refused as sentinels on either bound.
      if (string.IsNullOrEmpty(parser.Label) || from == DateTime.MinValue || from == DateTime.MaxValue || to == DateTime.MinValue || to == DateTime.MaxValue || from > to)
      {
        error = new() { Code = 10001, Message = StringResolver.DecodeStringAlt(560869296, '\u000E', 4), };
        return null;
      }
      // IsComplete and EndTicks are reset before the request goes out, because WaitForValue
      // watches EndTicks and the continuation sets IsComplete.
      parser.IsComplete = false;
      parser.EndTicks = 0;
      var request = new DataGetHistoricalDataRequest();
      request.Parameters.InstrumentName = StringResolver.ToUpperText(parser.Instrument, 946, 958);
      request.Parameters.Resolution = parser.Label;
      request.Parameters.StartTimestamp = ThreadNamer(from);
      request.Parameters.EndTimestamp = ThreadNamer(to);
      var message = ConvertToString(request);
      if (string.IsNullOrEmpty(message))
      {
        error = new() { Code = 10001, Message = StringResolver.DecodeString(null, null, 1434606176, 6), };
        return null;
      }
      parser.Continuation = new Action<string>(parser.ParseResponse);
      // The continuation is registered before the message is queued, so a fast reply always finds
      // its handler. If the MessageID already exists, GetCallback supplies the replacement value.
      callbacks.AddOrUpdate(request.MessageID, parser.Continuation, parser.GetCallback);
      outgoingMessages.Enqueue(message);
      WaitForValue(ref parser.EndTicks);
      error = parser.LastError;
      // error has already been copied, so an incomplete reply still hands the parser's error to
      // the caller.
      if (!parser.IsComplete)
      {
        return null;
      }
      if (parser.Bars is not null)
      {
        // Sorting uses the comparison defined on DataFeed.Bar, so the output order does not depend
        // on the order the server sent.
        parser.Bars.Sort();
      }
      ControlHelper.SelectLogger(946, 'Ξ').DebugFormat(LoginPanel.DecodeResourceStringWithForm(788259577, null, null, 1), parser.Bars is not null ? parser.Bars.Count : 0);
      result = parser.Bars;
    }
    catch (Exception ex)
    {
      zalneBex.Logger.DFFendetix.Error(ex);
      // An error recorded before the exception is kept, and only a missing one is replaced by the
      // exception message.
      if (error is null)
      {
        error = new() { Code = 10001, Message = ex.Message, };
      }
      return null;
    }
    return result;
  }
  /// <summary>
  /// For a 10:00 start, Minutely with interval 5 gives 10:05 and Hourly with interval 2 gives
  /// 12:00. Daily ignores interval and gives 23:59:59 of the same day, and any other periodicity
  /// returns the date unchanged.
  /// </summary>
  DateTime AlignToPeriodEnd(DateTime date, DataFeed.Periodicity periodicity, int interval)
  {
    return periodicity switch
    {
      DataFeed.Periodicity.Minutely => date.AddMinutes(interval),
      DataFeed.Periodicity.Hourly => date.AddHours(interval),
      DataFeed.Periodicity.Daily => date.Date.AddDays(1d).AddSeconds(-1d),
      _ => date,
    };
  }
  public IList<GetLastTradesByInstrumentNameResultItem> GetLastTrades(string instrument, out FendetixError error, int count = -1)
  {
    error = null;
    try
    {
      var state = new LastTradesState { trades = new List<GetLastTradesByInstrumentNameResultItem>() };
      // A closed socket or empty instrument returns an empty list rather than null, and error
      // stays null.
      if (socket is null || socket.ReadyState != WebSocketState.Open || string.IsNullOrEmpty(instrument))
      {
        return state.trades;
      }
      state.hasTrades = false;
      state.completedCount = 0;
      BaseRequest request;
      // A positive count asks for that many recent trades, capped at 1000, so a count of 5000
      // requests 1000. A zero or negative count switches to a time-range query.
      if (count > 0)
      {
        request = new GetLastTradesByInstrumentNameRequest
        {
          Parameters = { InstrumentName = instrument, Count = Math.Min((ulong)(count > 0 ? count : 100L), 1000ul), Sorting = StringResolver.DecodeString(null, null, 1434606107, 4), IncludeOld = false, },
        };
      }
      else
      {
        // In the time-range branch count is never positive, so its Count always resolves to 100.
        var now = ControlHelper.GetUtcStamp(904, 976);
        var endTimestamp = ThreadNamer(SymbolMapper2.OffsetDateTimeMilliseconds(ref now, 20d, 'ɏ', 607));
        var startTimestamp = GetLastTimestamp(instrument);
        // Without any recorded timestamp for the instrument there is no start for the range, so
        // the call returns null.
        if (startTimestamp == 0)
        {
          return null;
        }
        request = new GetLastTradesByInstrumentNameAndTimeRequest
        {
          Parameters =
          {
            InstrumentName = instrument,
            StartTimestamp = startTimestamp,
            EndTimestamp = endTimestamp,
            Count = Math.Min((ulong)(count > 0 ? count : 100L), 1000ul),
            Sorting = StringResolver.DecodeString(null, null, 1434606104, 7),
            IncludeOld = false,
          },
        };
      }
      var message = ConvertToString(request);
      if (string.IsNullOrEmpty(message))
      {
        return null;
      }
      state.lastError = null;
      state.onComplete = new Action<string>(state.ParseTrades);
      callbacks.AddOrUpdate(request.MessageID, state.onComplete, state.GetCallback);
      outgoingMessages.Enqueue(message);
      WaitForValue(ref state.completedCount);
      error = state.lastError;
      // A reply that produced no trades returns null even when lastError is empty.
      if (!state.hasTrades)
      {
        return null;
      }
      ControlHelper.SelectLogger(198, 'ê').DebugFormat(ChartOrderPanel.ResolveCachedText(5, 466073090, count, typeof(ErrorResponseWatcher)), state.hasTrades);
      return state.trades;
    }
    catch (Exception ex)
    {
      zalneBex.Logger.DFFendetix.Error(ex);
      return null;
    }
  }
  /// <summary>
  /// Returns the largest of five per-instrument values, counting a missing key as 0. With entries
  /// 0, 1500 and 1200 the result is 1500, and an instrument absent everywhere yields 0.
  /// </summary>
  ulong GetLastTimestamp(string instrument)
  {
    ulong latest = 0;
    var timestamps = new ulong[5];
    if (!subscriptionState.LastSequenceNumbers.TryGetValue(instrument, out timestamps[0]))
    {
      timestamps[0] = 0;
    }
    if (!subscriptionState.LastTradeIds.TryGetValue(instrument, out timestamps[1]))
    {
      timestamps[1] = 0;
    }
    if (!bookTimestamps.TryGetValue(instrument, out timestamps[2]))
    {
      timestamps[2] = 0;
    }
    if (!indexTimestamps.TryGetValue(instrument, out timestamps[3]))
    {
      timestamps[3] = 0;
    }
    if (!bookTimestamps2.TryGetValue(instrument, out timestamps[4]))
    {
      timestamps[4] = 0;
    }
    foreach (var timestamp in timestamps)
    {
      latest = Math.Max(latest, timestamp);
    }
    return latest;
  }
  /// <summary>
  /// Reports no error details, and every failure path, including a thrown exception, returns null.
  /// </summary>
  public SortedDictionary<string, string> GetAccountSummary(string currency, Dictionary<string, FendetixCurrency> currencies)
  {
    // The caller's currencies dictionary is handed to the parser as balances, which presumably
    // lets the response be interpreted or updated against it.
    var summary = new AccountSummaryParser { balances = currencies };
    try
    {
      summary.summaryDetails = null;
      if (socket is null || socket.ReadyState != WebSocketState.Open || string.IsNullOrEmpty(currency))
      {
        return null;
      }
      summary.isSuccess = false;
      summary.completedCount = 0;
      var request = new AccountGetAccountSummaryRequest();
      request.Parameters.Currency = currency;
      var message = ConvertToString(request);
      if (string.IsNullOrEmpty(message))
      {
        return null;
      }
      summary.onComplete = new Action<string>(summary.ParseAccountSummary);
      callbacks.AddOrUpdate(request.MessageID, summary.onComplete, summary.GetCallback);
      outgoingMessages.Enqueue(message);
      WaitForValue(ref summary.completedCount);
      // isSuccess is set by ParseAccountSummary and is false until a usable reply arrives, so an
      // unsuccessful wait returns null.
      if (!summary.isSuccess)
      {
        return null;
      }
      StringResolver.LogDebugMessage(ControlHelper.SelectLogger(538, 'ȶ'), ChartOrderPanel.ResolveCachedText(8, 466073194, 1, typeof(DataGetIndexPriceParameters)), (object)summary.isSuccess, 198, 183);
      return summary.summaryDetails;
    }
    catch (Exception ex)
    {
      zalneBex.Logger.DFFendetix.Error(ex);
      return null;
    }
  }
}
