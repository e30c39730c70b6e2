/*
 * Holds the data behind one chart series in two concurrent maps and a set of scalar and range
 * values, and turns them into statistics and display text. EntriesByKey maps an outer key to an
 * inner map of inner key to BarSeriesView, and Bars maps an index to a LineSeriesView. Accessor
 * methods read and write the scalar values, which live partly in private fields and partly in the
 * entryData field. GroupWithBounds inverts EntriesByKey and yields the minimum, maximum and
 * nearest keys that ProjectRange and ProjectRangeSmoothed take as input; those two store their
 * result through Threshold or OverlayRange. The text methods memoize their output in a private
 * TextCache, so each string is built once and then returned unchanged.
 */
namespace ChartRendering
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using DataFeed;
    using StockChartDX;

    /// <summary>
    /// Most getter and setter pairs here have different names, so always look up which field a
    /// method touches: for example, Period() reads entryData.Ⴐ, while Period(int) writes slot.
    /// </summary>
    internal sealed class SeriesCache
    {
        #region Public fields

        /// <summary>
        /// Outer key to inner map of inner key to bar. EarliestEntry reads only outer key 0, and
        /// LatestEntry reads only the largest outer key. Most walkers skip null inner maps and null
        /// bars.
        /// </summary>
        public readonly ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>> EntriesByKey;

        #endregion

        #region Private fields

        /// <summary>
        /// Memo store for the formatted strings and label arrays built by the text methods. It is
        /// filled on first use and never reset here.
        /// </summary>
        private readonly TextCache textCache;
        /// <summary>
        /// Written by StartTime(DateTime) and read by LastUpdate(). FormatTimeRange formats it as
        /// the first of its two dates.
        /// </summary>
        private DateTime lastUpdate;
        private double low;
        private double high;
        /// <summary>
        /// Read by Slot() and written by Period(int). It is the total count in GetSummaryText, the
        /// numerator of NormalizedSlot and the base of the ProjectRange target.
        /// </summary>
        private int slot;
        private DoubleRange selection;
        private double close;
        private DoubleRange upper;
        private DoubleRange lower;
        private DoubleRange center;
        private double open;
        /// <summary>
        /// Written by OverlayRange, which is where ProjectRangeSmoothed stores its result.
        /// </summary>
        private DoubleRange band;
        /// <summary>
        /// Written through IsVisible(bool) and read through IsEnabled().
        /// </summary>
        private bool isEnabled;

        #endregion

        #region Public constructor methods

        /// <summary>
        /// Both time values start at DateTime.MinValue: lastUpdate directly, and entryData.vq
        /// through a local. FormatTimeRange therefore shows MinValue dates until the setters are
        /// called.
        /// </summary>
        public SeriesCache()
        {
            this.EntriesByKey = new ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>>();
            this.textCache = new TextCache();
            // Bars is declared further down but, being readonly, can only be assigned here in the
            // constructor.
            this.Bars = new ConcurrentDictionary<int, LineSeriesView>();
            this.lastUpdate = DateTime.MinValue;
            DateTime dateTime = DateTime.MinValue;
            this.entryData.vq = dateTime;
        }

        #endregion

        #region Public fields

        /// <summary>
        /// Index to line view. ComputeAverageRange ranks its values by Offset(). BuildLabels sums
        /// their offsets on either side of a given index.
        /// </summary>
        public readonly ConcurrentDictionary<int, LineSeriesView> Bars;

        #endregion

        #region Private fields

        /// <summary>
        /// Backing store for Period/FirstIndex (Ⴐ), Shift/LastIndex (Ⴄ), StartTime/EndTime (vq),
        /// Weight/Spacing (Ⴍ), Extent (Ⴓ), Ratio/Offset (Ⴅ), Anchor/Threshold (Ⴀ) and Span (Ⴃ).
        /// </summary>
        private OnDeleteSeriesEventArgs.SeriesEntryData entryData;

        #endregion

        #region Public accessor methods

        /// <summary>
        /// Returns the value stored by FirstIndex(int), not the one stored by Period(int).
        /// </summary>
        public int Period()
        {
            return this.entryData.Ⴐ;
        }

        public void FirstIndex(int value)
        {
            this.entryData.Ⴐ = value;
        }

        /// <summary>
        /// Returns the value stored by LastIndex(int).
        /// </summary>
        public int Shift()
        {
            return this.entryData.Ⴄ;
        }

        public void LastIndex(int value)
        {
            this.entryData.Ⴄ = value;
        }

        public DateTime LastUpdate()
        {
            return this.lastUpdate;
        }

        public void StartTime(DateTime value)
        {
            this.lastUpdate = value;
        }

        /// <summary>
        /// Returns entryData.vq, which EndTime(DateTime) sets. StartTime(DateTime) writes
        /// lastUpdate instead.
        /// </summary>
        public DateTime StartTime()
        {
            return this.entryData.vq;
        }

        public void EndTime(DateTime value)
        {
            DateTime next = value;
            this.entryData.vq = next;
        }

        public double Low()
        {
            return this.low;
        }

        /// <summary>
        /// Writes the field that Low() returns and that the Normalized methods use as the bottom of
        /// the range.
        /// </summary>
        public void MinPrice(double value)
        {
            this.low = value;
        }

        public double High()
        {
            return this.high;
        }

        /// <summary>
        /// Writes the field that High() returns and that the Normalized methods use as the top of
        /// the range.
        /// </summary>
        public void MaxPrice(double value)
        {
            this.high = value;
        }

        public int Slot()
        {
            return this.slot;
        }

        public void Period(int value)
        {
            this.slot = value;
        }

        public DoubleRange Selection()
        {
            return this.selection;
        }

        /// <summary>
        /// Writes the field that Selection() returns.
        /// </summary>
        public void ViewRange(DoubleRange value)
        {
            this.selection = value;
        }

        public double Weight()
        {
            return this.entryData.Ⴍ;
        }

        /// <summary>
        /// Writes the field that Weight() returns and NormalizedWeight reads.
        /// </summary>
        public void Spacing(double value)
        {
            this.entryData.Ⴍ = value;
        }

        public DoubleRange Extent()
        {
            return this.entryData.Ⴓ;
        }

        public void Extent(DoubleRange value)
        {
            this.entryData.Ⴓ = value;
        }

        public double Close()
        {
            return this.close;
        }

        public void Close(double value)
        {
            this.close = value;
        }

        /// <summary>
        /// The reference value for CountAboveRatio, the nearest-key search in GroupWithBounds and
        /// FormatRatioPrice. It is written by Offset(double).
        /// </summary>
        public double Ratio()
        {
            return this.entryData.Ⴅ;
        }

        public void Offset(double value)
        {
            this.entryData.Ⴅ = value;
        }

        public DoubleRange Anchor()
        {
            return this.entryData.Ⴀ;
        }

        /// <summary>
        /// Writes the value that Anchor() returns. ProjectRange calls this with its projected
        /// bounds.
        /// </summary>
        public void Threshold(DoubleRange value)
        {
            this.entryData.Ⴀ = value;
        }

        public DoubleRange Upper()
        {
            return this.upper;
        }

        /// <summary>
        /// Writes the field that Upper() returns.
        /// </summary>
        public void HighRange(DoubleRange value)
        {
            this.upper = value;
        }

        public DoubleRange Lower()
        {
            return this.lower;
        }

        public void Lower(DoubleRange value)
        {
            this.lower = value;
        }

        public DoubleRange Center()
        {
            return this.center;
        }

        /// <summary>
        /// Writes the field that Center() returns.
        /// </summary>
        public void BaseRange(DoubleRange value)
        {
            this.center = value;
        }

        public double Open()
        {
            return this.open;
        }

        /// <summary>
        /// Writes the field that Open() returns.
        /// </summary>
        public void Scale(double value)
        {
            this.open = value;
        }

        /// <summary>
        /// The base of the ProjectRangeSmoothed target and the quantity formatted by
        /// FormatQuantity.
        /// </summary>
        public double Span()
        {
            return this.entryData.Ⴃ;
        }

        public void Span(double value)
        {
            this.entryData.Ⴃ = value;
        }

        public DoubleRange Band()
        {
            return this.band;
        }

        /// <summary>
        /// Writes the field that Band() returns. ProjectRangeSmoothed calls this with its projected
        /// bounds.
        /// </summary>
        public void OverlayRange(DoubleRange value)
        {
            this.band = value;
        }

        public bool IsEnabled()
        {
            return this.isEnabled;
        }

        /// <summary>
        /// Writes the flag that IsEnabled() returns.
        /// </summary>
        public void IsVisible(bool value)
        {
            this.isEnabled = value;
        }

        /// <summary>
        /// Looks only at outer key 0. It returns null when that key is missing, its map is null or
        /// its map is empty; otherwise it returns the bar with the smallest StartTime. OrderBy is
        /// stable, so a tie goes to whichever bar the dictionary enumerates first.
        /// </summary>
        public BarSeriesView EarliestEntry()
        {
            ConcurrentDictionary<int, BarSeriesView> concurrentDictionary;
            return this.EntriesByKey.TryGetValue(0, out concurrentDictionary) ? ((concurrentDictionary == null || concurrentDictionary.Count < 1) ? null : concurrentDictionary.Values.OrderBy((BarSeriesView x) => x.StartTime()).FirstOrDefault<BarSeriesView>()) : null;
        }

        /// <summary>
        /// The Count guard is needed because Max throws on an empty key sequence. If the key with
        /// the largest value has a null or empty map, the result is null rather than a bar from
        /// another key. Among that key's bars it returns the one with the latest EndTime.
        /// </summary>
        public BarSeriesView LatestEntry()
        {
            if (this.EntriesByKey.Count < 1)
            {
                return null;
            }
            int key = this.EntriesByKey.Keys.Max<int>();
            ConcurrentDictionary<int, BarSeriesView> concurrentDictionary;
            return (this.EntriesByKey.TryGetValue(key, out concurrentDictionary) && concurrentDictionary != null && concurrentDictionary.Count >= 1) ? concurrentDictionary.Values.OrderByDescending((BarSeriesView x) => x.EndTime()).FirstOrDefault<BarSeriesView>() : null;
        }

        #endregion

        #region Public instance methods

        /// <summary>
        /// Counts every non-null bar in every group whose High() is strictly greater than Ratio().
        /// A bar equal to Ratio() is not counted.
        /// </summary>
        public int CountAboveRatio()
        {
            int num = 0;
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in this.EntriesByKey)
            {
                if (keyValuePair.Value == null)
                {
                    continue;
                }
                foreach (KeyValuePair<int, BarSeriesView> keyValuePair2 in keyValuePair.Value)
                {
                    if (keyValuePair2.Value != null && keyValuePair2.Value.High() > this.Ratio())
                    {
                        num++;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Slot divided by the High−Low range. For example, slot 20, high 110 and low 100 give 2.
        /// When High equals Low, double division yields infinity or NaN rather than throwing.
        /// </summary>
        public double NormalizedSlot()
        {
            double num = this.High() - this.Low();
            return (double)this.Slot() / num;
        }

        /// <summary>
        /// Places Weight within the Low..High range. For example, low 100, high 110 and weight 105
        /// give 0.5. Values outside the range give results below 0 or above 1.
        /// </summary>
        public double NormalizedWeight()
        {
            double num = this.High() - this.Low();
            double num2 = this.Weight() - this.Low();
            return num2 / num;
        }

        /// <summary>
        /// Same scaling as NormalizedWeight, applied to Close().
        /// </summary>
        public double NormalizedClose()
        {
            double num = this.High() - this.Low();
            double num2 = this.Close() - this.Low();
            return num2 / num;
        }

        /// <summary>
        /// Returns a net score, not a plain count. Group 0's bounds are the baseline, and groups
        /// are then visited in ascending key order. Each component of a group's bounds that is
        /// higher than the previous group's adds 1, and each that is lower subtracts 1. For
        /// example, (10,20) followed by (12,19) scores +1−1=0. Group 0 meets its own bounds and
        /// scores 0, and negative keys are compared against group 0's bounds.
        /// </summary>
        public int CountRisingHighs()
        {
            int num = 0;
            ConcurrentDictionary<int, BarSeriesView> first;
            if (!this.EntriesByKey.TryGetValue(0, out first))
            {
                first = null;
            }
            if (first == null)
            {
                return num;
            }
            Tuple<double, double> tuple = ComputeBounds(first);
            if (tuple == null)
            {
                return num;
            }
            // Sorting by key makes each comparison run between neighbouring keys. Raw
            // ConcurrentDictionary enumeration order is not defined.
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in from x in this.EntriesByKey
                                                                                                orderby x.Key
                                                                                                select x)
            {
                if (keyValuePair.Value == null)
                {
                    continue;
                }
                Tuple<double, double> tuple2 = ComputeBounds(keyValuePair.Value);
                if (tuple2 != null)
                {
                    if (tuple2.Item1 > tuple.Item1)
                    {
                        num++;
                    }
                    else if (tuple2.Item1 < tuple.Item1)
                    {
                        num--;
                    }
                    if (tuple2.Item2 > tuple.Item2)
                    {
                        num++;
                    }
                    else if (tuple2.Item2 < tuple.Item2)
                    {
                        num--;
                    }
                    // The baseline moves on to the current group, so each group is compared with
                    // the last group that had bounds.
                    tuple = tuple2;
                }
            }
            return num;
        }

        /// <summary>
        /// Averages Item2−Item1 of ComputeBounds over every non-null group, and returns 0.0 when
        /// there are none. An empty inner map has bounds (+∞, −∞), whose difference is negative
        /// infinity, and that carries into the mean.
        /// </summary>
        public double AverageSpan()
        {
            int num = 0;
            double num2 = 0.0;
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in this.EntriesByKey)
            {
                if (keyValuePair.Value != null)
                {
                    Tuple<double, double> tuple = ComputeBounds(keyValuePair.Value);
                    if (tuple != null)
                    {
                        double num3 = tuple.Item2 - tuple.Item1;
                        num2 += num3;
                        num++;
                    }
                }
            }
            if (num <= 0)
            {
                return 0.0;
            }
            return num2 / (double)num;
        }

        /// <summary>
        /// For each inner key, counts how many groups hold a non-null bar under it, and returns the
        /// highest such count, or 0 when there are no bars. For example, key 5 in groups 0, 1 and 2
        /// and key 6 only in group 0 give 3.
        /// </summary>
        public int MaxCountPerKey()
        {
            ConcurrentDictionary<int, int> cd = new ConcurrentDictionary<int, int>();
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in this.EntriesByKey)
            {
                if (keyValuePair.Value != null)
                {
                    foreach (KeyValuePair<int, BarSeriesView> keyValuePair2 in keyValuePair.Value)
                    {
                        if (keyValuePair2.Value != null)
                        {
                            cd.AddOrUpdate(keyValuePair2.Key, 1, (int x, int y) => y + 1);
                        }
                    }
                }
            }
            if (cd.Count < 1)
            {
                return 0;
            }
            return cd.Values.Max();
        }

        /// <summary>
        /// Counts bars per inner key across all groups and builds a DoubleRange per key. It then
        /// picks the inner key with the most bars and returns the midpoint of that key's range.
        /// When several keys share the top count, the key whose OnPaintEventArgs.Ⴓ value for its
        /// offset from middleKey is smallest wins. It returns NaN when there are no groups, no
        /// bars, or no range for the chosen key.
        /// </summary>
        public double ComputeProfileCount()
        {
            if (this.EntriesByKey.Count < 1)
            {
                return double.NaN;
            }
            ConcurrentDictionary<int, int> counts = new ConcurrentDictionary<int, int>();
            ConcurrentDictionary<int, DoubleRange> ranges = new ConcurrentDictionary<int, DoubleRange>();
            int minKey = int.MaxValue;
            int maxKey = int.MinValue;
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> group in this.EntriesByKey)
            {
                foreach (KeyValuePair<int, BarSeriesView> entry in group.Value)
                {
                    BarSeriesView bar = entry.Value;
                    counts.AddOrUpdate(entry.Key, 1, (int slotKey, int count) => count + 1);
                    // A key's first bar creates a range of (High, Low). Each later bar lowers
                    // Start with Math.Min of High and raises End with Math.Max of Low. Because bar
                    // is declared inside the loop, each lambda sees the current entry.
                    ranges.AddOrUpdate(entry.Key, new DoubleRange(bar.High(), bar.Low()), (int slotKey, DoubleRange existing) => existing == null ? new DoubleRange(bar.High(), bar.Low()) : new DoubleRange(Math.Min(existing.Start(), bar.High()), Math.Max(existing.End(), bar.Low())));
                    minKey = Math.Min(minKey, entry.Key);
                    maxKey = Math.Max(maxKey, entry.Key);
                }
            }
            // Midpoint of the smallest and largest inner keys, passed through Rounding.Ⴀ. For
            // example, keys 3 to 8 pass 5.5.
            int middleKey = (int)Rounding.Ⴀ((minKey + maxKey) * 0.5, 652, 718);
            int topCount = -1;
            List<int> topKeys = new List<int>();
            // Keys are visited from the highest count down, so the loop collects every key tied at
            // the top count and stops at the first lower one. topCount starts at −1, so the first
            // key is always taken.
            foreach (KeyValuePair<int, int> pair in counts.OrderByDescending((KeyValuePair<int, int> x) => x.Value))
            {
                if (pair.Value < topCount)
                {
                    break;
                }
                topKeys.Add(pair.Key);
                topCount = pair.Value;
            }
            if (topKeys.Count < 1)
            {
                return double.NaN;
            }
            DoubleRange range;
            if (topKeys.Count == 1)
            {
                if (!ranges.TryGetValue(topKeys[0], out range))
                {
                    range = null;
                }
                return range != null ? range.Midpoint() : double.NaN;
            }
            int bestDistance = int.MaxValue;
            int bestKey = int.MaxValue;
            // Candidates are visited from the highest key down, and <= lets a later candidate
            // replace the current best. An equal distance therefore goes to the lower key.
            foreach (int candidate in topKeys.OrderByDescending((int x) => x))
            {
                int distance = OnPaintEventArgs.Ⴓ(candidate - middleKey, 1001, 'β');
                if (distance <= bestDistance)
                {
                    bestDistance = distance;
                    bestKey = candidate;
                }
            }
            if (!ranges.TryGetValue(bestKey, out range))
            {
                range = null;
            }
            return range != null ? range.Midpoint() : double.NaN;
        }

        /// <summary>
        /// Uses the LineSeriesView values with the highest Offset(). When one bar has that offset,
        /// it returns the midpoint of that bar's Minimum and Maximum. Otherwise, among bars with
        /// that offset, it returns the GetMidpoint closest to the middle of the overall
        /// Minimum..Maximum, with a tie going to the smaller Level(). For example, offsets 5, 5 and
        /// 3 with midpoints 10 and 14 and an overall range of 8..16 give a tie at distance 2. It
        /// returns NaN when Bars is empty.
        /// </summary>
        public double ComputeAverageRange()
        {
            if (this.Bars.Count < 1)
            {
                return double.NaN;
            }
            double topOffset = double.NegativeInfinity;
            double minimum = double.PositiveInfinity;
            double maximum = double.NegativeInfinity;
            List<LineSeriesView> top = new List<LineSeriesView>();
            // Descending order puts every top-offset bar first, so later bars fail the >= test and
            // only widen minimum and maximum.
            foreach (KeyValuePair<int, LineSeriesView> pair in this.Bars.OrderByDescending((KeyValuePair<int, LineSeriesView> x) => x.Value.Offset()))
            {
                if (pair.Value.Offset() >= topOffset)
                {
                    topOffset = pair.Value.Offset();
                    top.Add(pair.Value);
                }
                minimum = Math.Min(minimum, pair.Value.Minimum());
                maximum = Math.Max(maximum, pair.Value.Maximum());
            }
            if (top.Count < 1)
            {
                return double.NaN;
            }
            if (top.Count == 1)
            {
                return (top[0].Minimum() + top[0].Maximum()) * 0.5;
            }
            double middle = (minimum + maximum) * 0.5;
            // Picks the tied bars again from Bars using an epsilon match, because the top list
            // above was only used to count them.
            return this.Bars.Values.Where((LineSeriesView x) => Math.Abs(x.Offset() - topOffset) < double.Epsilon).OrderBy((LineSeriesView x) => Math.Abs(middle - x.GetMidpoint())).ThenBy((LineSeriesView x) => x.Level()).FirstOrDefault()?.GetMidpoint() ?? double.NaN;
        }

        /// <summary>
        /// Builds an inverted copy keyed by inner key, each holding the outer key mapped to its
        /// bar. The out values are the smallest and largest inner keys, and the inner key of the
        /// bar whose (High+Low)/2 is closest to Ratio(). Strict &lt; keeps the first such bar met
        /// on a tie. With no bars, nearestKey stays −1, which makes ProjectRange and
        /// ProjectRangeSmoothed return early, and minKey and maxKey stay at int.MaxValue and
        /// int.MinValue.
        /// </summary>
        public ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>> GroupWithBounds(out int minKey, out int maxKey, out int nearestKey)
        {
            minKey = int.MaxValue;
            maxKey = int.MinValue;
            nearestKey = -1;
            double num = double.PositiveInfinity;
            ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>> cd = new ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>>();
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in this.EntriesByKey)
            {
                if (keyValuePair.Value == null)
                {
                    continue;
                }
                foreach (KeyValuePair<int, BarSeriesView> keyValuePair2 in keyValuePair.Value)
                {
                    BarSeriesView bar = keyValuePair2.Value;
                    if (bar == null)
                    {
                        continue;
                    }
                    // The first AddOrUpdate returns the existing inner map or adds a new one. The
                    // second stores the bar under the outer key, replacing any bar already there.
                    cd.AddOrUpdate(keyValuePair2.Key, new ConcurrentDictionary<int, BarSeriesView>(), (int key, ConcurrentDictionary<int, BarSeriesView> existing) => existing).AddOrUpdate(keyValuePair.Key, bar, (int key, BarSeriesView existing) => bar);
                    double num2 = Math.Abs((bar.High() + bar.Low()) * 0.5 - this.Ratio());
                    if (num2 < num)
                    {
                        num = num2;
                        nearestKey = keyValuePair2.Key;
                    }
                    minKey = Math.Min(minKey, keyValuePair2.Key);
                    maxKey = Math.Max(maxKey, keyValuePair2.Key);
                }
            }
            return cd;
        }

        /// <summary>
        /// Grows a band outward from centerIndex until the bars taken reach target, then stores the
        /// bounds through Threshold as (lower bar's High, upper bar's Low). The center's own bars
        /// are not counted. Each round finds the next present index above and below within
        /// minIndex..maxIndex and takes the side with more bars, or both on a tie. For example,
        /// center 10, with 3 bars at 11 and 5 at 9, takes 9 for a total of 5 and checks 11 again
        /// next round.
        /// </summary>
        public void ProjectRange(ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>> entries, int minIndex, int maxIndex, int centerIndex, double coverage = 0.7)
        {
            if (entries == null || entries.Count < 1)
            {
                return;
            }
            // For example, Slot 20 with the default coverage of 0.7 passes 14 to Rounding.Ⴀ, and
            // the result is truncated to an int.
            int target = (int)Rounding.Ⴀ(this.Slot() * coverage, 188, 254);
            if (centerIndex < 0)
            {
                return;
            }
            int upperIndex = -1;
            int lowerIndex = -1;
            int total = 0;
            int up = centerIndex + 1;
            int down = centerIndex - 1;
            while (true)
            {
                // −1 marks a side with no index left. When one side is exhausted, the other side's
                // count is always larger and keeps being taken.
                int upCount = -1;
                int downCount = -1;
                while (up <= maxIndex)
                {
                    ConcurrentDictionary<int, BarSeriesView> candidate;
                    if (!entries.TryGetValue(up, out candidate))
                    {
                        candidate = null;
                    }
                    if (candidate != null)
                    {
                        upCount = candidate.Count;
                        break;
                    }
                    up++;
                }
                while (down >= minIndex)
                {
                    ConcurrentDictionary<int, BarSeriesView> candidate;
                    if (!entries.TryGetValue(down, out candidate))
                    {
                        candidate = null;
                    }
                    if (candidate != null)
                    {
                        downCount = candidate.Count;
                        break;
                    }
                    down--;
                }
                // Both sides are exhausted, so the band stops short of target.
                if (upCount < 0 && downCount < 0)
                {
                    break;
                }
                if (upCount == downCount)
                {
                    upperIndex = up;
                    lowerIndex = down;
                    total += upCount + downCount;
                    up++;
                    down--;
                }
                else if (upCount > downCount)
                {
                    upperIndex = up;
                    total += upCount;
                    up++;
                }
                else
                {
                    lowerIndex = down;
                    total += downCount;
                    down--;
                }
                if (total >= target)
                {
                    break;
                }
            }
            ConcurrentDictionary<int, BarSeriesView> upperEntries;
            if (!entries.TryGetValue(upperIndex, out upperEntries))
            {
                upperEntries = null;
            }
            ConcurrentDictionary<int, BarSeriesView> lowerEntries;
            if (!entries.TryGetValue(lowerIndex, out lowerEntries))
            {
                lowerEntries = null;
            }
            // A side that was never taken keeps index −1. It is looked up like any other key, so
            // unless −1 exists the method returns without changing Threshold.
            if (upperEntries == null || lowerEntries == null)
            {
                return;
            }
            // The bar used is whichever the inner map enumerates first.
            BarSeriesView upperBar = upperEntries.Values.FirstOrDefault();
            BarSeriesView lowerBar = lowerEntries.Values.FirstOrDefault();
            if (upperBar == null || lowerBar == null)
            {
                return;
            }
            this.Threshold(new DoubleRange(lowerBar.High(), upperBar.Low()));
        }

        /// <summary>
        /// Walks outward from centerIndex exactly as ProjectRange does, but weighs each index by
        /// the summed Volume() of its bars. The target is Span()×coverage, passed through
        /// Rounding.Ⴀ and truncated to an int. The resulting (lower bar's High, upper bar's Low) is
        /// stored through OverlayRange instead of Threshold.
        /// </summary>
        public void ProjectRangeSmoothed(ConcurrentDictionary<int, ConcurrentDictionary<int, BarSeriesView>> entries, int minIndex, int maxIndex, int centerIndex, double coverage = 0.7)
        {
            if (entries == null || entries.Count < 1)
            {
                return;
            }
            int target = (int)Rounding.Ⴀ(this.Span() * coverage, 80, 18);
            if (centerIndex < 0)
            {
                return;
            }
            int upperIndex = -1;
            int lowerIndex = -1;
            double total = 0.0;
            int up = centerIndex + 1;
            int down = centerIndex - 1;
            while (true)
            {
                // −1.0 marks an exhausted side. Any real volume sum, including 0, compares greater
                // than it.
                double upVolume = -1.0;
                double downVolume = -1.0;
                while (up <= maxIndex)
                {
                    ConcurrentDictionary<int, BarSeriesView> candidate;
                    if (!entries.TryGetValue(up, out candidate))
                    {
                        candidate = null;
                    }
                    if (candidate != null)
                    {
                        upVolume = candidate.Sum((KeyValuePair<int, BarSeriesView> x) => x.Value.Volume());
                        break;
                    }
                    up++;
                }
                while (down >= minIndex)
                {
                    ConcurrentDictionary<int, BarSeriesView> candidate;
                    if (!entries.TryGetValue(down, out candidate))
                    {
                        candidate = null;
                    }
                    if (candidate != null)
                    {
                        downVolume = candidate.Sum((KeyValuePair<int, BarSeriesView> x) => x.Value.Volume());
                        break;
                    }
                    down--;
                }
                if (upVolume < 0.0 && downVolume < 0.0)
                {
                    break;
                }
                // Volumes are doubles, so equality is tested with an epsilon.
                if (Math.Abs(upVolume - downVolume) < double.Epsilon)
                {
                    upperIndex = up;
                    lowerIndex = down;
                    total += upVolume + downVolume;
                    up++;
                    down--;
                }
                else if (upVolume > downVolume)
                {
                    upperIndex = up;
                    total += upVolume;
                    up++;
                }
                else
                {
                    lowerIndex = down;
                    total += downVolume;
                    down--;
                }
                // The double total is compared with the int target, so the walk stops at the first
                // round whose running volume reaches it.
                if (total >= target)
                {
                    break;
                }
            }
            ConcurrentDictionary<int, BarSeriesView> upperEntries;
            if (!entries.TryGetValue(upperIndex, out upperEntries))
            {
                upperEntries = null;
            }
            ConcurrentDictionary<int, BarSeriesView> lowerEntries;
            if (!entries.TryGetValue(lowerIndex, out lowerEntries))
            {
                lowerEntries = null;
            }
            if (upperEntries == null || lowerEntries == null)
            {
                return;
            }
            BarSeriesView upperBar = upperEntries.Values.FirstOrDefault();
            BarSeriesView lowerBar = lowerEntries.Values.FirstOrDefault();
            if (upperBar == null || lowerBar == null)
            {
                return;
            }
            this.OverlayRange(new DoubleRange(lowerBar.High(), upperBar.Low()));
        }

        /// <summary>
        /// Formats LastUpdate through ChartStateSerializer.FormatDate and StartTime through
        /// DateTime.ToString into one format string. This result is not cached, so it always
        /// reflects the current values.
        /// </summary>
        public string FormatTimeRange()
        {
            string format = VolumeByPriceOverlay.LookupString(542236424, 0, 4);
            DateTime time = this.LastUpdate();
            string from = ChartStateSerializer.FormatDate<string>(ref time, ClusterSummary.DecodeString(null, 8, 8L, 361120387), 432, 393);
            // time was passed by ref above and is overwritten here, so the second argument is
            // StartTime whatever FormatDate did to time.
            time = this.StartTime();
            return string.Format(format, from, time.ToString(SpeedLinesOverlay.DecodeString(2051959312, 1, null)));
        }

        /// <summary>
        /// Caches in TooltipText a text built from Slot as the total, CountAboveRatio, and the
        /// remainder Slot minus that count. For example, slot 20 with 7 bars above Ratio gives 20,
        /// 7 and 13. An empty result is not cached and is rebuilt on each call.
        /// </summary>
        public string GetSummaryText()
        {
            if (!string.IsNullOrEmpty(this.textCache.TooltipText))
            {
                return this.textCache.TooltipText;
            }
            int above = this.CountAboveRatio();
            int rest = this.Slot() - above;
            string format = OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 3, 1862445735);
            int total = this.Slot();
            string text = ValueHelpers.FormatText<object, object, object, string>(format, total.ToString(), above.ToString(), rest.ToString(), 961, 908);
            this.textCache.TooltipText = text;
            return text;
        }

        /// <summary>
        /// Caches the NormalizedSlot value in SummaryText, formatted with a looked-up format and
        /// provider. Later changes to Slot, High or Low do not alter text that is already cached.
        /// </summary>
        public string GetNormalizedSlotText()
        {
            if (!string.IsNullOrEmpty(this.textCache.SummaryText))
            {
                return this.textCache.SummaryText;
            }
            double value = this.NormalizedSlot();
            string text = value.ToString(OnItemMouseEventArgs.Ⴃ(8, 4, 174896336), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(400, 438));
            this.textCache.SummaryText = text;
            return text;
        }

        /// <summary>
        /// Combines NormalizedWeight and NormalizedClose into one string and caches it in
        /// HeaderText.
        /// </summary>
        public string GetNormalizedText()
        {
            if (!string.IsNullOrEmpty(this.textCache.HeaderText))
            {
                return this.textCache.HeaderText;
            }
            string format = VolumeByPriceOverlay.LookupString(542236424, 0, 1);
            double value = this.NormalizedWeight();
            string weightText = value.ToString(StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(6, 220965612, typeof(LineStyle), null), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(663, 689));
            value = this.NormalizedClose();
            string text = VolumeByPriceParameters.Ⴓ<object, object, string>(format, weightText, value.ToString(StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(6, 220965612, typeof(Rounding.DisplayKind), null), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(479, 505)), 188, 242);
            this.textCache.HeaderText = text;
            return text;
        }

        /// <summary>
        /// Formats Anchor's End, which is the upper bar's Low when ProjectRange set it. It returns
        /// an empty string when symbol or Anchor is null, or when IsValidPriceValue rejects the
        /// value.
        /// </summary>
        public string FormatAnchorPrice(SymbolSelection symbol)
        {
            if (symbol == null || this.Anchor() == null || !PointAndFigureRenderer.IsValidPriceValue(this.Anchor().End(), 240, 173))
            {
                return string.Empty;
            }
            return symbol.GetPriceString(this.Anchor().End());
        }

        /// <summary>
        /// Same checks as FormatAnchorPrice, but formats Anchor's Start, the lower bar's High from
        /// ProjectRange.
        /// </summary>
        public string FormatAnchorCount(SymbolSelection symbol)
        {
            if (symbol == null || this.Anchor() == null || !PointAndFigureRenderer.IsValidPriceValue(this.Anchor().Start(), 64, 29))
            {
                return string.Empty;
            }
            return symbol.GetPriceString(this.Anchor().Start());
        }

        /// <summary>
        /// Returns an empty string when symbol is null or IsValidPriceValue rejects Ratio.
        /// </summary>
        public string FormatRatioPrice(SymbolSelection symbol)
        {
            if (symbol == null || !PointAndFigureRenderer.IsValidPriceValue(this.Ratio(), 194, 159))
            {
                return string.Empty;
            }
            return symbol.GetPriceString(this.Ratio());
        }

        /// <summary>
        /// Caches the CountRisingHighs net score, which can be negative, formatted with the current
        /// culture, in FooterText.
        /// </summary>
        public string GetRisingHighsText()
        {
            if (!string.IsNullOrEmpty(this.textCache.FooterText))
            {
                return this.textCache.FooterText;
            }
            int count = this.CountRisingHighs();
            string text = count.ToString();
            this.textCache.FooterText = text;
            return text;
        }

        /// <summary>
        /// Caches the AverageSpan value in LegendText.
        /// </summary>
        public string GetAverageSpanText()
        {
            if (!string.IsNullOrEmpty(this.textCache.LegendText))
            {
                return this.textCache.LegendText;
            }
            double value = this.AverageSpan();
            string text = value.ToString(OnItemMouseEventArgs.Ⴃ(0, 11, 174896344), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(722, 756));
            this.textCache.LegendText = text;
            return text;
        }

        /// <summary>
        /// Caches in DetailText the High−Low range formatted through Rounding.Ⴃ with symbol, the
        /// number of groups and the largest inner map size. The cache ignores symbol, so once the
        /// text is built, later calls return it even for a different symbol.
        /// </summary>
        public string FormatRangeSummary(SymbolSelection symbol)
        {
            if (!string.IsNullOrEmpty(this.textCache.DetailText))
            {
                return this.textCache.DetailText;
            }
            double range = this.High() - this.Low();
            int groupCount = this.EntriesByKey.Count;
            int maxEntries = 0;
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in this.EntriesByKey)
            {
                if (keyValuePair.Value != null)
                {
                    maxEntries = Math.Max(maxEntries, keyValuePair.Value.Count);
                }
            }
            string text = ValueHelpers.FormatText<object, object, object, string>(BrushCache.ႳႤ(null, 888768933, 4), Rounding.Ⴃ<SymbolSelection>(symbol, range, 'Ǔ', 'Ƙ'), groupCount.ToString(), maxEntries.ToString(), 485, 424);
            this.textCache.DetailText = text;
            return text;
        }

        /// <summary>
        /// Midpoint of Low and High, formatted by the symbol. It is not cached.
        /// </summary>
        public string FormatMidPrice(SymbolSelection symbol)
        {
            double middle = (this.Low() + this.High()) * 0.5;
            if (symbol == null)
            {
                return string.Empty;
            }
            return symbol.GetPriceString(middle);
        }

        /// <summary>
        /// Combines Span with the symbol's order block size through EquiVolumeShadowParameters.Ⴜ
        /// and formats the result with the invariant culture. A block size that IsValidPriceValue
        /// rejects is replaced by 1.0.
        /// </summary>
        public string FormatQuantity(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return string.Empty;
            }
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!PointAndFigureRenderer.IsValidPriceValue(blockSize, 960, 925))
            {
                blockSize = 1.0;
            }
            double quantity = EquiVolumeShadowParameters.Ⴜ(this.Span(), blockSize, 985, 985);
            return quantity.ToString(BrushCache.ႳႤ(null, 888769106, 3), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns three labels for Bars[index], cached per index in SummaryLabels: the bar's own
        /// offset, the summed offsets of higher indices, and the summed offsets of lower indices.
        /// Each is passed through EquiVolumeShadowParameters.Ⴜ with the block size. A null result,
        /// for a missing symbol or bar, is not cached. Once cached, later calls return it for any
        /// symbol.
        /// </summary>
        public string[] BuildLabels(SymbolSelection symbol, int index)
        {
            string[] labels;
            if (this.textCache.SummaryLabels.TryGetValue(index, out labels))
            {
                return labels;
            }
            if (symbol == null)
            {
                return null;
            }
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!PointAndFigureRenderer.IsValidPriceValue(blockSize, 50, 111))
            {
                blockSize = 1.0;
            }
            LineSeriesView bar;
            if (!this.Bars.TryGetValue(index, out bar))
            {
                bar = null;
            }
            if (bar == null)
            {
                return null;
            }
            // For example, keys 1, 2 and 3 with offsets 4, 6 and 8 and index 2 give above 8, below
            // 4 and current 6, before they are passed through Ⴜ.
            double above = this.Bars.Where((KeyValuePair<int, LineSeriesView> x) => x.Key > index).Select((KeyValuePair<int, LineSeriesView> x) => x.Value.Offset()).Sum();
            double below = this.Bars.Where((KeyValuePair<int, LineSeriesView> x) => x.Key < index).Select((KeyValuePair<int, LineSeriesView> x) => x.Value.Offset()).Sum();
            double current = EquiVolumeShadowParameters.Ⴜ(bar.Offset(), blockSize, 836, 836);
            above = EquiVolumeShadowParameters.Ⴜ(above, blockSize, 611, 611);
            below = EquiVolumeShadowParameters.Ⴜ(below, blockSize, 840, 840);
            labels = new string[3]
            {
                current.ToString(BrushCache.ႳႤ(null, 888769108, 5), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(0, 38)),
                TpoLevelCalculator.ConcatText<string, string>(above.ToString(BrushCache.ႳႤ(null, 888769110, 7), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(803, 773)), ClusterSummary.DecodeString(null, 5, 13L, 361120447), '\u0355', '\u0300'),
                below.ToString(BrushCache.ႳႤ(null, 888769108, 5), CultureInfo.InvariantCulture) + BrushCache.ႳႤ(null, 888769102, 4)
            };
            this.textCache.SummaryLabels.Add(index, labels);
            return labels;
        }

        /// <summary>
        /// Compares every non-null bar's Period() with index and counts them as equal, greater or
        /// less. The three counts are formatted and cached per index in CachedLabels. For example,
        /// periods 3, 5, 5 and 7 with index 5 give equal 2, greater 1 and less 1.
        /// </summary>
        public string GetCachedLabel(int index)
        {
            string value;
            if (this.textCache.CachedLabels.TryGetValue(index, out value))
            {
                return value;
            }
            int greater = 0;
            int less = 0;
            int equal = 0;
            foreach (KeyValuePair<int, ConcurrentDictionary<int, BarSeriesView>> keyValuePair in this.EntriesByKey)
            {
                if (keyValuePair.Value == null)
                {
                    continue;
                }
                foreach (KeyValuePair<int, BarSeriesView> keyValuePair2 in keyValuePair.Value)
                {
                    if (keyValuePair2.Value != null)
                    {
                        if (keyValuePair2.Value.Period() == index)
                        {
                            equal++;
                        }
                        else if (keyValuePair2.Value.Period() > index)
                        {
                            greater++;
                        }
                        else
                        {
                            less++;
                        }
                    }
                }
            }
            string text = ValueHelpers.FormatText<object, object, object, string>(StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(3, 220965566, typeof(StockChartControl.BackgroundStyle), null), equal, greater, less, 249, 180);
            this.textCache.CachedLabels.Add(index, text);
            return text;
        }

        /// <summary>
        /// For the group under outer key ticks, takes the minimum of High(), the maximum of Low()
        /// and the summed Volume() of its bars. The two price values are adjusted through
        /// OnExceptionEventArgs.Ⴈ with symbol, and their difference is the range. The volume is
        /// passed through Ⴜ with the block size. It returns null, uncached, when symbol or the
        /// group is missing; otherwise it caches the four labels in PriceLabels under ticks.
        /// </summary>
        public string[] BuildLevelLabels(int ticks, SymbolSelection symbol)
        {
            string[] value;
            if (this.textCache.PriceLabels.TryGetValue(ticks, out value))
            {
                return value;
            }
            if (symbol == null)
            {
                return null;
            }
            double num = double.PositiveInfinity;
            double num2 = double.NegativeInfinity;
            double num3 = 0.0;
            ConcurrentDictionary<int, BarSeriesView> entries;
            if (!this.EntriesByKey.TryGetValue(ticks, out entries))
            {
                entries = null;
            }
            if (entries == null)
            {
                return null;
            }
            foreach (KeyValuePair<int, BarSeriesView> keyValuePair in entries)
            {
                if (keyValuePair.Value != null)
                {
                    num = Math.Min(num, keyValuePair.Value.High());
                    num2 = Math.Max(num2, keyValuePair.Value.Low());
                    num3 += keyValuePair.Value.Volume();
                }
            }
            // The range on the next line is taken after both values pass through Ⴈ. With no
            // non-null bars, they start as −∞ and +∞ before this step.
            num2 = OnExceptionEventArgs.Ⴈ<SymbolSelection>(symbol, num2, 148, 129);
            num = OnExceptionEventArgs.Ⴈ<SymbolSelection>(symbol, num, 434, 423);
            double range = num2 - num;
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!PointAndFigureRenderer.IsValidPriceValue(blockSize, 933, 1016))
            {
                blockSize = 1.0;
            }
            num3 = EquiVolumeShadowParameters.Ⴜ(num3, blockSize, 639, 639);
            string[] array = new string[4]
            {
                Rounding.Ⴃ<SymbolSelection>(symbol, num2, 'Ʊ', 'Ǻ'),
                Rounding.Ⴃ<SymbolSelection>(symbol, num, '\u0085', 'Î'),
                num3.ToString(BrushCache.ႳႤ(null, 888769104, 1), CultureInfo.InvariantCulture),
                symbol.GetPriceString(range)
            };
            this.textCache.PriceLabels.Add(ticks, array);
            return array;
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// Returns (minimum of High(), maximum of Low()) over the non-null bars. It returns null
        /// only for a null map; an empty map gives (+∞, −∞). CountRisingHighs and AverageSpan read
        /// Item1 and Item2 in that order.
        /// </summary>
        private static Tuple<double, double> ComputeBounds(ConcurrentDictionary<int, BarSeriesView> entries)
        {
            if (entries == null)
            {
                return null;
            }
            double minimum = double.PositiveInfinity;
            double maximum = double.NegativeInfinity;
            foreach (KeyValuePair<int, BarSeriesView> entry in entries)
            {
                if (entry.Value != null)
                {
                    minimum = Math.Min(minimum, entry.Value.High());
                    maximum = Math.Max(maximum, entry.Value.Low());
                }
            }
            return new Tuple<double, double>(minimum, maximum);
        }

        #endregion

        #region Private classes

        /// <summary>
        /// One slot per text method. A string slot counts as unset while it is null or empty, and
        /// the dictionaries are keyed by the index or ticks argument. SeriesCache only reads and
        /// fills these slots and never clears them, so cached text reflects the data at the time of
        /// the first call.
        /// </summary>
        private sealed class TextCache
        {
            public string HeaderText;

            public string DetailText;

            public string FooterText;

            public string SummaryText;

            public string TooltipText;

            public string LegendText;

            public readonly Dictionary<int, string> CachedLabels = new Dictionary<int, string>();

            public readonly Dictionary<int, string[]> PriceLabels = new Dictionary<int, string[]>();

            public readonly Dictionary<int, string[]> SummaryLabels = new Dictionary<int, string[]>();
        }

        /// <summary>
        /// Pairs an integer position with a D2DColor tint.
        /// </summary>
        internal sealed class ColorMarker
        {
            internal int Position;

            internal unvell.D2DLib.D2DColor Tint;
        }
        #endregion
    }
}
