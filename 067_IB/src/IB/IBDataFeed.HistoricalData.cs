/*
 * Turns historical-data requests and replies into bar lists: NormalizeDuration chooses how far
 * back to ask, based on how much history is already stored, and the callbacks fill the
 * HistoryResponse held in historyRequests under the request id. Each bar arriving through
 * historicalData is parsed and appended to that response's Data. A response is marked Completed
 * and removed from historyRequests when an end marker date arrives or historicalDataEnd is called.
 * While a response's Working flag is set, incoming bars for it are dropped. Exceptions in the
 * callbacks are logged, never rethrown.
 */
using zalneBex;
using DataFeed;
using System;
using System.Runtime.CompilerServices;

namespace IB
{
  public partial class IBDataFeed
  {
    /// <summary>
    /// Starts from the plain duration string and shortens it so that only the span since
    /// lastHistoryDateTime is fetched again. It sets clearHistory when the stored history cannot be
    /// joined to the new data.
    /// </summary>
    internal static string NormalizeDuration(DataFeed.ChartSelection Selection, int duration, DateTime lastHistoryDateTime, int historyBarsCount, out bool clearHistory)
    {
      clearHistory = false;
      string durationStr = NormalizeDuration(Selection, duration);
      // MinValue or MaxValue means there is no usable stored history, so the full duration is
      // asked for.
      if (lastHistoryDateTime == DateTime.MinValue || lastHistoryDateTime == DateTime.MaxValue)
      {
        return durationStr;
      }
      // More bars are wanted than are stored, so a shorter request could not supply them.
      if (Selection.BarsCount > historyBarsCount)
      {
        return durationStr;
      }

      // Caps the year count of every year-based duration built below. The chart-volume series is
      // capped at 6.
      int maxItemsPerInsert = MAX_ITEMS_PER_INSERT;
      if (Selection.SymbolSelection.Symbol == Consts.SYMBOL_CHART_VOLUME
        && Selection.SymbolSelection.Exchange == Consts.EXCHANGE_CHART_VOLUME
        && Selection.SymbolSelection.SecurityType == Consts.SECURITY_TYPE_CHART_VOLUME)
      {
        maxItemsPerInsert = 6;
      }

      // Bar count used by the estimates below, capped at HISTORY_REQUEST_MAX_BARS_COUNT.
      int Max = Math.Min(Selection.BarsCount, HISTORY_REQUEST_MAX_BARS_COUNT);
      DateTime now = DateTime.Now;
      // Expects "<number> <unit>". If parsing fails or the unit is unknown, start stays MinValue
      // and the check below never fires.
      string[] arr = durationStr.Split(new char[] { ' ' }, StringSplitOptions.None);
      if (arr != null && arr.Length > 1 && int.TryParse(arr[0].Trim(), out int startOffset))
      {
        DateTime start = DateTime.MinValue;
        string unit = arr[1];
        if (unit == Consts.DURATION_SECONDS)
        {
          start = now.AddSeconds(-startOffset);
        }
        else if (unit == Consts.DURATION_DAYS)
        {
          start = now.AddDays(-startOffset);
        }
        else if (unit == Consts.DURATION_WEEKS)
        {
          start = now.AddDays(-7 * startOffset);
        }
        else if (unit == Consts.DURATION_MONTHS)
        {
          start = now.AddMonths(-startOffset);
        }
        else if (unit == Consts.DURATION_YEARS)
        {
          start = now.AddYears(-Math.Min(startOffset, maxItemsPerInsert));
        }
        // The full window starts after the stored history ends, so joining the two would leave a
        // gap. The history is cleared and the full duration is used.
        if (start > lastHistoryDateTime)
        {
          clearHistory = true;
          return durationStr;
        }
      }

      // Both counts round up. For example, 200 days since the last bar gives intDays 200 and
      // intYears 1.
      TimeSpan ts = now - lastHistoryDateTime;
      int intDays = (int)Math.Ceiling(ts.TotalDays);
      int intYears = (int)Math.Ceiling(ts.TotalDays / 365d);
      switch (Selection.Periodicity)
      {
        case Periodicity.Ticks:
          // Tick history is only topped up within less than three days. Beyond that it is cleared
          // and reloaded with the default.
          if (intDays < 3)
          {
            return string.Format(Consts.DURATION_DAYS_FORMAT, intDays.ToString());
          }
          clearHistory = true;
          return Consts.DURATION_TICKS_DEFAULT;
        case Periodicity.Minutely:
          // Bars per day, as 480 divided by the bar size. Integer division happens before the 7/5
          // factor. With a bar size of 5, barsInDay is 96. With Max at 1000, 1000/96 is 10, and 10
          // times 1.4 gives 14 days. If the last bar is 3 days old, this is cut to 4 days.
          int barsInDay = 480 / duration;
          int days = (int)Math.Ceiling(Max / barsInDay * 7d / 5d);
          days = Math.Min(days, intDays + 1);
          if (days < 28)
          {
            return string.Format(Consts.DURATION_DAYS_FORMAT, days);
          }
          // At 28 days or more, whole months are used, at least 1. For example, 29 days gives 0
          // months, raised to 1. At 12 months or more, the count becomes rounded-up years, clamped
          // to the range 1 to maxItemsPerInsert.
          int months = Math.Max(1, days / 30);
          if (months < 12)
          {
            return string.Format(Consts.DURATION_MONTHS_FORMAT, months);
          }
          int years = (int)Math.Ceiling(months / 12d);
          years = Math.Max(years, 1);
          years = Math.Min(years, maxItemsPerInsert);
          return string.Format(Consts.DURATION_YEARS_FORMAT, years);
        case Periodicity.Hourly:
          // Same steps as the minutely case, with 8 divided by the bar size as the bars per day.
          int barsInHourDay = 8 / duration;
          int hourDays = (int)Math.Ceiling(Max / barsInHourDay * 7d / 5d);
          hourDays = Math.Min(hourDays, intDays + 1);
          if (hourDays < 28)
          {
            return string.Format(Consts.DURATION_DAYS_FORMAT, hourDays);
          }
          int hourMonths = Math.Max(1, hourDays / 30);
          if (hourMonths < 12)
          {
            return string.Format(Consts.DURATION_MONTHS_FORMAT, hourMonths);
          }
          int hourYears = (int)Math.Ceiling(hourMonths / 12d);
          hourYears = Math.Max(hourYears, 1);
          hourYears = Math.Min(hourYears, maxItemsPerInsert);
          return string.Format(Consts.DURATION_YEARS_FORMAT, hourYears);
        case Periodicity.Weekly:
          // About 50 weekly bars make up a year. With Max at 120, ceil(2.4) gives 3. At 200 days
          // old, intYears + 1 is 2, so the result is 2.
          int weeklyYears = (int)Math.Ceiling(Max / 50d);
          weeklyYears = Math.Min(weeklyYears, intYears + 1);
          weeklyYears = Math.Max(weeklyYears, 1);
          weeklyYears = Math.Min(weeklyYears, maxItemsPerInsert);
          return string.Format(Consts.DURATION_YEARS_FORMAT, weeklyYears);
        case Periodicity.Monthly:
          int monthlyYears = (int)Math.Ceiling(Max / 10d);
          monthlyYears = Math.Min(monthlyYears, intYears + 1);
          monthlyYears = Math.Max(monthlyYears, 1);
          monthlyYears = Math.Min(monthlyYears, maxItemsPerInsert);
          return string.Format(Consts.DURATION_YEARS_FORMAT, monthlyYears);
        case Periodicity.Daily:
        default:
          // Daily and unknown periodicities assume about 220 bars a year. Monthly assumes 10 a
          // year.
          int dailyYears = (int)Math.Ceiling(Max / 220d);
          dailyYears = Math.Min(dailyYears, intYears + 1);
          dailyYears = Math.Max(dailyYears, 1);
          dailyYears = Math.Min(dailyYears, maxItemsPerInsert);
          return string.Format(Consts.DURATION_YEARS_FORMAT, dailyYears);
      }
    }

