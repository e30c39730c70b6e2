using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Charting
{
    // The TPO profile the TPO price style (ChartTooltipProvider) builds from a run of bars and draws: its letters
    // by period and price level, volume by level, price range, opening range, initial balances, value areas and
    // points of control. Written from the pieces that build and draw it and from the same profile of another version
    // (App/Charting/PriceAggregator.cs, left out); its own file is not in the tree.
    internal sealed partial class PageCache2
    {
        // period -> price level -> the letter box of that period at that level
        internal readonly ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>> pages = new ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>>();
        // price level -> the volume traded at that level
        internal readonly ConcurrentDictionary<int, PlotSettings> bars = new ConcurrentDictionary<int, PlotSettings>();

        internal int PageIndex;        // first bar of the profile
        internal int Depth;            // bar after the last one
        internal DateTime LoadedAt;    // time of the first bar
        internal DateTime LastAccess;  // time of the last bar
        internal double Close;         // the first bar's open
        internal double Open;          // the last bar's close
        internal double High;
        internal double Weight;        // the low
        internal double Bias;          // total volume
        internal int HitCount;         // number of letters (TPOs)
        internal double Volume;        // point of control by letters
        internal double Score;         // point of control by volume
        internal bool IsLocked;        // the profile's period is over
        internal EquiVolumeShadowModel Window;     // opening range
        internal EquiVolumeShadowModel Extent;     // initial balance
        internal EquiVolumeShadowModel Anchor;     // initial balance 1
        internal EquiVolumeShadowModel Leader;     // initial balance 2
        internal EquiVolumeShadowModel Selection;  // initial balance 3
        internal EquiVolumeShadowModel Focus;      // value area by letters
        internal EquiVolumeShadowModel Pivot;      // value area by volume

        // the first letter of the first period
        internal PlotBox FindOldestPage()
        {
            ConcurrentDictionary<int, PlotBox> boxes;
            if (!pages.TryGetValue(0, out boxes) || boxes == null || boxes.Count < 1)
                return null;
            return boxes.Values.OrderBy(b => b.StartTime()).FirstOrDefault();
        }

        // the last letter of the last period
        internal PlotBox FindNewestPage()
        {
            if (pages.Count < 1)
                return null;
            ConcurrentDictionary<int, PlotBox> boxes;
            if (!pages.TryGetValue(pages.Keys.Max(), out boxes) || boxes == null || boxes.Count < 1)
                return null;
            return boxes.Values.OrderByDescending(b => b.EndTime()).FirstOrDefault();
        }

        // the most letters any price level holds
        internal int GetMaxPageSize()
        {
            var counts = new Dictionary<int, int>();
            foreach (var page in pages)
                foreach (var box in page.Value)
                    if (box.Value != null)
                        counts[box.Key] = counts.TryGetValue(box.Key, out int n) ? n + 1 : 1;
            return counts.Count > 0 ? counts.Values.Max() : 0;
        }

        // the point of control by letters: the middle of the level most periods reach; among equal levels the one
        // nearest the middle level of the profile, the lower one when two are as near
        internal double GetWeightedPrice()
        {
            if (pages.Count < 1)
                return double.NaN;
            var counts = new Dictionary<int, int>();
            var middles = new Dictionary<int, double>();
            int minKey = int.MaxValue, maxKey = int.MinValue;
            foreach (var page in pages)
                foreach (var box in page.Value)
                {
                    counts[box.Key] = counts.TryGetValue(box.Key, out int n) ? n + 1 : 1;
                    middles[box.Key] = box.Value.Midpoint();
                    minKey = Math.Min(minKey, box.Key);
                    maxKey = Math.Max(maxKey, box.Key);
                }
            if (counts.Count < 1)
                return double.NaN;
            int center = (int)Math.Round((minKey + maxKey) * 0.5);
            int best = counts.Values.Max();
            int bestKey = counts.Where(c => c.Value == best).Select(c => c.Key).OrderByDescending(k => k)
                .Aggregate((a, k) => Math.Abs(k - center) <= Math.Abs(a - center) ? k : a);
            return middles[bestKey];
        }

        // the point of control by volume: the middle of the level that took the most volume; among equal levels the one
        // whose middle lies nearest the middle of the profile (moved from the other version's PriceAggregator.ComputeMedianPrice)
        internal double GetVolumePrice()
        {
            if (bars.Count < 1)
                return double.NaN;
            var maxVolume = double.NegativeInfinity;
            var low = double.PositiveInfinity;
            var high = double.NegativeInfinity;
            var topLevels = new List<PlotSettings>();
            foreach (var level in bars.OrderByDescending(l => l.Value.Spacing()))
            {
                if (level.Value.Spacing() >= maxVolume)
                {
                    maxVolume = level.Value.Spacing();
                    topLevels.Add(level.Value);
                }
                low = Math.Min(low, level.Value.Minimum());
                high = Math.Max(high, level.Value.Maximum());
            }
            if (topLevels.Count < 1)
                return double.NaN;
            if (topLevels.Count == 1)
                return (topLevels[0].Minimum() + topLevels[0].Maximum()) * 0.5;
            var middle = (low + high) * 0.5;
            return bars.Values
                .Where(l => Math.Abs(l.Spacing() - maxVolume) < double.Epsilon)
                .OrderBy(l => Math.Abs(middle - l.MidValue()))
                .ThenBy(l => l.Position())
                .FirstOrDefault()?.MidValue() ?? double.NaN;
        }

        // level -> period -> letter box, with the lowest and highest level and the level whose middle lies nearest
        // the point of control
        internal ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>> GroupPages(out int minKey, out int maxKey, out int centerKey)
        {
            minKey = int.MaxValue;
            maxKey = int.MinValue;
            centerKey = -1;
            double bestDistance = double.PositiveInfinity;
            var groups = new ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>>();
            foreach (var page in pages)
                foreach (var box in page.Value)
                {
                    groups.GetOrAdd(box.Key, key => new ConcurrentDictionary<int, PlotBox>())[page.Key] = box.Value;
                    double distance = Math.Abs(box.Value.Midpoint() - Volume);
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        centerKey = box.Key;
                    }
                    minKey = Math.Min(minKey, box.Key);
                    maxKey = Math.Max(maxKey, box.Key);
                }
            return groups;
        }

        // the value area by letters: grows from the point of control level to the side holding more letters
        // (both sides on a tie) until it holds the given share of all letters
        internal void ComputeLevels(ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>> groups, int minKey, int maxKey, int centerKey, double ratio)
        {
            EquiVolumeShadowModel area = ExpandArea(groups, minKey, maxKey, centerKey, (int)Math.Round(HitCount * ratio), level => level.Count);
            if (area != null)
                Focus = area;
        }

        // the value area by volume, grown the same way by the volume of each level
        internal void ComputeBands(ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>> groups, int minKey, int maxKey, int centerKey, double ratio)
        {
            EquiVolumeShadowModel area = ExpandArea(groups, minKey, maxKey, centerKey, (int)Math.Round(Bias * ratio), level => level.Values.Sum(b => b.Scale()));
            if (area != null)
                Pivot = area;
        }

        private static EquiVolumeShadowModel ExpandArea(ConcurrentDictionary<int, ConcurrentDictionary<int, PlotBox>> groups, int minKey, int maxKey, int centerKey, double target,
            Func<ConcurrentDictionary<int, PlotBox>, double> weigh)
        {
            if (groups == null || groups.Count < 1 || centerKey < 0)
                return null;
            int upperKey = -1, lowerKey = -1, up = centerKey + 1, down = centerKey - 1;
            double total = 0, upWeight = 0, downWeight = 0;
            ConcurrentDictionary<int, PlotBox> level;
            while (total < target && (upWeight >= 0 || downWeight >= 0))
            {
                upWeight = -1;
                downWeight = -1;
                for (; up <= maxKey; up++)
                    if (groups.TryGetValue(up, out level) && level != null)
                    {
                        upWeight = weigh(level);
                        break;
                    }
                for (; down >= minKey; down--)
                    if (groups.TryGetValue(down, out level) && level != null)
                    {
                        downWeight = weigh(level);
                        break;
                    }
                if (Math.Abs(upWeight - downWeight) < double.Epsilon)
                {
                    upperKey = up++;
                    lowerKey = down--;
                    total += upWeight + downWeight;
                }
                else if (upWeight > downWeight)
                {
                    upperKey = up++;
                    total += upWeight;
                }
                else
                {
                    lowerKey = down--;
                    total += downWeight;
                }
            }
            ConcurrentDictionary<int, PlotBox> upper, lower;
            if (!groups.TryGetValue(upperKey, out upper) || !groups.TryGetValue(lowerKey, out lower) || upper == null || lower == null)
                return null;
            PlotBox upperBox = upper.Values.FirstOrDefault(), lowerBox = lower.Values.FirstOrDefault();
            if (upperBox == null || lowerBox == null)
                return null;
            return new EquiVolumeShadowModel(upperBox.Maximum(), lowerBox.Minimum());
        }

        internal string FormatDateRange() => LoadedAt.ToString("g") + " - " + LastAccess.ToString("g");
    }
}
