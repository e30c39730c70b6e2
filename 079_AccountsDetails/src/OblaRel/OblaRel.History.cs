/*
 * Builds a list of price bars for a chart selection from a series feed, returning null with an
 * error string when anything fails. Most periodicities turn the selection into subscription
 * parameters and then read one series request, mapping ticks or candles into bars. Volume and
 * daily-volume charts instead call GetHistory recursively for up to five finer timeframes, merge
 * the results and re-cut them into bars that each hold a fixed amount of volume. All paths sort
 * the bars and then either keep only the newest BarsCount bars or, when a first bar time is set,
 * filter by it after converting dates to UTC and back to local time.
 */
using XRemoting.Series;
using XRemoting.Flow;
using XRemoting.Data;
using System;
using System.Collections.Generic;
using System.Linq;

using AccountsDetails;
using DataFeed;
using zalneBex;
using Tick = XRemoting.Series.Tick;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        /// <summary>
        /// Returns null on failure with Error set, and a sorted bar list on success; Error starts
        /// empty, so on a successful return it holds no message, or, for volume charts, a message
        /// left by one of the recursive sub-requests.
        /// </summary>
        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            // Error is assigned before the try so every return path, including the catch, leaves
            // the out parameter set.
            Error = string.Empty;
            try
            {
                // Both helper checks are handed the selection (or its symbol selection) together
                // with null; when either holds, the method stops before anything reads
                // Selection.SymbolSelection.Symbol below.
                if (SymbolSelectionControl.ChartSelectionsEqual<ChartSelection, ChartSelection>(Selection, null, 568, 576)
                    || BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(Selection.SymbolSelection, null, 'M', 4))
                {
                    Error = ComponentHelpers.ResolveCachedString(1714044646, 8, null);
                    return null;
                }

                var Symbol = string.Empty;
                var Exchange = string.Empty;
                // ExtractSymbol fills Symbol and Exchange from the selection's symbol; if it
                // reports failure, no request is built.
                if (!ExtractSymbol(Selection.SymbolSelection.Symbol, out Symbol, out Exchange))
                {
                    Error = BrokerOrderForm.DecodeString(7, typeof(OblaRel), 1185399799, 1);
                    return null;
                }

                // Ticks and candles are appended to rv later, and the volume branch replaces it
                // with its own aggregated list.
                var rv = new List<Bar>();
                // Periodicity value divided by 60 gives the minute frame used only by the minute
                // and hour case; integer division, so 300 gives 5 and 3600 gives 60.
                var MinutesFrame = global::OblaRel.Properties.Resources.GetChartPeriodicity<ChartSelection>(Selection, 416, '\u01B8') / 60;
                var ToDate = StrategyParametersForm.GetCurrentTime(102, ' ');
                var Key = new InstrumentKey(Exchange, Symbol);
                // Parameters is configured step by step here and in the switch; for volume charts
                // it is never sent, because those skip the series request.
                var Parameters = new AdditionalSubscriptionParameters();
                SymbolSelectionControl.SetSeriesInterpolated<AdditionalSubscriptionParameters>(Parameters, true, 194, 194);
                // Default range is built from today's date part offset by 1, with daily range
                // times spanning the whole day; each periodicity below overwrites the series dates
                // with its own lookback.
                var Today = AccountTabsControl.GetDatePart(ref ToDate, 934, 932);
                LoginPanel.SetSeriesDates<AdditionalSubscriptionParameters>(Parameters, SymbolGridPanel.OffsetDateTime(ref Today, 1d, 746, 669), 262, '\u0113');
                ComponentHelpers.ApplyDailyRangeTimes<AdditionalSubscriptionParameters>(Parameters, new TimeSpan(0, 0, 0), 215, 150);
                ComponentHelpers.ApplyDailyRangeTimes<AdditionalSubscriptionParameters>(Parameters, new TimeSpan(23, 59, 59), 449, 387);

                // Each case sets the series type and a start date far enough back to cover
                // BarsCount bars; the year lookbacks round down then add one extra year.
                switch (Selection.Periodicity)
                {
                    case Periodicity.Monthly:
                        SymbolSelectionForm.SetSeriesType<AdditionalSubscriptionParameters>(Parameters, SeriesType.Month, '\u03D1', 933);
                        SymbolSelectionControl.SetSeriesInterpolated<AdditionalSubscriptionParameters>(Parameters, false, 708, 708);
                        // Assuming about 12 bars per year, 24 bars gives 24 / 12 + 1 = 3 years
                        // back.
                        LoginPanel.SetSeriesDates<AdditionalSubscriptionParameters>(Parameters, ComponentHelpers.AddYearsToDate(ref ToDate, -(Selection.BarsCount / 12 + 1), 443, 447), 835, '\u0355');
                        break;
                    case Periodicity.Weekly:
                        SymbolSelectionForm.SetSeriesType<AdditionalSubscriptionParameters>(Parameters, SeriesType.Week, '\u01EA', 414);
                        SymbolSelectionControl.SetSeriesInterpolated<AdditionalSubscriptionParameters>(Parameters, false, 269, 269);
                        // Assuming about 52 bars per year, 100 bars gives 100 / 52 + 1 = 2 years
                        // back.
                        LoginPanel.SetSeriesDates<AdditionalSubscriptionParameters>(Parameters, ComponentHelpers.AddYearsToDate(ref ToDate, -(Selection.BarsCount / 52 + 1), 472, 476), 510, '\u01E8');
                        break;
                    case Periodicity.Daily:
                        SymbolSelectionForm.SetSeriesType<AdditionalSubscriptionParameters>(Parameters, SeriesType.Day, '\u0327', 851);
                        SymbolSelectionControl.SetSeriesInterpolated<AdditionalSubscriptionParameters>(Parameters, false, 934, 934);
                        // Assuming about 250 trading days per year, 300 bars gives 300 / 250 + 1 =
                        // 2 years back.
                        LoginPanel.SetSeriesDates<AdditionalSubscriptionParameters>(Parameters, ComponentHelpers.AddYearsToDate(ref ToDate, -(Selection.BarsCount / 250 + 1), 742, 738), 226, '\u00F4');
                        break;
                    case Periodicity.Minutely:
                    case Periodicity.Hourly:
                        SymbolSelectionForm.SetSeriesType<AdditionalSubscriptionParameters>(Parameters, SeriesType.Minute, '\u01D7', 419);
                        BrokerOrderForm.SetMinutesFrame<AdditionalSubscriptionParameters>(Parameters, MinutesFrame, '\u01DC', 481);
                        // Lookback is MinutesFrame times BarsCount times 20, leaving room for
                        // gaps; a 5-minute frame with 100 bars gives an offset of -(5 * 2000) =
                        // -10000.
                        LoginPanel.SetSeriesDates<AdditionalSubscriptionParameters>(Parameters, SymbolGridPanel.OffsetDateTime(ref ToDate, -(MinutesFrame * (Selection.BarsCount * 20)), 449, 441), 702, '\u02A8');
                        break;
                    case Periodicity.Ticks:
                        SymbolSelectionControl.SetSeriesInterpolated<AdditionalSubscriptionParameters>(Parameters, false, 887, 887);
                        SymbolSelectionForm.SetSeriesType<AdditionalSubscriptionParameters>(Parameters, SeriesType.Ticks, '\u015C', 296);
                        // Tick requests look back a fixed two months regardless of BarsCount.
                        LoginPanel.SetSeriesDates<AdditionalSubscriptionParameters>(Parameters, NamedEntry.AddMonthsToDate(ref ToDate, -2, 241, 156), 247, '\u00E1');
                        // Tick cap leaves three bars of margin: 100 bars of 5 ticks asks for (100
                        // + 3) * 5 = 515 ticks.
                        ProgressForm.SetMaxTradeExecutionsTicks<AdditionalSubscriptionParameters>(Parameters, (Selection.BarsCount + 3) * Selection.Interval, 924, '\u03EA');
                        break;
                    case Periodicity.Volume:
                    case Periodicity.DailyVolume:
                        var Values = new List<Bar>[5];
                        // Volume target is five times the volume the chart needs: Interval 1000
                        // and BarsCount 50 give 250000.
                        long RequestEnoughCount = Selection.Interval * Selection.BarsCount * 5;
                        double Count = 0;
                        // Timeframes go from ticks to daily, so finer data is fetched first and
                        // coarser data only while the summed volume is still too small.
                        for (int i = 0; i < 5; i++)
                        {
                            // Each sub-selection shares the symbol and asks for up to 100000 bars;
                            // because its periodicity is never Volume or DailyVolume, the
                            // recursion below is only one level deep.
                            var TimeFrameSelected = new ChartSelection
                            {
                                SymbolSelection = Selection.SymbolSelection,
                                BarsCount = 100000
                            };
                            switch (i)
                            {
                                case 0:
                                    TimeFrameSelected.Periodicity = Periodicity.Ticks;
                                    TimeFrameSelected.Interval = 1;
                                    break;
                                case 1:
                                    TimeFrameSelected.Periodicity = Periodicity.Minutely;
                                    TimeFrameSelected.Interval = 1;
                                    break;
                                case 2:
                                    TimeFrameSelected.Periodicity = Periodicity.Minutely;
                                    TimeFrameSelected.Interval = 5;
                                    break;
                                case 3:
                                    TimeFrameSelected.Periodicity = Periodicity.Minutely;
                                    TimeFrameSelected.Interval = 30;
                                    break;
                                case 4:
                                    TimeFrameSelected.Periodicity = Periodicity.Daily;
                                    TimeFrameSelected.Interval = 1;
                                    break;
                            }
                            string TimeFrameError;
                            Values[i] = GetHistory(TimeFrameSelected, out TimeFrameError, HistoryContextID);
                            // Depending on the helper check, a sub-request's error replaces Error,
                            // so a later timeframe's message can overwrite an earlier one even
                            // when other timeframes returned data.
                            if (!LoginPanel.HasValueOrFile<string>(TimeFrameError, 'D', 'u'))
                                Error = TimeFrameError;
                            // Failed sub-requests leave a null slot, and slots after an early
                            // break also stay null, so the merge receives an array with possible
                            // nulls.
                            if (Values[i] != null)
                                Count += Values[i].Select(d => d.Volume).Sum();
                            // Once the accumulated volume passes the target, coarser timeframes
                            // are not requested.
                            if (Count > RequestEnoughCount)
                                break;
                        }

                        var MergedValues = BarSerieInterface.MergeMultiTimeFrame(Values);
                        // An empty merge is treated as failure for the whole volume request.
                        if (MergedValues == null || MergedValues.Count < 1)
                        {
                            Error = AccountTabsControl.LookupString(null, 1, 1658870828, null);
                            return null;
                        }

                        var AggregatedVolume = new List<Bar>();
                        // Seed bar has date MinValue, open 0, high negative infinity and low
                        // positive infinity, so the first price always replaces high and low.
                        BarInterface CurrentBarVolume = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
                        foreach (Bar BarVolume in MergedValues)
                        {
                            // Only for DailyVolume, and only after the current bar has a date (the
                            // helper compares it with MinValue), the day parts of the current and
                            // incoming bars are compared; when that check holds, the running bar
                            // is closed and a new one copied from the incoming bar starts with
                            // zero volume, so a bar does not span two days.
                            if (ProgressForm.CompareDateTimes(SymbolSelectionForm.GetBarDate<BarInterface>(CurrentBarVolume, '\u008F', 253), DateTime.MinValue, '\u01BA', 454)
                                && Selection.Periodicity == Periodicity.DailyVolume)
                            {
                                var CurrentDate = SymbolSelectionForm.GetBarDate<BarInterface>(CurrentBarVolume, '\u01B1', 451);
                                var CurrentDay = AccountTabsControl.GetDatePart(ref CurrentDate, 699, 697);
                                var BarDate = SymbolSelectionForm.GetBarDate<BarInterface>(BarVolume, '\u017E', 268);
                                if (ProgressForm.CompareDateTimes(CurrentDay, AccountTabsControl.GetDatePart(ref BarDate, 1, 3), '\u0370', 780))
                                {
                                    AggregatedVolume.Add((Bar)CurrentBarVolume);
                                    CurrentBarVolume = new Bar(BarVolume);
                                    CurrentBarVolume.Volume = 0;
                                }
                            }

                            // Running bar takes each incoming bar's date and close price; a first
                            // value still below epsilon (the seed's 0) is set to that price, high
                            // and low are widened, the close is updated and the incoming volume is
                            // added.
                            AccountTabsControl.SetBarDate<BarInterface>(CurrentBarVolume, SymbolSelectionForm.GetBarDate<BarInterface>(BarVolume, '\u00BC', 206), 236, '\u00DA');
                            var Price = BalanceGridControl.GetBarClose<BarInterface>(BarVolume, 1022, 942);
                            if (frmMIFID2.GetBarValue<BarInterface>(CurrentBarVolume, '\u02E2', 689) < double.Epsilon)
                                NamedEntry.SetBarValues<BarInterface>(CurrentBarVolume, Price, 943, '\u03D3');
                            ComponentHelpers.SetHighPrice<BarInterface>(CurrentBarVolume, ComponentHelpers.MaxOfPair(Price, frmMIFID2.GetBarValue<BarInterface>(CurrentBarVolume, '\u02F3', 679), 488, '\u018D'), 436, '\u01E1');
                            AccountTabsControl.SetBarLow<BarInterface>(CurrentBarVolume, NamedEntry.MinValue(Price, ComponentHelpers.GetBarValue<BarInterface>(CurrentBarVolume, 618, 604), 287, 328), '\u013F', '\u0119');
                            NamedEntry.SetBarValues<BarInterface>(CurrentBarVolume, Price, 238, '\u0093');
                            NamedEntry.SetBarValues<BarInterface>(CurrentBarVolume, ComponentHelpers.GetBarValue<BarInterface>(CurrentBarVolume, 186, 143) + ComponentHelpers.GetBarValue<BarInterface>(BarVolume, 14, 59), 56, 'F');

                            // While the running volume exceeds Interval, a full bar of exactly
                            // Interval is emitted and the excess is carried into a new bar at the
                            // current price; with Interval 1000 and 2500 accumulated, two bars of
                            // 1000 are emitted and 500 carries over.
                            while (ComponentHelpers.GetBarValue<BarInterface>(CurrentBarVolume, 303, 282) > Selection.Interval)
                            {
                                var RemainingVolume = ComponentHelpers.GetBarValue<BarInterface>(CurrentBarVolume, 933, 912) - Selection.Interval;
                                NamedEntry.SetBarValues<BarInterface>(CurrentBarVolume, Selection.Interval, 239, '\u0091');
                                AggregatedVolume.Add((Bar)CurrentBarVolume);
                                // Carried bar uses the current price for open, high, low and
                                // close, since the split happens inside a single incoming bar.
                                CurrentBarVolume = new Bar(SymbolSelectionForm.GetBarDate<BarInterface>(BarVolume, '\u03DA', 936), Price, Price, Price, Price, RemainingVolume, 1L);
                            }
                        }

                        // Any partially filled bar is kept as the last bar once its date has been
                        // set by the date check.
                        if (ProgressForm.CompareDateTimes(SymbolSelectionForm.GetBarDate<BarInterface>(CurrentBarVolume, '\u00C1', 179), DateTime.MinValue, '\u0225', 601))
                        {
                            AggregatedVolume.Add((Bar)CurrentBarVolume);
                        }

                        rv = AggregatedVolume;
                        break;
                }

                // Volume charts have already built rv, so only the other periodicities send the
                // series request built from Key and Parameters.
                if (Selection.Periodicity != Periodicity.Volume && Selection.Periodicity != Periodicity.DailyVolume)
                {
                    // A null result from the series request is reported as an error rather than as
                    // an empty history.
                    var Updates = global::OblaRel.Properties.Resources.GetSerie<InstrumentKey, AdditionalSubscriptionParameters>(Key, Parameters, default(SubscribeUpdateModes), 140, '\u00E3');
                    if (Updates == null)
                    {
                        Error = AccountTabsControl.LookupString(null, 8, 1658870821, null);
                        return null;
                    }

                    if (Selection.Periodicity == Periodicity.Ticks)
                    {
                        foreach (Tick TickItem in Updates)
                        {
                            // Null entries and frames that fail the validity check are skipped;
                            // each remaining tick becomes a bar whose price fields are read from
                            // the tick and whose volume comes from the frame.
                            if (TickItem == null)
                                continue;
                            if (!NamedEntry.IsFrameValid<Frame>(TickItem, 46, 28))
                                continue;
                            rv.Add(new Bar(
                                AccountsDetails.FeedHelpers.GetFrameTimestamp<Frame>(TickItem, '\u030F', 792),
                                ProgressForm.GetTickValue<Tick>(TickItem, 435, '\u01BA'),
                                ProgressForm.GetTickValue<Tick>(TickItem, 776, '\u0301'),
                                ProgressForm.GetTickValue<Tick>(TickItem, 594, '\u025B'),
                                ProgressForm.GetTickValue<Tick>(TickItem, 867, '\u036A'),
                                (long)StrategyParametersForm.GetFrameVolume<Frame>(TickItem, 445, 443)));
                        }

                        // With Interval 1 every tick stays its own bar; larger intervals group
                        // consecutive ticks.
                        if (Selection.Interval > 1)
                        {
                            // Ticks are sorted first so each group holds consecutive ticks in
                            // order.
                            rv.Sort();
                            var Aggregation = 0;
                            var AggregatedValues = new List<Bar>();
                            // Same seeding and price update as the volume path, but a bar closes
                            // after a fixed count of ticks instead of a volume amount.
                            BarInterface CurrentBar = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
                            foreach (Bar Value in rv)
                            {
                                AccountTabsControl.SetBarDate<BarInterface>(CurrentBar, SymbolSelectionForm.GetBarDate<BarInterface>(Value, '\u014B', 313), 318, '\u0108');
                                var Price = BalanceGridControl.GetBarClose<BarInterface>(Value, 519, 599);
                                if (frmMIFID2.GetBarValue<BarInterface>(CurrentBar, '\u01D6', 389) < double.Epsilon)
                                    NamedEntry.SetBarValues<BarInterface>(CurrentBar, Price, 546, '\u025E');
                                ComponentHelpers.SetHighPrice<BarInterface>(CurrentBar, ComponentHelpers.MaxOfPair(Price, frmMIFID2.GetBarValue<BarInterface>(CurrentBar, '\u03B2', 998), 148, '\u00F1'), 8, ']');
                                AccountTabsControl.SetBarLow<BarInterface>(CurrentBar, NamedEntry.MinValue(Price, ComponentHelpers.GetBarValue<BarInterface>(CurrentBar, 140, 186), 217, 142), '\u022D', '\u020B');
                                NamedEntry.SetBarValues<BarInterface>(CurrentBar, Price, 309, '\u0148');
                                NamedEntry.SetBarValues<BarInterface>(CurrentBar, ComponentHelpers.GetBarValue<BarInterface>(CurrentBar, 133, 176) + ComponentHelpers.GetBarValue<BarInterface>(Value, 748, 729), 526, '\u0270');

                                // Interval 3 with 7 ticks yields two bars with TickCount 3 and a
                                // final bar with TickCount 1.
                                Aggregation++;
                                if (Aggregation < Selection.Interval)
                                    continue;
                                BalanceGridControl.SetBarTickCount<BarInterface>(CurrentBar, Selection.Interval, 344, 267);
                                Aggregation = 0;
                                AggregatedValues.Add((Bar)CurrentBar);
                                CurrentBar = new Bar(DateTime.MinValue, 0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
                            }

                            // Leftover ticks form a final bar whose TickCount is the actual number
                            // of ticks gathered, not Interval.
                            if (ProgressForm.CompareDateTimes(SymbolSelectionForm.GetBarDate<BarInterface>(CurrentBar, '\u0355', 807), DateTime.MinValue, '\u0262', 542))
                            {
                                CurrentBar.TickCount = Aggregation;
                                AggregatedValues.Add((Bar)CurrentBar);
                            }

                            rv = AggregatedValues;
                        }
                    }
                    else
                    {
                        foreach (var UpdateObj1 in Updates)
                        {
                            // Non-candle updates are skipped; candle dates are moved to the end of
                            // their period so bars line up with period close.
                            var Candle1 = UpdateObj1 as Candle;
                            if (Candle1 == null)
                                continue;
                            var Date = Candle1.Datetimestamp;
                            switch (Selection.Periodicity)
                            {
                                case Periodicity.Daily:
                                    // Daily candles are stamped at 23:59:59 on their own day.
                                    Date = Candle1.Datetimestamp.Date.AddDays(1).AddSeconds(-1);
                                    break;
                                case Periodicity.Weekly:
                                    // Weekly candles advance to the next Saturday (a Saturday
                                    // stays put) and are stamped at 23:59:59 on that day.
                                    while (Date.DayOfWeek != DayOfWeek.Saturday)
                                        Date = Date.AddDays(1);
                                    Date = Date.Date.AddDays(1).AddSeconds(-1);
                                    break;
                                case Periodicity.Monthly:
                                    // Month end is the 1st at 23:59:59, plus one month, minus one
                                    // day; for a 30-day month this is day 30 at 23:59:59.
                                    var MonthEnd = new DateTime(Date.Year, Date.Month, 1, 23, 59, 59, 0).AddMonths(1);
                                    Date = MonthEnd.AddDays(-1);
                                    break;
                            }
                            rv.Add(new Bar(Date, Candle1.Open, Candle1.Max, Candle1.Min, Candle1.Close, (long)Candle1.Volume));
                        }
                    }
                }

                // Final sort covers all paths, so trimming and filtering below work on ascending
                // dates.
                rv.Sort();
                // Without a first bar time, the newest BarsCount bars are kept: 150 bars with
                // BarsCount 100 skips the oldest 50.
                if (Selection.FirstBarDateTime == DateTime.MinValue)
                {
                    if (rv.Count > Selection.BarsCount)
                        rv = rv.Skip(Math.Max(0, rv.Count - Selection.BarsCount)).ToList();
                    return rv;
                }

                // The null check falls back to the machine's local zone for converting bar dates.
                var TZ = TimeZoneInfo.FindSystemTimeZoneById(NamedEntry.DecodeString(1292040617, null, 5, 13));
                if (TZ == null)
                    TZ = TimeZoneInfo.Local;

                // Bar dates are overwritten in place, treated as times in TZ and converted to UTC
                // so they can be compared with the UTC first bar time.
                foreach (BarInterface BarItem in rv)
                {
                    var BarDate = DateTime.SpecifyKind(BarItem.Date, DateTimeKind.Unspecified);
                    BarItem.Date = TimeZoneInfo.ConvertTime(BarDate, TZ, TimeZoneInfo.Utc);
                }

                // First bar time is read as local time, unlike bar dates which are read in TZ; the
                // kind is cleared so ConvertTime accepts it as a time in the given source zone.
                Selection.FirstBarDateTime = DateTime.SpecifyKind(Selection.FirstBarDateTime, DateTimeKind.Unspecified);
                var FirstUTCBar = TimeZoneInfo.ConvertTime(Selection.FirstBarDateTime, TimeZoneInfo.Local, TimeZoneInfo.Utc);
                var BarsUTC = new List<Bar>();
                // Only bars at or after the first bar time remain; BarsCount is not applied on
                // this path.
                foreach (BarInterface BarUTC in rv)
                {
                    if (BarUTC.Date >= FirstUTCBar)
                        BarsUTC.Add((Bar)BarUTC);
                }

                rv = BarsUTC;

                // Kept bars are converted from UTC to local time, so returned dates end up local
                // rather than in TZ.
                foreach (BarInterface BarItem in rv)
                {
                    var BarDate = DateTime.SpecifyKind(BarItem.Date, DateTimeKind.Unspecified);
                    BarItem.Date = TimeZoneInfo.ConvertTime(BarDate, TimeZoneInfo.Utc, TimeZoneInfo.Local);
                }

                return rv;
            }
            catch (Exception e)
            {
                // Any exception becomes an error message and a null result after being logged,
                // matching the other failure returns.
                Error = e.Message;
                Logger.DFZenvirel.Error(e);
                return null;
            }
        }
    }
}
