using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;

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
                if (upWeight < 0 && downWeight < 0)
                    break;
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

        // The texts of the profile's hover lines (ChartTooltipProvider.HoverText.cs), moved from the other version's
        // PriceAggregator (its FormatCountSummary .. CreateBarLabels, in the order of its hover text); its values are
        // PageCache2's as ChartTooltipProvider.ProfileBuilding.cs fills them: Index = HitCount, VolumeTotal = Volume,
        // Upper = Focus, HighPrice = High, OpenPrice (the low) = Weight, LowPrice (the first open) = Close,
        // ClosePrice = Open, AverageValue = Bias, BarsByPeriod = pages, LevelsByKey = bars; a bar's
        // Low/High/Rank/Index/Open = the box's Minimum/Maximum/Position/Count/Scale, a level's Radius = Spacing.
        // Each text is built once and then served from texts.
        private readonly TextCache texts = new TextCache();

        private int CountBarsAboveClose
        {
            get
            {
                var count = 0;
                foreach (var period in pages)
                    foreach (var entry in period.Value)
                        if (entry.Value != null && entry.Value.Minimum() > Volume)
                            count++;
                return count;
            }
        }

        private double NormalizedIndex => HitCount / (High - Weight);

        private double RelativeLow => (Close - Weight) / (High - Weight);

        private double RelativeClose => (Open - Weight) / (High - Weight);

        // each period scores +1 when its low rises and -1 when it falls against the period before, and the same for its high
        private int CountOrderedLevels
        {
            get
            {
                var count = 0;
                Func<ConcurrentDictionary<int, PlotBox>, Tuple<double, double>> rangeOf = boxes =>
                {
                    if (boxes == null)
                        return null;
                    var low = double.PositiveInfinity;
                    var high = double.NegativeInfinity;
                    foreach (var entry in boxes)
                    {
                        if (entry.Value == null)
                            continue;
                        low = Math.Min(low, entry.Value.Minimum());
                        high = Math.Max(high, entry.Value.Maximum());
                    }
                    return new Tuple<double, double>(low, high);
                };
                ConcurrentDictionary<int, PlotBox> first;
                if (!pages.TryGetValue(0, out first) || first == null)
                    return count;
                var previous = rangeOf(first);
                if (previous == null)
                    return count;
                foreach (var period in pages.OrderBy(p => p.Key))
                {
                    if (period.Value == null)
                        continue;
                    var current = rangeOf(period.Value);
                    if (current == null)
                        continue;
                    if (current.Item1 > previous.Item1)
                        count++;
                    if (current.Item1 < previous.Item1)
                        count--;
                    if (current.Item2 > previous.Item2)
                        count++;
                    if (current.Item2 < previous.Item2)
                        count--;
                    previous = current;
                }
                return count;
            }
        }

        // the mean of each period's high-minus-low span
        private double AverageLevelWidth
        {
            get
            {
                var count = 0;
                var total = 0d;
                foreach (var period in pages)
                {
                    if (period.Value == null)
                        continue;
                    var low = double.PositiveInfinity;
                    var high = double.NegativeInfinity;
                    foreach (var entry in period.Value)
                    {
                        if (entry.Value == null)
                            continue;
                        low = Math.Min(low, entry.Value.Minimum());
                        high = Math.Max(high, entry.Value.Maximum());
                    }
                    total += high - low;
                    count++;
                }
                return count > 0 ? total / count : 0d;
            }
        }

        internal string GetCountLabel()
        {
            if (!string.IsNullOrEmpty(texts.RangeText))
                return texts.RangeText;
            var above = CountBarsAboveClose;
            var rest = HitCount - above;
            var text = string.Format(CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1846969188), HitCount.ToString(), above.ToString(), rest.ToString());
            texts.RangeText = text;
            return text;
        }

        internal string GetPriceLabel()
        {
            if (!string.IsNullOrEmpty(texts.NormalizedText))
                return texts.NormalizedText;
            var text = NormalizedIndex.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 636144782), DrawingTool.GetCulture(170, 132));
            texts.NormalizedText = text;
            return text;
        }

        internal string GetStepLabel()
        {
            if (!string.IsNullOrEmpty(texts.SummaryText))
                return texts.SummaryText;
            var low = RelativeLow.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1347869826), DrawingTool.GetCulture(279, 313));
            var close = RelativeClose.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(5, null, 1347869828), DrawingTool.GetCulture(775, 809));
            var text = string.Format(CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 309606499), low, close);
            texts.SummaryText = text;
            return text;
        }

        internal string FormatBidPrice(SymbolSelection symbol)
        {
            if (symbol == null || Focus == null || !StockChartDX.Resources.Cursors.IsValidPriceValue(Focus.GetUpper(), 'Υ', 935))
                return string.Empty;
            return symbol.GetPriceString(Focus.GetUpper());
        }

        internal string FormatAskPrice(SymbolSelection symbol)
        {
            if (symbol == null || Focus == null || !StockChartDX.Resources.Cursors.IsValidPriceValue(Focus.GetLower(), 'Υ', 935))
                return string.Empty;
            return symbol.GetPriceString(Focus.GetLower());
        }

        internal string FormatQuantity(SymbolSelection symbol)
        {
            if (symbol == null || !StockChartDX.Resources.Cursors.IsValidPriceValue(Volume, 'Υ', 935))
                return string.Empty;
            return symbol.GetPriceString(Volume);
        }

        internal string FormatCount()
        {
            if (!string.IsNullOrEmpty(texts.OrderCountText))
                return texts.OrderCountText;
            var text = CountOrderedLevels.ToString();
            texts.OrderCountText = text;
            return text;
        }

        internal string FormatRatio()
        {
            if (!string.IsNullOrEmpty(texts.AverageText))
                return texts.AverageText;
            var text = AverageLevelWidth.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 636144769), DrawingTool.GetCulture(999, 904));
            texts.AverageText = text;
            return text;
        }

        internal string BuildSummary(SymbolSelection symbol)
        {
            if (!string.IsNullOrEmpty(texts.CountRangeText))
                return texts.CountRangeText;
            var range = High - Weight;
            var maxLevels = 0;
            foreach (var period in pages)
                if (period.Value != null)
                    maxLevels = Math.Max(maxLevels, period.Value.Count);
            var text = string.Format(CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1481493961), PriceHelpers.FormatPrice(symbol, range, 782, 881), pages.Count.ToString(), maxLevels.ToString());
            texts.CountRangeText = text;
            return text;
        }

        internal string FormatAverage(SymbolSelection symbol)
        {
            var middle = (Weight + High) * 0.5;
            if (symbol == null)
                return string.Empty;
            return symbol.GetPriceString(middle);
        }

        internal string FormatPercent(SymbolSelection symbol)
        {
            if (symbol == null)
                return string.Empty;
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!StockChartDX.Resources.Cursors.IsValidPriceValue(blockSize, 'Υ', 935))
                blockSize = 1d;
            var quantity = DrawingObjectBase.RoundToTick(Bias, blockSize, 279, 'ō');
            return quantity.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1481494006), System.Globalization.CultureInfo.InvariantCulture);
        }

        // the volume of the level and the volume above and below it
        internal string[] BuildRow(SymbolSelection symbol, int key)
        {
            string[] labels;
            if (texts.LevelRows.TryGetValue(key, out labels))
                return labels;
            if (symbol == null)
                return null;
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!StockChartDX.Resources.Cursors.IsValidPriceValue(blockSize, 'Υ', 935))
                blockSize = 1d;
            PlotSettings level;
            if (!bars.TryGetValue(key, out level) || level == null)
                return null;
            var above = bars.Where(l => l.Key > key).Select(l => l.Value.Spacing()).Sum();
            var below = bars.Where(l => l.Key < key).Select(l => l.Value.Spacing()).Sum();
            var value = DrawingObjectBase.RoundToTick(level.Spacing(), blockSize, 346, 'ĉ');
            above = DrawingObjectBase.RoundToTick(above, blockSize, 424, 'ǻ');
            below = DrawingObjectBase.RoundToTick(below, blockSize, 411, 'ǉ');
            labels = new[]
            {
                value.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1481494000), DrawingTool.GetCulture(281, 311)),
                above.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1481494002), DrawingTool.GetCulture(632, 598)) + CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1309737444),
                below.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1481494002), System.Globalization.CultureInfo.InvariantCulture) + CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1481493998)
            };
            texts.LevelRows.Add(key, labels);
            return labels;
        }

        // how many letters stand at, above and below the level
        internal string GetCachedText(int rank)
        {
            string label;
            if (texts.LevelLabels.TryGetValue(rank, out label))
                return label;
            var above = 0;
            var below = 0;
            var equal = 0;
            foreach (var period in pages)
            {
                if (period.Value == null)
                    continue;
                foreach (var entry in period.Value)
                {
                    if (entry.Value == null)
                        continue;
                    if (entry.Value.Position() == rank)
                        equal++;
                    else if (entry.Value.Position() > rank)
                        above++;
                    else
                        below++;
                }
            }
            label = string.Format(CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1347870531), equal, above, below);
            texts.LevelLabels.Add(rank, label);
            return label;
        }

        // the period's high, low, volume and range
        internal string[] BuildCachedRow(int period, SymbolSelection symbol)
        {
            string[] labels;
            if (texts.BarRows.TryGetValue(period, out labels))
                return labels;
            if (symbol == null)
                return null;
            var low = double.PositiveInfinity;
            var high = double.NegativeInfinity;
            var volume = 0d;
            ConcurrentDictionary<int, PlotBox> boxes;
            if (!pages.TryGetValue(period, out boxes) || boxes == null)
                return null;
            foreach (var entry in boxes)
            {
                if (entry.Value == null)
                    continue;
                low = Math.Min(low, entry.Value.Minimum());
                high = Math.Max(high, entry.Value.Maximum());
                volume += entry.Value.Scale();
            }
            high = ChartUtilities.GetRoundedPrice(symbol, high, 947, 974);
            low = ChartUtilities.GetRoundedPrice(symbol, low, 389, 488);
            var range = high - low;
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!StockChartDX.Resources.Cursors.IsValidPriceValue(blockSize, 'Υ', 935))
                blockSize = 1d;
            volume = DrawingObjectBase.RoundToTick(volume, blockSize, 960, 'Β');
            labels = new[]
            {
                PriceHelpers.FormatPrice(symbol, high, 515, 636),
                PriceHelpers.FormatPrice(symbol, low, 645, 762),
                volume.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1481494009), System.Globalization.CultureInfo.InvariantCulture),
                symbol.GetPriceString(range)
            };
            texts.BarRows.Add(period, labels);
            return labels;
        }

        // lazily filled hover texts: a null entry or a missing key is not built yet
        private sealed class TextCache
        {
            public string SummaryText;
            public string CountRangeText;
            public string OrderCountText;
            public string NormalizedText;
            public string RangeText;
            public string AverageText;
            public readonly Dictionary<int, string> LevelLabels = new Dictionary<int, string>();
            public readonly Dictionary<int, string[]> BarRows = new Dictionary<int, string[]>();
            public readonly Dictionary<int, string[]> LevelRows = new Dictionary<int, string[]>();
        }

        internal string FormatDateRange() => LoadedAt.ToString("g") + " - " + LastAccess.ToString("g");
    }
}
