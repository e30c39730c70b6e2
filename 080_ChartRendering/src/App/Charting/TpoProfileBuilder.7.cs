/*
 * Splits the chart's bars into per-session groups and turns each group into a PriceAggregator
 * profile through BuildProfile. FindBarIndex and FindBarIndexByRange find the first bar whose date
 * key differs from bar 0, so the leading partial session is left out. BuildTpoProfiles and
 * BuildTpoProfileList walk forward from that index, while BuildTpoProfilesForRange starts at an
 * index the caller gives. Bars that are null or that GetSessionHours reports as outside the
 * session are skipped. Whenever the day key changes, the gathered bars are flushed into a profile
 * and a new group starts at that index; the final group is flushed after the loop.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        /// <summary>
        /// Returns the index of the first bar whose calendar date is later than the value
        /// NormalizeTime gives for bar 0, and hands out that bar's date. Example: bars 0 to 2 fall
        /// on one day and bar 3 on the next, so the result is 3. Returns -1, with sessionStart left
        /// at DateTime.MaxValue, when the chart is null, there are fewer than two bars, bar 0 can't
        /// be read, or no later date is found.
        /// </summary>
        private static int FindBarIndex(CandleCursorHandler chart, out DateTime sessionStart)
        {
            // Set first so that every early return still leaves a defined out value.
            sessionStart = DateTime.MaxValue;
            if ((object)chart == null)
            {
                return -1;
            }
            BarSerieInterface series = chart.Bars();
            int num = (series != null) ? CandlesFootprintParameters.ႥႤ(series, 659, 'ʈ') : 0;
            // At least two bars are needed: bar 0 as the reference and one more to compare with
            // it.
            if (num < 2)
            {
                return -1;
            }
            DataFeed.BarInterface barInterface = OnPaintEventArgs.Ⴐ(chart.Bars(), 0, 'Ͽ', 922) as DataFeed.BarInterface;
            if (barInterface == null)
            {
                return -1;
            }
            DateTime firstDate = RealTimeVolumeRenderer.GetBarDate(barInterface, 'ˑ', 'ˎ');
            DateTime firstDay = KagiSeriesRenderer.NormalizeTime(ref firstDate, 533, 'ɿ');
            int result = -1;
            for (int num2 = 1; num2 < num; num2++)
            {
                DataFeed.BarInterface barInterface2 = OnPaintEventArgs.Ⴐ(chart.Bars(), num2, 'K', 46) as DataFeed.BarInterface;
                if (barInterface2 == null)
                {
                    // A null bar is skipped rather than ending the search.
                    continue;
                }
                DateTime dateTime = RealTimeVolumeRenderer.GetBarDate(barInterface2, '˄', '˛');
                if (dateTime.Date > firstDay)
                {
                    result = num2;
                    sessionStart = dateTime;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Works like FindBarIndex, but the comparison key is the int that NumberChecks.ႠႥ yields
        /// for each bar date. It returns the first bar whose key differs from bar 0's key, along
        /// with that bar's date. Returns -1 under the same guards, or when every readable bar
        /// shares bar 0's key.
        /// </summary>
        private static int FindBarIndexByRange(CandleCursorHandler chart, out DateTime sessionStart)
        {
            sessionStart = DateTime.MaxValue;
            if ((object)chart == null)
            {
                return -1;
            }
            BarSerieInterface series = chart.Bars();
            int num = (series != null) ? CandlesFootprintParameters.ႥႤ(series, 764, '˧') : 0;
            if (num < 2)
            {
                return -1;
            }
            DataFeed.BarInterface barInterface = OnPaintEventArgs.Ⴐ(chart.Bars(), 0, 'Ώ', 1002) as DataFeed.BarInterface;
            if (barInterface == null)
            {
                return -1;
            }
            // Key of bar 0, the reference that each later bar is tested against.
            int num2 = NumberChecks.ႠႥ(RealTimeVolumeRenderer.GetBarDate(barInterface, 'θ', 'Χ'));
            for (int i = 1; i < num; i++)
            {
                DataFeed.BarInterface barInterface2 = OnPaintEventArgs.Ⴐ(chart.Bars(), i, 'ß', 186) as DataFeed.BarInterface;
                if (barInterface2 != null)
                {
                    DateTime barDate = RealTimeVolumeRenderer.GetBarDate(barInterface2, 'ƪ', 'Ƶ');
                    if (NumberChecks.ႠႥ(barDate) != num2)
                    {
                        sessionStart = barDate;
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Builds one profile per session, starting at the index from FindBarIndex, so bars before
        /// the first date change are left out. Returns null when the chart, its symbol selection or
        /// a start index is missing. Otherwise it returns a list, which is empty if BuildProfile
        /// yields no PriceAggregator.
        /// </summary>
        private static List<PriceAggregator> BuildTpoProfiles(CandleCursorHandler chart, TPOParameters parameters, double priceStep)
        {
            if (chart == null)
            {
                return null;
            }
            SymbolSelection symbolSelection = chart.ChartSelection()?.SymbolSelection;
            if (symbolSelection == null)
            {
                return null;
            }
            BarSerieInterface series = chart.Bars();
            // Loop bound. If series is null it is 0, but FindBarIndex then returns -1 first.
            int count = (series != null) ? CandlesFootprintParameters.ႥႤ(series, 746, '˱') : 0;
            DateTime firstDate;
            int num = FindBarIndex(chart, out firstDate);
            if (num < 0)
            {
                return null;
            }
            List<PriceAggregator> list = new List<PriceAggregator>();
            List<DataFeed.BarInterface> list2 = new List<DataFeed.BarInterface>();
            // Day key of the group being collected, compared below with the key of each in-session
            // bar.
            DateTime currentDay = KagiSeriesRenderer.NormalizeTime(ref firstDate, 121, '\u0013');
            // Chart index of the first bar in the current group, passed to BuildProfile together
            // with the group.
            int profileStart = num;
            for (int i = num; i < count; i++)
            {
                DataFeed.BarInterface barInterface = OnPaintEventArgs.Ⴐ(chart.Bars(), i, 'j', 15) as DataFeed.BarInterface;
                if (barInterface == null)
                {
                    continue;
                }
                DateTime dt = RealTimeVolumeRenderer.GetBarDate(barInterface, '\u0084', '\u009B');
                TimeSpan startTime = default(TimeSpan);
                TimeSpan endTime = default(TimeSpan);
                bool inSession = false;
                // Bars outside the session hours for this symbol are dropped and never join any
                // group.
                TironeLevelsDrawing.GetSessionHours(chart.ChartSelection().SymbolSelection, dt, ref startTime, ref endTime, ref inSession, 895, 783);
                if (!inSession)
                {
                    continue;
                }
                dt = KagiSeriesRenderer.NormalizeTime(ref dt, 147, 'ù');
                // When this check is true, the collected bars are closed into a profile and a
                // fresh group starts at the current bar, which is then added to it below.
                if (OnDrawingDeletingEventArgs.Ⴀ(dt, currentDay, 659, '˷'))
                {
                    object obj = BuildProfile(list2, profileStart, chart, parameters, priceStep);
                    if (obj is PriceAggregator)
                    {
                        list.Add(obj as PriceAggregator);
                    }
                    // A new list is made instead of clearing the old one, because BuildProfile was
                    // given the old list.
                    list2 = new List<DataFeed.BarInterface>();
                    currentDay = dt;
                    profileStart = i;
                }
                list2.Add(barInterface);
            }
            // The trailing group is never flushed inside the loop, so it is built here.
            object obj2 = BuildProfile(list2, profileStart, chart, parameters, priceStep);
            if (obj2 is PriceAggregator)
            {
                ((PriceAggregator)obj2).IsReady(true);
                list.Add(obj2 as PriceAggregator);
            }
            // Marks the last list entry as ready. If the trailing group gave no profile, this
            // falls on the previous session's profile.
            if (list.Count > 0)
            {
                list[list.Count - 1].IsReady(true);
            }
            return list;
        }

        /// <summary>
        /// Splits sessions by the NumberChecks.ႠႥ key instead of the normalized date, starting from
        /// FindBarIndexByRange. Unlike BuildTpoProfiles, it marks no profile as ready. It returns
        /// null in the same cases.
        /// </summary>
        private static List<PriceAggregator> BuildTpoProfileList(CandleCursorHandler chart, TPOParameters parameters, double priceStep)
        {
            if (chart == null)
            {
                return null;
            }
            SymbolSelection symbolSelection = chart.ChartSelection()?.SymbolSelection;
            if (symbolSelection == null)
            {
                return null;
            }
            BarSerieInterface series = chart.Bars();
            int count = (series != null) ? CandlesFootprintParameters.ႥႤ(series, 871, 'ͼ') : 0;
            DateTime firstDate;
            int num = FindBarIndexByRange(chart, out firstDate);
            if (num < 0)
            {
                return null;
            }
            List<PriceAggregator> list = new List<PriceAggregator>();
            List<DataFeed.BarInterface> list2 = new List<DataFeed.BarInterface>();
            // Key of the current group; a change in a bar's key starts a new profile.
            int num2 = NumberChecks.ႠႥ(firstDate);
            int profileStart = num;
            for (int i = num; i < count; i++)
            {
                DataFeed.BarInterface barInterface = OnPaintEventArgs.Ⴐ(chart.Bars(), i, 'ŭ', 264) as DataFeed.BarInterface;
                if (barInterface == null)
                {
                    continue;
                }
                DateTime dt = RealTimeVolumeRenderer.GetBarDate(barInterface, 'Ă', 'ĝ');
                TimeSpan startTime = default(TimeSpan);
                TimeSpan endTime = default(TimeSpan);
                bool inSession = false;
                TironeLevelsDrawing.GetSessionHours(chart.ChartSelection().SymbolSelection, dt, ref startTime, ref endTime, ref inSession, 329, 313);
                if (!inSession)
                {
                    continue;
                }
                int num3 = NumberChecks.ႠႥ(dt);
                if (num3 != num2)
                {
                    object obj = BuildProfile(list2, profileStart, chart, parameters, priceStep);
                    if (obj is PriceAggregator)
                    {
                        list.Add(obj as PriceAggregator);
                    }
                    list2 = new List<DataFeed.BarInterface>();
                    num2 = num3;
                    profileStart = i;
                }
                list2.Add(barInterface);
            }
            // Flushes the last group after the loop.
            object obj2 = BuildProfile(list2, profileStart, chart, parameters, priceStep);
            if (obj2 is PriceAggregator)
            {
                list.Add(obj2 as PriceAggregator);
            }
            return list;
        }

        /// <summary>
        /// Uses the same grouping as BuildTpoProfiles but starts at an index the caller gives, so
        /// any leading partial session is included. Returns null for a null chart or symbol
        /// selection, or when startIndex lies outside 0 to the bar count minus one.
        /// </summary>
        private static List<PriceAggregator> BuildTpoProfilesForRange(CandleCursorHandler chart, TPOParameters parameters, int startIndex, double priceStep)
        {
            if (chart == null)
            {
                return null;
            }
            SymbolSelection symbolSelection = chart.ChartSelection()?.SymbolSelection;
            if (symbolSelection == null)
            {
                return null;
            }
            BarSerieInterface series = chart.Bars();
            int num = (series != null) ? CandlesFootprintParameters.ႥႤ(series, 328, 'œ') : 0;
            // Range guard. With an empty series num is 0, so every startIndex is rejected.
            if (startIndex >= num)
            {
                return null;
            }
            if (startIndex < 0)
            {
                return null;
            }
            List<PriceAggregator> list = new List<PriceAggregator>();
            List<DataFeed.BarInterface> list2 = new List<DataFeed.BarInterface>();
            // Reference key taken from the bar at startIndex.
            DateTime currentDay = RealTimeVolumeRenderer.GetBarDate(OnPaintEventArgs.Ⴐ(chart.Bars(), startIndex, 'Ʈ', 459), 'µ', 'ª');
            int profileStart = startIndex;
            for (int i = startIndex; i < num; i++)
            {
                DataFeed.BarInterface barInterface = OnPaintEventArgs.Ⴐ(chart.Bars(), i, 'Ϡ', 901) as DataFeed.BarInterface;
                if (barInterface == null)
                {
                    continue;
                }
                DateTime dt2 = RealTimeVolumeRenderer.GetBarDate(barInterface, 'Ƭ', 'Ƴ');
                TimeSpan startTime = default(TimeSpan);
                TimeSpan endTime = default(TimeSpan);
                bool inSession = false;
                TironeLevelsDrawing.GetSessionHours(chart.ChartSelection().SymbolSelection, dt2, ref startTime, ref endTime, ref inSession, 467, 419);
                if (!inSession)
                {
                    continue;
                }
                // Normalized key of this bar, compared with currentDay to detect a change of
                // session.
                DateTime dateTime = KagiSeriesRenderer.NormalizeTime(ref dt2, 218, '°');
                if (OnDrawingDeletingEventArgs.Ⴀ(dateTime, currentDay, 649, '˭'))
                {
                    object obj = BuildProfile(list2, profileStart, chart, parameters, priceStep);
                    if (obj is PriceAggregator)
                    {
                        list.Add(obj as PriceAggregator);
                    }
                    list2 = new List<DataFeed.BarInterface>();
                    currentDay = dateTime;
                    profileStart = i;
                }
                list2.Add(barInterface);
            }
            // Builds the trailing group. If it yields a profile, that profile is marked ready and
            // the list is returned at once.
            object obj2 = BuildProfile(list2, profileStart, chart, parameters, priceStep);
            if (obj2 is PriceAggregator)
            {
                ((PriceAggregator)obj2).IsReady(true);
                list.Add((PriceAggregator)obj2);
                return list;
            }
            // Reached only when the trailing group gave no profile, so the previous profile
            // becomes the ready one.
            if (list.Count > 0)
            {
                list[list.Count - 1].IsReady(true);
            }
            return list;
        }
    }
}
