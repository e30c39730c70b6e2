/*
 * Groups the bars of an indicator's series into consecutive periods and builds one profile per
 * period through BuildProfile. BuildTpoProfiles and BuildTpoPeriodsFrom split on day changes, and
 * BuildTpoPeriods splits on changes of the number GetIsoWeekOfYear returns. In all three builders,
 * bars that LoadTradingHours marks as outside the session are skipped. Each group is passed on
 * with the series index of its first bar. FindPeriodStart and FindPeriodEnd supply the first index
 * to scan, so the bars of the series' first day or week are left out.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;

namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        /// <summary>
        /// Returns the index of the first bar whose calendar date is later than the first bar's
        /// day, with that bar's date in startDate, or -1. For example, with bars at Mon 09:30, Mon
        /// 10:00 and Tue 09:30, index 1 is skipped and 2 is returned with Tue 09:30.
        /// </summary>
        private static int FindPeriodStart(AverageTrueRangeIndicator indicator, out DateTime startDate)
        {
            // DateTime.MaxValue is what callers receive whenever -1 is returned.
            startDate = DateTime.MaxValue;
            DataFeed.BarSerie series = indicator?.GetLineWidth();
            int num = series == null ? 0 : OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(series, '\u014E', 327);
            // Fewer than two bars leaves nothing after index 0 to compare against, so no later day
            // can exist.
            if (num < 2) return -1;
            DataFeed.BarInterface first = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), 0, '\u0121', 360);
            if (first == null) return -1;
            DateTime firstDate = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(first, '\u02DC', '\u02D4');
            DateTime firstDay = ChartCursorHandler.GetDatePart(ref firstDate, 461, 453);
            for (int pos = 1; pos < num; pos++)
            {
                DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), pos, '3', 122);
                if (bar == null) continue;
                DateTime barDate = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(bar, '\u039E', '\u0396');
                // Bars on the same day as the first bar, or earlier, are skipped, and null bars
                // are skipped too.
                if (barDate.Date <= firstDay) continue;
                startDate = barDate;
                return pos;
            }
            return -1;
        }
        /// <summary>
        /// Returns the index of the first bar whose GetIsoWeekOfYear number differs from the first
        /// bar's, with that bar's date in startDate, or -1 under the same rules as FindPeriodStart.
        /// </summary>
        private static int FindPeriodEnd(AverageTrueRangeIndicator indicator, out DateTime startDate)
        {
            startDate = DateTime.MaxValue;
            DataFeed.BarSerie series = indicator?.GetLineWidth();
            int num = series == null ? 0 : OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(series, '\u0235', 572);
            if (num < 2) return -1;
            DataFeed.BarInterface first = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), 0, '\u036A', 803);
            if (first == null) return -1;
            int firstWeek = DateTimeConversions.GetIsoWeekOfYear(ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(first, '\u00C9', '\u00C1'));
            for (int pos = 1; pos < num; pos++)
            {
                DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), pos, '\u00B3', 250);
                if (bar == null) continue;
                DateTime barDate = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(bar, '\u03DD', '\u03D5');
                // Only the week number is compared, so any bar with a different number ends the
                // scan.
                if (DateTimeConversions.GetIsoWeekOfYear(barDate) == firstWeek) continue;
                startDate = barDate;
                return pos;
            }
            return -1;
        }
        /// <summary>
        /// Builds one profile per trading day, starting after the series' first day. It returns
        /// null when the symbol selection compares equal to null or when no later day exists.
        /// </summary>
        private static List<PageCache2> BuildTpoProfiles(AverageTrueRangeIndicator indicator, TPOParameters parameters,
                                            double step)
        {
            SymbolSelection symbolSelection = indicator?.GetSecondaryColor()?.SymbolSelection;
            if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 879, '\u0320')) return null;
            DataFeed.BarSerie series = indicator?.GetLineWidth();
            int num = series == null ? 0 : OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(series, '\u00CD', 196);
            // Scanning begins at the first bar of the second day, so the first day never forms a
            // profile.
            int startBar = FindPeriodStart(indicator, out var startsDate);
            if (startBar < 0) return null;
            List<PageCache2> result = new List<PageCache2>();
            List<DataFeed.BarInterface> list = new List<DataFeed.BarInterface>();
            // value holds the day of the group being collected and is compared with each
            // in-session bar's day.
            DateTime value = ChartCursorHandler.GetDatePart(ref startsDate, 134, 142);
            // These locals are passed by ref on every iteration, so each LoadTradingHours call
            // sees what the previous call left in them.
            TimeSpan sessionStart = default(TimeSpan);
            TimeSpan sessionEnd = default(TimeSpan);
            bool inSession = false;
            for (int pos = startBar; pos < num; pos++)
            {
                DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), pos, '\u0288', 705);
                if (bar == null) continue;
                DateTime barDate = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(bar, '\u03FF', '\u03F7');
                SeriesIndicator.LoadTradingHours<SymbolSelection>(symbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 652, 680);
                // An out-of-session bar neither closes the current group nor joins it.
                if (!inSession) continue;
                barDate = ChartCursorHandler.GetDatePart(ref barDate, 648, 640);
                // When the bar's day is after the group's day, the collected bars become a profile
                // and a new group starts at this bar.
                if (VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(barDate, value, 77, 68))
                {
                    // A profile that comes back null is dropped and does not appear in the result.
                    PageCache2 profile = BuildProfile(list, startBar, indicator, parameters, step);
                    if (profile != null) result.Add(profile);
                    // A new list is created rather than clearing this one, so the list just handed
                    // to BuildProfile is not changed afterwards.
                    list = new List<DataFeed.BarInterface>();
                    value = barDate;
                    startBar = pos;
                }
                list.Add(bar);
            }
            // Bars still collected when the loop ends form the last profile.
            PageCache2 item = BuildProfile(list, startBar, indicator, parameters, step);
            if (item != null)
            {
                // Only the newest profile is marked locked, and if the final group yields null,
                // the previous profile is locked instead.
                item.IsLocked = true;
                result.Add(item);
            }
            else if (result.Count > 0)
            {
                result[result.Count - 1].IsLocked = true;
            }
            return result;
        }
        /// <summary>
        /// Works like BuildTpoProfiles but splits the bars on changes of GetIsoWeekOfYear's number,
        /// starting after the series' first week.
        /// </summary>
        private static List<PageCache2> BuildTpoPeriods(AverageTrueRangeIndicator indicator, TPOParameters parameters,
                                            double step)
        {
            SymbolSelection symbolSelection = indicator?.GetSecondaryColor()?.SymbolSelection;
            if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 195, '\u008C')) return null;
            DataFeed.BarSerie series = indicator?.GetLineWidth();
            int num = series == null ? 0 : OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(series, '\u0121', 296);
            int startBar = FindPeriodEnd(indicator, out var startsDate);
            if (startBar < 0) return null;
            List<PageCache2> result = new List<PageCache2>();
            List<DataFeed.BarInterface> list = new List<DataFeed.BarInterface>();
            // week starts as the number of the bar FindPeriodEnd found, so that bar opens the
            // first group without triggering a split.
            int week = DateTimeConversions.GetIsoWeekOfYear(startsDate);
            TimeSpan sessionStart = default(TimeSpan);
            TimeSpan sessionEnd = default(TimeSpan);
            bool inSession = false;
            for (int pos = startBar; pos < num; pos++)
            {
                DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), pos, '\u0309', 832);
                if (bar == null) continue;
                DateTime barDate = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(bar, '\u01C7', '\u01CF');
                SeriesIndicator.LoadTradingHours<SymbolSelection>(symbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 512, 548);
                if (!inSession) continue;
                int barWeek = DateTimeConversions.GetIsoWeekOfYear(barDate);
                // Any change of the number closes the group, whether it goes up or wraps around.
                if (barWeek != week)
                {
                    PageCache2 profile = BuildProfile(list, startBar, indicator, parameters, step);
                    if (profile != null) result.Add(profile);
                    list = new List<DataFeed.BarInterface>();
                    week = barWeek;
                    startBar = pos;
                }
                list.Add(bar);
            }
            // In this builder, no profile is marked IsLocked.
            PageCache2 item = BuildProfile(list, startBar, indicator, parameters, step);
            if (item != null) result.Add(item);
            return result;
        }
        /// <summary>
        /// Splits bars into daily profiles like BuildTpoProfiles, but starts at a caller-given
        /// index instead of skipping the first day. It returns null for an index outside 0 to count
        /// minus one.
        /// </summary>
        private static List<PageCache2> BuildTpoPeriodsFrom(AverageTrueRangeIndicator indicator, TPOParameters parameters,
            int startIndex, double step)
        {
            SymbolSelection symbolSelection = indicator?.GetSecondaryColor()?.SymbolSelection;
            if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 355, '\u012C')) return null;
            DataFeed.BarSerie series = indicator?.GetLineWidth();
            int num = series == null ? 0 : OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(series, 'y', 112);
            if (startIndex >= num || startIndex < 0) return null;
            List<PageCache2> result = new List<PageCache2>();
            List<DataFeed.BarInterface> list = new List<DataFeed.BarInterface>();
            // The group's anchor date is taken from the bar at startIndex itself, so that bar's
            // day forms the first group.
            DateTime value = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), startIndex, '\u02A5', 748), '\u0373', '\u037B');
            int startBar = startIndex;
            TimeSpan sessionStart = default(TimeSpan);
            TimeSpan sessionEnd = default(TimeSpan);
            bool inSession = false;
            for (int pos = startIndex; pos < num; pos++)
            {
                DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), pos, '\u000E', 71);
                if (bar == null) continue;
                DateTime barDate = ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(bar, '\u03C0', '\u03C8');
                SeriesIndicator.LoadTradingHours<SymbolSelection>(symbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 382, 346);
                if (!inSession) continue;
                barDate = ChartCursorHandler.GetDatePart(ref barDate, 593, 601);
                // From here on, grouping, null-dropping and list replacement follow
                // BuildTpoProfiles.
                if (VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(barDate, value, 663, 670))
                {
                    PageCache2 profile = BuildProfile(list, startBar, indicator, parameters, step);
                    if (profile != null) result.Add(profile);
                    list = new List<DataFeed.BarInterface>();
                    value = barDate;
                    startBar = pos;
                }

                list.Add(bar);
            }
            // As in BuildTpoProfiles, the last profile, or the previous one if the last group
            // yields null, is marked locked.
            PageCache2 item = BuildProfile(list, startBar, indicator, parameters, step);
            if (item != null)
            {
                item.IsLocked = true;
                result.Add(item);
            }
            else if (result.Count > 0)
            {
                result[result.Count - 1].IsLocked = true;
            }
            return result;
        }
    }
}
