/*
 * Matches stored history records to the bar dates of the primary series and holds per-price buy
 * and sell figures for display. Refresh is the entry point: it needs a host control, processes
 * series entries and then, if a bar store exists, calls LoadBars. LoadBars clears the collection
 * returned by InitializeDefaults and passes each history record, with its matched bar index, to
 * PopulateBars. PriceLevel holds two volumes, a level and a style code, and derives totals,
 * differences and percentage shares from them; GetValue picks one of these by display item and
 * Format turns it into text. DelegateCache provides a shared instance whose methods match the
 * signatures of its static delegate fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;

namespace ChartRendering
{
    internal sealed partial class ChartPanelRenderer : DrawingObject2
    {
        /// <summary>
        /// Gives each history record a bar index in the dates list, or -1 when no bar fits, and
        /// passes both to PopulateBars. If the dates or the history are missing or empty, it
        /// returns before anything is cleared.
        /// </summary>
        private void LoadBars()
        {
            object dates = ((DataFeed.BarSerieInterface)PrimarySeries()).GetDateAsList(-1);

            // The dates list must have at least one entry, because its first and last elements are
            // read below and the bar scan starts at index 0.
            if (!(dates is List<DateTime>) || (dates as List<DateTime>).Count < 1)
                return;

            DateTime now = StockChartDX.RealTimeVolumeParameters.GetCurrentTime(253, 248);
            DateTime firstDate = (dates as List<DateTime>)[0];
            DateTime lastDate = (dates as List<DateTime>)[(dates as List<DateTime>).Count - 1];

            // A periodicity below 1 is raised to 1, so a zero or negative selection result still
            // gives a positive step to AddSecondsTo.
            int periodicity = AreaPriceRenderer.GetSelectionPeriodicity<DataFeed.ChartSelection>(Selection(), 578, 598);

            if (periodicity < 1)
                periodicity = 1;

            // Compares the last bar date, advanced by one periodicity, with the current time. The
            // result decides below whether records stamped with the last date are attached to the
            // final bar.
            bool lastBarOpen = SharedBuffer.CompareTimes(ValueHelpers.AddSecondsTo(ref lastDate, periodicity, 'Ƭ', 397), now, 205, 213);

            object history = barStore.LoadHistory();

            if (!(history is List<SharedBuffer>) || (history as List<SharedBuffer>).Count < 1)
                return;

            // Clearing happens only after the history is known to be non-empty, so an empty or
            // failed load leaves the earlier contents in place.
            InitializeDefaults().Clear();

            int start = -1;

            foreach (object item in (history as List<SharedBuffer>))
            {
                // Entries that are not SharedBuffer instances are skipped and never reach
                // PopulateBars.
                if (!(item is SharedBuffer))
                    continue;

                DateTime itemTime = StockChartDX.RealTimeVolumeParameters.ToDateTime(ref (item as SharedBuffer).Timestamp, 'ċ', 365);

                // index stays -1 unless a bar is matched, and PopulateBars still receives the
                // record in that case.
                int index = -1;

                // Records earlier than the first bar date are dropped entirely.
                if (LineSegment.IsEarlier(itemTime, firstDate, 'ͪ', 827))
                    continue;

                // A record stamped at the last date goes to the final bar only while lastBarOpen
                // holds. For example, with five dates it gets index 4; otherwise it keeps -1.
                if (StockChartDX.CustomCursors.AreEqual(itemTime, lastDate, 821, '͞'))
                {
                    if (lastBarOpen)
                        index = (dates as List<DateTime>).Count - 1;
                }
                else
                {
                    // start is still -1 here, so the scan begins at bar 0 for each record.
                    int barIndex = start < 0 ? 0 : start;

                    while (true)
                    {
                        DateTime barDate = (dates as List<DateTime>)[barIndex];

                        // A bar matches when CompareTimes accepts the bar date against the record
                        // time and the record time plus one periodicity is not before the bar
                        // date. The first bar that passes both tests is used.
                        if (SharedBuffer.CompareTimes(barDate, itemTime, 650, 658)
                            && ValueHelpers.AddSecondsTo(ref itemTime, periodicity, '͋', 874) >= barDate)
                        {
                            index = barIndex;
                            break;
                        }

                        barIndex++;

                        // If the scan reaches the end of the dates without a match, it stops with
                        // index still -1.
                        if (barIndex >= (dates as List<DateTime>).Count)
                            break;
                    }
                }

                PopulateBars(item as SharedBuffer, index);
            }
        }

        /// <summary>
        /// Returns the current instance and ignores both the id and the renderer arguments.
        /// </summary>
        private ChartPanelRenderer WithSession(Guid id, ChartPanelRenderer renderer)
        {
            return this;
        }

        private void Refresh()
        {
            // Any exception from the steps below is caught and discarded, so a failure ends this
            // refresh without the caller seeing an error.
            try
            {
                if (chartHost.Control == null)
                    return;

                // Series entries are processed before the bar store check, so they are handled
                // even when there is no store and LoadBars is skipped.
                ProcessSeriesEntries();

                if (barStore == null)
                    return;

                LoadBars();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every derived property recomputes from Upper, Lower, Level and StyleCode on each read;
        /// nothing is cached between reads.
        /// </summary>
        public sealed class PriceLevel
        {
            private double upper;

            private double lower;

            private int level;

            private StockChartDX.PriceStyleParameters.StyleValue style;

            public double Upper
            {
                get { return upper; }
                set { upper = value; }
            }

            public double Lower
            {
                get { return lower; }
                set { lower = value; }
            }

            public int StyleCode
            {
                get { return style.Value; }
                // StyleCode has no backing field of its own; it reads and writes the Value of the
                // style field.
                set { style.Value = value; }
            }

            public int Level
            {
                get { return level; }
                set { level = value; }
            }

            public double Total
            {
                get { return Upper + Lower; }
            }

            public int Quantity
            {
                // Quantity is the sum of StyleCode and Level.
                get { return StyleCode + Level; }
            }

            public double Spread
            {
                // Spread is Lower minus Upper: Upper 30 and Lower 70 give 40, while Upper 70 and
                // Lower 30 give -40.
                get { return Lower - Upper; }
            }

            public double PercentDelta
            {
                get
                {
                    var total = StockChartDX.HeikinAshiParameters.Sum(Upper, Lower, 700, 733);

                    // When the total is within double.Epsilon of zero, the property returns 0
                    // instead of dividing. This also covers equal and opposite volumes.
                    if (FibonacciRetracementTool.AbsoluteValue(total, 44, '/') < double.Epsilon)
                        return 0d;

                    return 100d * (Spread / total);
                }
            }

            public double PercentOfLower
            {
                get
                {
                    var total = Upper + Lower;

                    if (FibonacciRetracementTool.AbsoluteValue(total, 249, 'ú') < double.Epsilon)
                        return 0d;

                    // This is Upper's share of the total: Upper 30 and Lower 70 give 100 × 30 /
                    // 100 = 30.
                    return 100d * (Upper / total);
                }
            }

            public double RatioToUpper
            {
                get
                {
                    var total = Upper + Lower;

                    if (FibonacciRetracementTool.AbsoluteValue(total, 637, 'ɾ') < double.Epsilon)
                        return 0d;

                    // This is Lower's share of the total: Upper 30 and Lower 70 give 70. With a
                    // non-zero total, it and PercentOfLower add up to 100.
                    return 100d * (Lower / total);
                }
            }

            /// <summary>
            /// Maps a display item to one stored or derived figure. When absolute is set, the
            /// figure's magnitude is returned instead.
            /// </summary>
            public double GetValue(StockChartDX.TradesAndVolumesDisplayItem item, bool absolute = false)
            {
                switch (item)
                {
                    case StockChartDX.TradesAndVolumesDisplayItem.TotalTrades:

                        if (absolute)
                            return Math.Abs(Quantity);
                        else
                            return Quantity;

                    // BuyTrades reads Level and SellTrades reads StyleCode, so the TotalTrades
                    // value above is their sum.
                    case StockChartDX.TradesAndVolumesDisplayItem.BuyTrades:

                        if (absolute)
                            return StockChartDX.OnPaintEventArgs.AbsoluteValue(Level, 441, 'Ǣ');
                        else
                            return Level;

                    case StockChartDX.TradesAndVolumesDisplayItem.SellTrades:

                        if (absolute)
                            return StockChartDX.OnPaintEventArgs.AbsoluteValue(StyleCode, 306, 'ũ');
                        else
                            return StyleCode;

                    case StockChartDX.TradesAndVolumesDisplayItem.TotalVolume:

                        if (absolute)
                            return Math.Abs(Total);
                        else
                            return Total;

                    // BuyVolume reads Lower and SellVolume reads Upper, so Delta, as Lower minus
                    // Upper, is buy volume minus sell volume.
                    case StockChartDX.TradesAndVolumesDisplayItem.BuyVolume:

                        if (absolute)
                            return FibonacciRetracementTool.AbsoluteValue(Lower, 598, 'ɕ');
                        else
                            return Lower;

                    case StockChartDX.TradesAndVolumesDisplayItem.SellVolume:

                        if (absolute)
                            return FibonacciRetracementTool.AbsoluteValue(Upper, 884, 'ͷ');
                        else
                            return Upper;

                    case StockChartDX.TradesAndVolumesDisplayItem.BuyVolumePercent:

                        // BuyVolumePercent returns the Lower share from RatioToUpper, and
                        // SellVolumePercent below returns the Upper share from PercentOfLower.
                        if (absolute)
                            return FibonacciRetracementTool.AbsoluteValue(RatioToUpper, 845, '͎');
                        else
                            return RatioToUpper;

                    case StockChartDX.TradesAndVolumesDisplayItem.SellVolumePercent:

                        if (absolute)
                            return FibonacciRetracementTool.AbsoluteValue(PercentOfLower, 138, '\u0089');
                        else
                            return PercentOfLower;

                    case StockChartDX.TradesAndVolumesDisplayItem.Delta:

                        if (absolute)
                            return FibonacciRetracementTool.AbsoluteValue(Spread, 79, 'L');
                        else
                            return Spread;

                    case StockChartDX.TradesAndVolumesDisplayItem.DeltaPercent:

                        if (absolute)
                            return FibonacciRetracementTool.AbsoluteValue(PercentDelta, 106, 'i');
                        else
                            return PercentDelta;

                    // None and any item not listed both give 0.
                    case StockChartDX.TradesAndVolumesDisplayItem.None:

                        return 0d;

                    default:

                        return 0d;
                }
            }

            /// <summary>
            /// Gets the value through GetValue, so the absolute flag and the item mapping work the
            /// same way here.
            /// </summary>
            public string Format(StockChartDX.TradesAndVolumesDisplayItem item, bool absolute = false)
            {
                double value = GetValue(item, absolute);

                switch (item)
                {
                    case StockChartDX.TradesAndVolumesDisplayItem.BuyVolumePercent:
                    case StockChartDX.TradesAndVolumesDisplayItem.SellVolumePercent:
                    case StockChartDX.TradesAndVolumesDisplayItem.DeltaPercent:

                        // The three percentage items are formatted with a decoded format string
                        // and format provider, then inserted into a decoded template through
                        // FormatText.
                        return ThreeLineBreakRenderer.FormatText<string, object>(
                            ClusterSummary.DecodeString(null, 6, 15L, 361120077),
                            value.ToString(
                                StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(2, 220965608, typeof(StockChartDX.OnEditIndicatorScriptArgs), null),
                                (IFormatProvider)StockChartDX.ColoredAreaDataExtensions.GetFormatProvider(577, 615)),
                            '˪',
                            'ˡ');

                    case StockChartDX.TradesAndVolumesDisplayItem.None:

                        // None gives an empty string rather than a formatted zero.
                        return string.Empty;

                    default:

                        // All other items, including unknown ones, are formatted in the invariant
                        // culture with a decoded format string.
                        return value.ToString(StockChartDX.OnItemMouseEventArgs.DecodeString(6, 2, 174896128), CultureInfo.InvariantCulture);
                }
            }
        }

        [Serializable]
        internal sealed partial class DelegateCache
        {
            /// <summary>
            /// A single shared instance that the delegate methods below can be bound to.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Each static delegate field has the signature of one method below. Both dictionary
            /// transforms match EnsureDictionary.
            /// </summary>
            public static Func<KeyValuePair<Guid, ChartPanelRenderer>, int> CountSelector;

            public static Func<DataFeed.Tick, bool> TickFilter;

            public static Func<int, ConcurrentDictionary<double, PriceLevel>, ConcurrentDictionary<double, PriceLevel>> DictionaryTransform;

            public static Func<int, ScoreTracker, ScoreTracker> ItemTransform;

            public static Func<int, ConcurrentDictionary<double, PriceLevel>, ConcurrentDictionary<double, PriceLevel>> ResetDictionaryTransform;

            internal int SelectCount(KeyValuePair<Guid, ChartPanelRenderer> pair)
            {
                // The count for a pair is the renderer's ZIndex.
                return pair.Value.ZIndex;
            }

            internal bool AcceptTick(DataFeed.Tick tick)
            {
                // Accepts every tick without looking at it.
                return true;
            }

            internal ConcurrentDictionary<double, PriceLevel> EnsureDictionary(int key, ConcurrentDictionary<double, PriceLevel> dictionary)
            {
                // Returns a new empty dictionary for null and the given dictionary otherwise. The
                // key is not used.
                if (dictionary == null)
                    return new ConcurrentDictionary<double, PriceLevel>();

                return dictionary;
            }

            internal ScoreTracker PassThrough(int key, ScoreTracker tracker)
            {
                // Returns the tracker unchanged and ignores the key.
                return tracker;
            }
        }
    }
}