    public virtual void historicalData(int reqId, string date, double open, double high, double low, double close, int volume, int count, double WAP, bool hasGaps)
    {
      const double SCALE = 100d;
      try
      {
        if (!historyRequests.TryGetValue(reqId, out HistoryResponse historyResponse))
        {
          historyResponse = null;
        }
        // Unknown request ids and responses whose Working flag is set are ignored.
        if (historyResponse == null || historyResponse.Working.Value)
        {
          return;
        }
        // A short date, or one matching DATETIMEFORMATDATE, marks the end of the data rather than
        // a bar.
        if (date.Length <= 7 || date.Substring(0, 8) == Consts.DATETIMEFORMATDATE)
        {
          historyResponse.Completed.Value = true;
          historyRequests.TryRemove(historyResponse.ID, out _);
          return;
        }
        // The date format defaults to 1 unless the request parameters give one.
        int format = 1;
        HistoricalDataRequestParameters parameters = historyResponse.Parameters as HistoricalDataRequestParameters;
        if (parameters != null)
        {
          format = parameters.FormatDate;
        }
        DateTime moment = DateFromString(date, format);
        // A date that cannot be parsed is logged and its bar is dropped.
        if (moment == DateTime.MinValue)
        {
          Logger.DFIB.ErrorFormat(Consts.WRONG_HISTORICAL_DATA, reqId.ToString(), date);
          return;
        }
        // For TRADES the full bar with open, high, low, close and volume is kept when all four
        // prices are positive.
        if (parameters?.WhatToShow == Consts.TRADES)
        {
          if (open > double.Epsilon && high > double.Epsilon && low > double.Epsilon && close > double.Epsilon)
          {
            DataFeed.Bar bar = new DataFeed.Bar(moment, open, high, low, close, volume, count);
            historyResponse.Data.Add(bar);
          }
        }
        else if (open > double.Epsilon && high > double.Epsilon && low > double.Epsilon && close > double.Epsilon)
        {
          // Other data types go through the same all-prices-positive test and are stored the same
          // way.
          DataFeed.Bar bar = new DataFeed.Bar(moment, open, high, low, close, volume, count);
          historyResponse.Data.Add(bar);
        }
      }
      catch (Exception ex)
      {
        Logger.DFIB.Error(ex);
      }
    }

