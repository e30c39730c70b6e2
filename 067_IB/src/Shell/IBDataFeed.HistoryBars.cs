/*
 * Builds the parameters for historical bar requests and cleans up the bars that come back.
 * GetHeadTimestamp sends a request and then polls the shared historyHeadTimeStamp dictionary,
 * which is filled outside this method, until its request id appears or ten seconds pass.
 * NormalizeBarSize turns the chart periodicity into a bar-size string and passes the chosen unit
 * size through duration, and NormalizeDuration uses that value to work out how far back to ask.
 * HistoryFinalization trims the returned bars to a count or a start time, and AdjustBarDates moves
 * each bar's date with BarTimeAligner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using IBApi;
using OrderEntry;
using Bar = DataFeed.Bar;

namespace IB;

/// <summary>
/// Methods for working with quotes using the IB Gateway API version 1037
/// </summary>
public partial class IBDataFeed : IDataFeed, EWrapper
{
    /// <summary>
    /// Method that requests the time and date of the earliest available data on the server
    /// </summary>
    /// <param name="contract">A set of chart parameters</param>
    /// <param name="whatToShow">This parameter defines the data type we need</param>
    /// <param name="useRTH">Whether to use the data of trading hours or not</param>
    /// <returns>Time and date of the earliest available data, or DateTime.MaxValue if it was not received in time</returns>
    private DateTime GetHeadTimestamp(Contract? contract, string whatToShow, int useRTH)
    {
        // A null contract or an empty whatToShow returns the same DateTime.MaxValue as a timeout,
        // so a caller cannot tell the two cases apart.
        if (contract is null)
            return DateTime.MaxValue;

        if (string.IsNullOrEmpty(whatToShow))
            return DateTime.MaxValue;

        // The counter value is the key that the reply is later stored under in
        // historyHeadTimeStamp, which is how this call finds its own answer.
        var requestId = Counters.ReadCounter();
        // With no sender nothing is sent, so the loop below can only end by timing out.
        m_clientSender?.EnqueueExerciseOption(requestId, contract, whatToShow, useRTH, 1);

        var startMoment = Environment.TickCount;

        // Waiting for the answer to be received in the historyHeadTimeStamp
        DateTime timeStamp;
        while (!historyHeadTimeStamp.TryGetValue(requestId, out timeStamp))
        {
            // The limit is 10,000 milliseconds of Environment.TickCount.
            if (Environment.TickCount - startMoment > 10_000)
                return DateTime.MaxValue;

            // The calling thread is blocked for the whole wait and checks the dictionary every 10
            // ms.
            Thread.Sleep(10);
        }

        return timeStamp;
    }

    /// <summary>
    /// Final server response post-processing. Getting rid of excess, converting dates to the local time zone
    /// </summary>
    /// <param name="Result">Server response - a list of bars</param>
    /// <param name="Selection">Quote parameters</param>
    /// <returns>List of bars</returns>
    private static List<Bar>? HistoryFinalization(ref List<Bar> Result, ref ChartSelection Selection)
    {
        if (Result is null)
            return null;

        if (Selection == null)
            return null;

        // DateTime.MinValue means no start time was given, so bars are trimmed by count. For
        // example, 120 bars with BarsCount 100 skips 20 and keeps the newest 100.
        if (Selection.FirstBarDateTime == DateTime.MinValue)
        {
            // No more than Selection.BarsCount bars are kept, the "Excess" at the beginning is trimmed
            if (Result.Count > Selection.BarsCount)
            {
                Result = Result.Skip(Math.Max(0, Result.Count - Selection.BarsCount)).ToList();
            }
        }
        else
        {
            // Each bar date is treated as local time and rewritten as UTC through BarInterface, so
            // it can be compared with the UTC start time below.
            foreach (var item in Result)
            {
                BarInterface bar = item;
                var dt = bar.Date;
                // The kind is set to Unspecified because TimeZoneInfo.ConvertTime throws when a
                // date's Kind disagrees with the source zone it is given.
                dt = DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
                bar.Date = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local, TimeZoneInfo.Utc);
            }

            // The Unspecified kind is written back onto the caller's Selection, because the
            // parameter is passed by ref.
            Selection.FirstBarDateTime = DateTime.SpecifyKind(Selection.FirstBarDateTime, DateTimeKind.Unspecified);
            var initialDateTime = TimeZoneInfo.ConvertTime(Selection.FirstBarDateTime, TimeZoneInfo.Local, TimeZoneInfo.Utc);

            // Bars that are earlier than Selection.FirstBarDateTime are the "Excess" and are trimmed
            var i = 0;
            var index = 0;

            // The scan assumes the bars are in ascending date order and stops at the first bar on
            // or after the start. A null entry counts as MinValue and is trimmed. For example,
            // with a start of 10:00 and bars at 09:00, 09:30 and 10:00, i ends at 2.
            while (index < Result.Count)
            {
                var date = Result[index] == null ? DateTime.MinValue : Result[index].Date;
                if (date >= initialDateTime)
                    break;

                i++;
                index++;
            }

            if (i > 0)
                Result = Result.Skip(i).ToList();

            // After trimming, the dates go back to local time, so every returned bar is local
            // again.
            foreach (var item in Result)
            {
                BarInterface bar = item;
                var dt = DateTime.SpecifyKind(bar.Date, DateTimeKind.Unspecified);
                bar.Date = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Utc, TimeZoneInfo.Local); // Time conversion from UTC format to local time
            }
        }

        return Result;
    }

    /// <summary>
    /// Returns a new list of the same bars with each Date passed through
    /// BarTimeAligner.AlignBarTime for the given timeframe in seconds.
    /// </summary>
    private static List<Bar>? AdjustBarDates(List<Bar> bars, int timeframeSeconds)
    {
        var aligner = new BarTimeAligner();
        aligner.timeframeSeconds = timeframeSeconds;
        Func<DateTime, DateTime> adjustDate = aligner.AlignBarTime;

        var result = new List<Bar>(bars);
        for (var i = 0; i < result.Count; i++)
        {
            BarInterface bar = result[i];
            bar.Date = adjustDate(bar.Date);
        }
        return result;
    }
    /// <summary>
    /// Sets duration to the chosen unit size in minutes or hours (1 for the other periodicities)
    /// and returns the bar-size string. A periodicity not listed here keeps Interval.ToString().
    /// </summary>
    private static string NormalizeBarSize(ChartSelection Selection, ref int duration)
    {
        duration = 1;
        var barSize = Selection.Interval.ToString();

        switch (Selection.Periodicity)
        {
            case Periodicity.Ticks:
            case Periodicity.Second:
                barSize = ProgressForm.DecodeString(10L, 2, 1883872033);
                break;

            case Periodicity.Minutely:
                duration = 1;
                var validMinutes = HistoryValidMinutes;

                // The last entry that divides Interval wins. For example, Interval 15 with entries
                // 1, 5, 15 gives "15_MINS". The list's 0 divides nothing.
                for (var i = 0; i < validMinutes.Length; i++)
                {
                    var interval = validMinutes[i];
                    if (interval != 0 && Selection.Interval % interval == 0)
                    {
                        duration = interval;
                    }
                }
                // A duration of 1 gives "1_MIN", and 5 gives "5_MINS".
                barSize = duration + (duration == 1 ? @"_MIN" : @"_MINS");
                break;

            case Periodicity.Hourly:
                duration = 1;
                var validHours = HistoryValidHours;

                for (var i = 0; i < validHours.Length; i++)
                {
                    var interval = validHours[i];
                    // This follows the same rule as the minute case: the last entry that divides
                    // Interval becomes the duration.
                    if (Selection.Interval % interval == 0)
                    {
                        duration = interval;
                    }
                }

                barSize = duration + (duration == 1 ? @"_HOUR" : @"_HOURS");
                break;

            case Periodicity.Range:
            case Periodicity.Daily:
                barSize = ChartOrderForm.DecodeResourceString(null, 32552099, 2, 15L);
                break;

            case Periodicity.Weekly:
                barSize = IBAccountParametersPanel.DecodeString(417367050, 'k', 2);
                break;

            case Periodicity.Monthly:
                barSize = ctlBookSettings.DecryptString(6, 1650087170, null);
                break;
        }

        return barSize;
    }

    /// <summary>
    /// DURATION_STR : legal values: "<integer> S|D|W|M|Y"
    /// </summary>
    private static string NormalizeDuration(ChartSelection Selection, int duration)
    {
        // maxCount is the upper bound on the number of years in any duration string that is built
        // here.
        var maxCount = MAX_ITEMS_PER_INSERT;

        // For some symbols, the maximum range should be reduced
        if (string.Equals(Selection.SymbolSelection.Symbol, @"ES")
            && string.Equals(Selection.SymbolSelection.Exchange, @"globex")
            && string.Equals(Selection.SymbolSelection.SecurityType, @"FUT"))
            maxCount = 6;

        // The bar count is capped at HISTORY_REQUEST_MAX_BARS_COUNT before any span is estimated.
        var count = Math.Min(Selection.BarsCount, HISTORY_REQUEST_MAX_BARS_COUNT);

        switch (Selection.Periodicity)
        {
            case Periodicity.Minutely:
                // The span assumes a 480-minute trading day. count / barsPerDay is integer
                // division, and the 7/5 factor turns trading days into calendar days. For example,
                // duration 5 gives 96 bars per day, and 1000 bars gives 10 days, then 14 calendar
                // days and 0 months, so the result is "15 D".
                var barsPerDay = 480 / duration;
                var numberOfDays = (int)Math.Ceiling(count / barsPerDay * 7d / 5d);
                var numberOfMonths = (int)Math.Floor(numberOfDays / 30d);
                if (numberOfMonths < 1)
                    return $"{numberOfDays + 1} D";

                numberOfMonths = Math.Max(1, numberOfMonths);
                if (numberOfMonths < 12)
                    return string.Format(OptionChainSelectionSnapshot.DecodeTypeString(typeof(DurationFormatter), 838804160, 'P', 8), numberOfMonths);

                // The month count is rounded up to whole years and kept between 1 and maxCount.
                var numberOfYears = (int)Math.Ceiling(numberOfMonths / 12d);
                numberOfYears = Math.Max(numberOfYears, 1);
                numberOfYears = Math.Min(numberOfYears, maxCount);

                return string.Format(ProgressForm.DecodeString(7L, 6, 1883872042), numberOfYears);

            case Periodicity.Hourly:
                // The span assumes an 8-hour trading day. The calendar-day estimate is divided by
                // MAX_ITEMS_PER_INSERT to give months, with at least 1.
                var barsPerDayForChart = 8 / duration;
                var numberOfMonthsForChart = (int)Math.Ceiling(count / barsPerDayForChart * 7d / 5d) / MAX_ITEMS_PER_INSERT;
                numberOfMonthsForChart = Math.Max(1, numberOfMonthsForChart);
                if (numberOfMonthsForChart < 12)
                    return string.Format(OptionChainSelectionSnapshot.DecodeTypeString(typeof(BarSizeFormatter), 838804160, '\u008F', 8), numberOfMonthsForChart);

                var numberOfYearsForChart = (int)Math.Ceiling(numberOfMonthsForChart / 12d);
                numberOfYearsForChart = Math.Max(numberOfYearsForChart, 1);
                numberOfYearsForChart = Math.Min(numberOfYearsForChart, maxCount);

                return string.Format(ProgressForm.DecodeString(12L, 0, 1883872044), numberOfYearsForChart);

            case Periodicity.Range:
            case Periodicity.Daily:
                // The span assumes about 220 daily bars per year. For example, 500 bars gives
                // ceil(2.27) = 3, so "3 Y" when maxCount is at least 3.
                var numberOfYearsDay = (int)Math.Ceiling(count / 220d);
                numberOfYearsDay = Math.Max(numberOfYearsDay, 1);
                numberOfYearsDay = Math.Min(numberOfYearsDay, maxCount);

                return $"{numberOfYearsDay} Y";

            case Periodicity.Weekly:
                // The span assumes 50 weekly bars per year, rounded up and clamped to between 1
                // and maxCount.
                var numberOfYearsWeek = (int)Math.Ceiling(count / 50d);
                numberOfYearsWeek = Math.Max(numberOfYearsWeek, 1);
                numberOfYearsWeek = Math.Min(numberOfYearsWeek, maxCount);

                return $"{numberOfYearsWeek} Y";

            case Periodicity.Monthly:
                // Monthly bars use 10 bars per year for the estimate, with the same clamp.
                var numberOfYearsMonth = (int)Math.Ceiling(count / 10d);
                numberOfYearsMonth = Math.Max(numberOfYearsMonth, 1);
                numberOfYearsMonth = Math.Min(numberOfYearsMonth, maxCount);

                return $"{numberOfYearsMonth} Y";

            default:
                // Ticks, Second and any other periodicity not handled above get one fixed duration
                // string.
                return OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589942638, 3);
        }
    }
}
