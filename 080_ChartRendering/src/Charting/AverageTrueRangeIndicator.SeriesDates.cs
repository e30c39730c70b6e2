/*
 * Assigns timestamped chart records to the bars of the chart's date list. LoadSeriesDates walks
 * trade rows from _areaPainter in order and adds each trade's price, volume and direction to a
 * per-bar dictionary of price levels. ReloadSeriesDates clears the series map and hands each
 * SeriesBuffer from the settings context to ApplyIndicatorSeries with its bar index. RefreshSeries
 * runs the two in that order. Small gated helpers wrap Direct2D color, point and writer calls, and
 * the nested DisplayItemState holds a pair of bounds with derived sums and percentages.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        private void LoadSeriesDates()
        {
            // Nothing is assigned unless the bar dates come back as a non-empty List<DateTime>,
            // because the first and last entries are read directly below.
            object dateList = GetLineWidth().GetDateAsList(-1);
            if (!(dateList is List<DateTime>) || ((List<DateTime>)dateList).Count < 1)
            {
                return;
            }

            List<DateTime> dates = (List<DateTime>)dateList;
            DateTime now = SpeedLinesTool.GetTimestamp(838, '\u036C');
            DateTime firstDate = dates[0];
            DateTime lastDate = dates[dates.Count - 1];
            // The period is forced to at least 1 so that each bar spans a positive interval; with
            // 0 a bar's start plus one period would equal its start and no record could fall
            // inside it.
            int period = AlertLine.ReadPeriodicity<ChartSelection>(GetSecondaryColor(), 257, 369);
            if (period < 1)
            {
                period = 1;
            }

            bool isCurrentBar = VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(CandlesVolumeParameters.OffsetDateTime(ref lastDate, period, '\u03AB', 918), now, 546, 554);
            object rows = _areaPainter.ReadRows();
            // With no trade rows the existing level dictionaries are left untouched.
            if (!(rows is List<TradeRecord>) || ((List<TradeRecord>)rows).Count < 1)
            {
                return;
            }

            int lastIndex = -1;
            foreach (TradeRecord trade in (List<TradeRecord>)rows)
            {
                if (trade == null)
                {
                    continue;
                }

                DateTime tradeTime = DrawingObjectSerializationSupport.ToLocalDateTime(ref trade.Time, 646, '\u02C6');
                int barIndex = -1;
                // Records for which CompareDates against the first bar's date holds are dropped
                // before any bar is searched.
                if (OnItemMouseEventArgs.CompareDates(tradeTime, firstDate, 795, '\u0314'))
                {
                    continue;
                }

                // Trades after the last bar's timestamp go straight to it while that bar is still
                // open (its end lies after now); otherwise the bar is searched for below.
                if (VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(tradeTime, lastDate, 591, 582) && isCurrentBar)
                {
                    barIndex = dates.Count - 1;
                }
                else
                {
                    // The search resumes at the previous trade's bar rather than at 0, so rows are
                    // expected in time order. A trade earlier than that bar finds no match, keeps
                    // barIndex at -1 and is skipped.
                    for (int i = lastIndex >= 0 ? lastIndex : 0; i < dates.Count; i++)
                    {
                        DateTime barDate = dates[i];
                        // A trade belongs to bar i when it is not before the bar's start and the
                        // bar's start plus one period lies after it. With bars at 0, 5 and 10 and a
                        // period of 5, a trade at 2 lands on the bar at 0.
                        if (!VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(barDate, tradeTime, 820, 828)
                            && VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(CandlesVolumeParameters.OffsetDateTime(ref barDate, period, '\u0278', 581), tradeTime, 521, 513))
                        {
                            barIndex = i;
                            break;
                        }
                    }
                }

                // Trades that fall in no bar's interval, such as gaps between bars or times past a
                // closed last bar, add nothing.
                if (barIndex < 0)
                {
                    continue;
                }

                // Remembering the bar narrows the next trade's search to this bar and later ones.
                lastIndex = barIndex;
                // AddOrUpdate keeps any existing dictionary for this bar, so levels from earlier
                // trades on the same bar are kept and this trade's change is added to the
                // returned dictionary.
                ConcurrentDictionary<double, DisplayItemState> levels = GetLevelsByPrice().AddOrUpdate(barIndex, new ConcurrentDictionary<double, DisplayItemState>(), (int index, ConcurrentDictionary<double, DisplayItemState> existing) => existing);
                // Levels for this bar were already in the map or were just added, and this trade's
                // change is applied on top of them.
                if (levels != null)
                {
                    ApplyLevelChange(levels, trade.Price, trade.Volume, trade.Direction);
                }
            }
        }

        private void ReloadSeriesDates()
        {
            object dateList = GetLineWidth().GetDateAsList(-1);
            if (!(dateList is List<DateTime>) || ((List<DateTime>)dateList).Count < 1)
            {
                return;
            }

            List<DateTime> dates = (List<DateTime>)dateList;
            DateTime now = SpeedLinesTool.GetTimestamp(384, '\u01AA');
            DateTime firstDate = dates[0];
            DateTime lastDate = dates[dates.Count - 1];
            int period = AlertLine.ReadPeriodicity<ChartSelection>(GetSecondaryColor(), 476, 428);
            if (period < 1)
            {
                period = 1;
            }

            bool isCurrentBar = VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(CandlesVolumeParameters.OffsetDateTime(ref lastDate, period, '\u014F', 370), now, 769, 777);
            object buffers = _settings.Context.LoadPages();
            if (!(buffers is List<SeriesBuffer>) || ((List<SeriesBuffer>)buffers).Count < 1)
            {
                return;
            }

            // The series map is emptied first, so after a reload it holds only what the current
            // buffers produce.
            GetSeriesByIndex().Clear();
            foreach (SeriesBuffer buffer in (List<SeriesBuffer>)buffers)
            {
                if (buffer == null)
                {
                    continue;
                }

                DateTime updated = DrawingObjectSerializationSupport.ToLocalDateTime(ref buffer.LastUpdated, 812, '\u036C');
                int barIndex = -1;
                if (OnItemMouseEventArgs.CompareDates(updated, firstDate, 156, '\u0093'))
                {
                    continue;
                }

                if (VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(updated, lastDate, 328, 321) && isCurrentBar)
                {
                    barIndex = dates.Count - 1;
                }
                else
                {
                    // Unlike the trade search, this one starts at bar 0 for every buffer, so
                    // buffers need not arrive in time order.
                    for (int i = 0; i < dates.Count; i++)
                    {
                        DateTime barDate = dates[i];
                        // Same bar test as for trades: the snapshot time is not before the bar
                        // start, and the bar's start plus one period lies after it.
                        if (!VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(barDate, updated, 1023, 1015)
                            && VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(CandlesVolumeParameters.OffsetDateTime(ref barDate, period, '\u01D9', 484), updated, 1023, 1015))
                        {
                            barIndex = i;
                            break;
                        }
                    }
                }

                // A buffer whose time matches no bar is still passed on, with barIndex -1.
                ApplyIndicatorSeries(buffer, barIndex);
            }
        }

        /// <summary>
        /// Both arguments are ignored; the current instance is always returned.
        /// </summary>
        private AverageTrueRangeIndicator ResolveSelf(Guid id, AverageTrueRangeIndicator source)
        {
            return this;
        }

        /// <summary>
        /// Each loader runs only when its source is non-null. An exception from either is
        /// swallowed, and one thrown by LoadSeriesDates also stops ReloadSeriesDates from running.
        /// </summary>
        private void RefreshSeries()
        {
            try
            {
                if (_areaPainter != null)
                {
                    LoadSeriesDates();
                }

                if (_settings.Context != null)
                {
                    ReloadSeriesDates();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts through D2DColor.FromGDIColor only when salt XOR key equals 49; any other pair
        /// yields the default D2DColor.
        /// </summary>
        [SecuritySafeCritical]
        internal static D2DColor ConvertColor(Color color, char key, short salt)
        {
            if ((salt ^ key) - 49 != 0)
            {
                return default(D2DColor);
            }

            return D2DColor.FromGDIColor(color);
        }

        /// <summary>
        /// Writes the bytes only when key XOR salt equals 99; otherwise nothing is written.
        /// BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteBytes<T0>(T0 writer, byte[] value, int salt, char key) where T0 : BinaryWriter
        {
            if ((key ^ salt) - 99 == 0)
            {
                writer.Write(value);
            }
        }

        /// <summary>
        /// Offsets the point through D2DPoint.OffsetFrom only when salt XOR key equals 59; any
        /// other pair yields the default D2DPoint.
        /// </summary>
        [SecuritySafeCritical]
        internal static D2DPoint OffsetPoint(D2DPoint point, float dx, float dy, short key, int salt)
        {
            if ((salt ^ key) - 59 != 0)
            {
                return default(D2DPoint);
            }

            return D2DPoint.OffsetFrom(point, dx, dy);
        }

        public sealed partial class DisplayItemState
        {
            /// <summary>
            /// The setters store the bounds as given and do not require LowerBound to be at most
            /// UpperBound.
            /// </summary>
            private double lowerBound;
            private double upperBound;
            private int startIndex;
            private ValuePanelElement.LayoutState spanInfo;
            private static readonly object cacheLock;
            private static readonly object lookupChars;
            private static readonly Array emptyArray;

            public double LowerBound
            {
                get
                {
                    return lowerBound;
                }
                set
                {
                    lowerBound = value;
                }
            }

            public double UpperBound
            {
                get
                {
                    return upperBound;
                }
                set
                {
                    upperBound = value;
                }
            }

            /// <summary>
            /// The span length has no field of its own and is read and written through the Index
            /// member of spanInfo.
            /// </summary>
            public int SpanLength
            {
                get
                {
                    return spanInfo.Index;
                }
                set
                {
                    spanInfo.Index = value;
                }
            }

            public int StartIndex
            {
                get
                {
                    return startIndex;
                }
                set
                {
                    startIndex = value;
                }
            }

            public double BoundsSum
            {
                get
                {
                    return LowerBound + UpperBound;
                }
            }

            /// <summary>
            /// With StartIndex 3 and SpanLength 4, this gives 7.
            /// </summary>
            public int IndexSum
            {
                get
                {
                    return SpanLength + StartIndex;
                }
            }

            /// <summary>
            /// This is negative when LowerBound exceeds UpperBound, since nothing orders the two
            /// bounds.
            /// </summary>
            public double Range
            {
                get
                {
                    return UpperBound - LowerBound;
                }
            }

            public double RangePercent
            {
                get
                {
                    // The range is expressed as a percent of the value ClampMax returns for the
                    // two bounds. A value within double.Epsilon of zero returns 0 instead of
                    // dividing.
                    double num = RectangleTool.ClampMax(LowerBound, UpperBound, 140, '\u0090');
                    if (Math.Abs(num) < double.Epsilon)
                    {
                        return 0.0;
                    }

                    return 100.0 * (Range / num);
                }
            }

            public double LowerPercent
            {
                get
                {
                    double num = LowerBound + UpperBound;
                    // Because double.Epsilon is the smallest positive double, only a sum of
                    // exactly zero takes this branch. For example, lower 25 and upper 75 give a
                    // sum of 100 and a result of 25.
                    if (Math.Abs(num) < double.Epsilon)
                    {
                        return 0.0;
                    }

                    return 100.0 * (LowerBound / num);
                }
            }

            public double UpperPercent
            {
                get
                {
                    // With the same bounds of 25 and 75 this gives 75, so the two percentages add
                    // up to 100 whenever the sum is nonzero.
                    double num = LowerBound + UpperBound;
                    if (Math.Abs(num) < double.Epsilon)
                    {
                        return 0.0;
                    }

                    return 100.0 * (UpperBound / num);
                }
            }
        }
    }
}
