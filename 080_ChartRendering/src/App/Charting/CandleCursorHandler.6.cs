/*
 * Maps timestamped records to chart bars by time and gathers per-bar data from them. LoadPageData
 * reads records from barCache, finds each record's bar index and folds its price, volume and
 * direction into a per-price dictionary stored under that index in GetThickness(). RebuildPageData
 * clears GetSecondaryColor() and hands each entry from priceSource, with its bar index, to
 * UpdateIndicators. Refresh runs the first step and then the second, each only when its source is
 * set. CacheEntry holds two values in its own fields and two in sharedState, and derives sums,
 * differences and percentages from them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class CandleCursorHandler : ChartDrawingObject
    {
        /// <summary>
        /// Runs once, before the type is first used, so the resolver is registered before any
        /// instance does work.
        /// </summary>
        static CandleCursorHandler()
        {
            TpoProfile.RegisterResourceResolver();
        }

        private void LoadPageData()
        {
            // The `as` cast yields null for anything that is not a List<DateTime>, and the method
            // then returns without work.
            var dates = ((BarSerieInterface)Bars()).GetDateAsList(-1) as List<DateTime>;

            if (dates == null || dates.Count < 1)
            {
                return;
            }

            DateTime now = AreaDrawing.GetTimestamp('ɚ', 601);
            DateTime firstBarTime = dates[0];
            DateTime lastBarTime = dates[dates.Count - 1];

            int interval = FootprintDrawingStyleExtensions.GetInterval(ChartSelection(), 450, 425);
            // Clamps the interval to at least 1, so every bar spans a nonzero time and the search
            // below can match.
            if (interval < 1)
            {
                interval = 1;
            }

            // True while the last bar's start plus one interval is at or after now, meaning that
            // bar is still running.
            bool lastBarOpen = ChartSurface.AddTime(ref lastBarTime, interval, 'ί', 973) >= now;

            var records = barCache.ReadRecords() as List<DisposeHelper>;

            if (records == null || records.Count < 1)
            {
                return;
            }

            // Holds the bar found for the previous record, and the search resumes from it. A
            // record earlier than that bar matches nothing and is skipped.
            int lastIndex = -1;

            foreach (var record in records)
            {
                if (record == null)
                {
                    continue;
                }

                DateTime time = PriceStyleEnumExtensions.GetTime(ref record.Time, 446, 471);
                int index = -1;

                // Trades before the first bar are not shown
                if (time < firstBarTime)
                {
                    continue;
                }

                // While the last bar is running, any time from its start onward goes to it, even
                // past one interval, and the search is skipped.
                if (time >= lastBarTime && lastBarOpen)
                {
                    index = dates.Count - 1;
                }
                else
                {
                    for (int i = lastIndex >= 0 ? lastIndex : 0; i < dates.Count; i++)
                    {
                        DateTime barTime = dates[i];

                        // Picks the bar whose span of one interval from its start holds the time.
                        // With bars at 0, 5 and 10 and an interval of 5, a time of 2 lands on the
                        // bar at 0.
                        if (barTime <= time && ChartSurface.AddTime(ref barTime, interval, 'ŉ', 299) > time)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                // No bar matched. This happens for times in a gap between bars or past a closed
                // last bar.
                if (index < 0)
                {
                    continue;
                }

                lastIndex = index;

                // Creates the per-price dictionary for a new index, keeps the existing one, or
                // replaces a stored null with a fresh one.
                var barVolumes = GetThickness().AddOrUpdate(
                    index,
                    new ConcurrentDictionary<double, CacheEntry>(),
                    (key, existing) => existing ?? new ConcurrentDictionary<double, CacheEntry>());

                // Adds this record to the price levels of its bar.
                AccumulateLevel(barVolumes, record.Price, record.Volume, record.Direction);
            }
        }

        private void RebuildPageData()
        {
            var dates = ((BarSerieInterface)Bars()).GetDateAsList(-1) as List<DateTime>;

            if (dates == null || dates.Count < 1)
            {
                return;
            }

            DateTime now = AreaDrawing.GetTimestamp('Ǹ', 507);
            DateTime firstBarTime = dates[0];
            DateTime lastBarTime = dates[dates.Count - 1];

            int interval = FootprintDrawingStyleExtensions.GetInterval(ChartSelection(), 565, 606);
            if (interval < 1)
            {
                interval = 1;
            }

            bool lastBarOpen = ChartSurface.AddTime(ref lastBarTime, interval, '\u009E', 252) >= now;

            var depths = priceSource.LoadDepths() as List<PanelHost>;

            if (depths == null || depths.Count < 1)
            {
                return;
            }

            // Runs only after depths were found. If none load, the earlier contents stay in place.
            GetSecondaryColor().Clear();

            foreach (var depth in depths)
            {
                if (depth == null)
                {
                    continue;
                }

                DateTime time = PriceStyleEnumExtensions.GetTime(ref depth.Timestamp, 270, 359);
                int index = -1;

                if (time < firstBarTime)
                {
                    continue;
                }

                if (time >= lastBarTime && lastBarOpen)
                {
                    index = dates.Count - 1;
                }
                else
                {
                    // The search starts at the first bar for every entry, so the order of depths
                    // does not change which bar each one gets.
                    for (int i = 0; i < dates.Count; i++)
                    {
                        DateTime barTime = dates[i];

                        if (barTime <= time && ChartSurface.AddTime(ref barTime, interval, 'Ʌ', 551) > time)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                // Unlike LoadPageData, an entry that matched no bar is still passed on here, with
                // index -1.
                UpdateIndicators(depth, index);
            }
        }

        private CandleCursorHandler Attach(Guid id, CandleCursorHandler source)
        {
            return this;
        }

        /// <summary>
        /// Any exception stops the refresh quietly. If LoadPageData throws, RebuildPageData does
        /// not run in that call.
        /// </summary>
        private void Refresh()
        {
            try
            {
                if (barCache != null)
                {
                    LoadPageData();
                }

                if (priceSource != null)
                {
                    RebuildPageData();
                }
            }
            catch
            {
            }
        }

        internal static void ResizeDevice<T0>(T0 device, int key, int check) where T0 : D2DDevice
        {
            device.Resize();
        }

        internal static bool PathExists<T0>(T0 path, int key, short check) where T0 : class
        {
            // A path that is not a string becomes null through `as`, and File.Exists returns false
            // for null.
            return File.Exists(path as string);
        }

        internal static string ControlText<T0>(T0 control, short key, short check) where T0 : Control
        {
            return control.Text;
        }

        public sealed partial class CacheEntry
        {
            /// <summary>
            /// Backs GetClose and SetClose.
            /// </summary>
            private double lastValue;
            /// <summary>
            /// Backs GetIndex and SetIndex.
            /// </summary>
            private int volume;

            /// <summary>
            /// Open and Count are read from and written to sharedState, not to this object's own
            /// fields.
            /// </summary>
            public double GetOpen()
            {
                return sharedState.Level;
            }

            public void SetOpen(double value)
            {
                sharedState.Level = value;
            }

            public double GetClose()
            {
                return lastValue;
            }

            public void SetClose(double value)
            {
                lastValue = value;
            }

            public int GetIndex()
            {
                return volume;
            }

            public void SetIndex(int value)
            {
                volume = value;
            }

            public int GetCount()
            {
                return sharedState.Position;
            }

            public void SetCount(int value)
            {
                sharedState.Position = value;
            }

            /// <summary>
            /// Returns open plus close; for example, 3 and 5 give 8.
            /// </summary>
            public double GetRange()
            {
                return GetOpen() + GetClose();
            }

            public int GetTotalCount()
            {
                return GetIndex() + GetCount();
            }

            public double GetChange()
            {
                return GetClose() - GetOpen();
            }

            public double GetChangePercent()
            {
                // Uses whichever value StyleFlags.GreaterOf returns for open and close as the base
                // of the percentage.
                double reference = StyleFlags.GreaterOf(GetOpen(), GetClose(), 'Ÿ', 'Ĉ');

                // An absolute value below double.Epsilon can only be exactly zero, so just a zero
                // base returns 0 and avoids division by zero.
                if (Math.Abs(reference) < double.Epsilon)
                {
                    return 0d;
                }

                return 100d * (GetChange() / reference);
            }

            public double GetRangePercent()
            {
                double total = GetOpen() + GetClose();

                if (Math.Abs(total) < double.Epsilon)
                {
                    return 0d;
                }

                // Gives open's share of open plus close. With open 1 and close 3 this is 25.
                return 100d * (GetOpen() / total);
            }

            public double GetCloseChangePercent()
            {
                double total = GetOpen() + GetClose();

                if (Math.Abs(total) < double.Epsilon)
                {
                    return 0d;
                }

                // Gives close's share, so the example gives 75. The two shares add up to 100
                // whenever the total is nonzero.
                return 100d * (GetClose() / total);
            }
        }
    }
}