    public virtual void historicalDataEnd(int reqId, string startDate, string endDate)
    {
      try
      {
        // The entry is removed by the response's own ID, so later bars for this reqId are ignored.
        if (historyRequests.TryGetValue(reqId, out HistoryResponse historyResponse) && historyResponse != null)
        {
          historyResponse.Completed.Value = true;
          historyRequests.TryRemove(historyResponse.ID, out _);
          // Milliseconds since the request started, using the int TickCount counter.
          int elapsed = Environment.TickCount - historyResponse.StartTime;
          Logger.DFIB.DebugFormat(Consts.HISTORY_REQUEST_COMPLETED, reqId, elapsed);
        }
      }
      catch (Exception ex)
      {
        Logger.DFIB.Error(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void historicalData(int reqId, IBApi.Bar bar)
    {
      try
      {
        if (bar == null)
        {
          return;
        }
        else
        {
          // Adapts the IBApi bar to the flat overload. Volume is converted to int, and WAP falls
          // back to NaN. hasGaps is always passed as false.
          historicalData(reqId, bar.Time, bar.Open, bar.High, bar.Low, bar.Close, DecimalToInt(bar.Volume), bar.Count, DecimalToDouble(bar.WAP, double.NaN), false);
        }
      }
      catch (Exception ex)
      {
        Logger.DFIB.Error(ex);
      }
    }
  }
}
