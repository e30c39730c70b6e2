/*
 * Stores price bars in two levels of maps, outer key a period and inner key a level key, plus a
 * separate map of level styles, and derives statistics and display text from them. Scalar state
 * such as times, the price range, Index and AverageValue sits partly in a BarSummary value reached
 * through properties and partly in auto-properties, and callers set it before reading derived
 * values. BuildLevelGroups regroups the bars by level key and picks a center level; its out values
 * match the parameters that ExpandAroundCenterInt and ExpandAroundCenterDouble take to walk
 * outward and set Upper or Anchor. Most text methods store their result in a private cache on
 * first use, so later data changes do not show in a string already cached. Some format strings
 * come from ResolveEncodedString, which rebuilds text from a static char table and keeps each
 * result in a slot array.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace App.Charting
{
    /// <summary>
    /// Aggregates price bars by period and price level and builds the statistics shown for them.
    /// </summary>
    internal sealed class PriceAggregator
    {
        /// <summary>
        /// Outer key is the period and inner key the level key. Period 0 is read as the earliest
        /// period by EarliestBar and CountOrderedLevels, and the largest period key as the latest
        /// by LatestBar.
        /// </summary>
        public readonly ConcurrentDictionary<int, ConcurrentDictionary<int, PriceBar>> BarsByPeriod;
        /// <summary>
        /// Per-instance cache of formatted text. Entries are only set or added in this class, never
        /// cleared, so a cached value outlives changes to the bars or prices.
        /// </summary>
        private readonly StringCache _texts;
        /// <summary>
        /// Level styles by level key. ComputeMedianPrice reads Radius, Weight, Offset, Mode and
        /// GetMidValue from them, and CreateLevelLabels sums Radius on each side of a key.
        /// </summary>
        public readonly ConcurrentDictionary<int, ShapeStyle> LevelsByKey;

        /// <summary>
        /// Backing store for the properties that forward to it; the constructor writes its two
        /// times directly.
        /// </summary>
        private AreaDrawing.BarSummary _summary;

        /// <summary>
        /// Mixed into every char that ResolveEncodedString rebuilds, chosen by position modulo its
        /// length.
        /// </summary>
        private static readonly char[] StringKey;
        /// <summary>
        /// Table that ResolveEncodedString reads from, starting at an offset worked out from the
        /// caller's id and salt.
        /// </summary>
        private static readonly char[] EncodedStrings;
        /// <summary>
        /// One slot per rebuilt string, filled on first request and read on every later one.
        /// </summary>
        private static readonly string[] StringSlots;

        /// <summary>
        ///     Creates a new, empty aggregator.
        /// </summary>
        public PriceAggregator()
        {
            BarsByPeriod = new ConcurrentDictionary<int, ConcurrentDictionary<int, PriceBar>>();
            _texts = new StringCache();
            LevelsByKey = new ConcurrentDictionary<int, ShapeStyle>();

            // Both times start at DateTime.MinValue, so FormatDateRange has defined values even
            // before a caller sets them.
            var currentDateTime = DateTime.MinValue;
            _summary.StartTime = currentDateTime;
            _summary.EndTime = currentDateTime;
        }

        /// <summary>
        /// Fills the three static tables before any ResolveEncodedString call. StringSlots has 46
        /// entries, so every slot index computed there must fall in 0 to 45 or the lookup throws.
        /// </summary>
        static PriceAggregator()
        {
            EncodedStrings = new char[] { '诱', '诹', '诱', '芫', '뽊', '\uA4CF', '냥', '鐴', '꩹', 'ꧧ', '顙', '聶', '聴', '職', 'ꮠ', '轐', '䮳', '䮺', '䮱', '堁', '䋵', '缓', '播', '烵', '呅', '模', '榭', '堬', '댚', '댉', '댙', '螱', '鰸', '蠓', '곴', '銳', '酁', 'ꃼ', '먐', '螱', '鰸', '蠓', '곴', '銳', '酁', 'ꃿ', '멆', '螱', '鰹', '蠬', 'ι', 'ᾼ', 'Ὰ', '႙', '\u2EF9', 'ࠌ', 'ࠎ', 'ࠉ', '\u0B64', 'ᆖ', '뽙', '뽛', '뽟', '肫', '钃', '斶', '斴', '斱', '哼', '坠', 'ﺯ', 'ﺭ', 'ﺧ', '\uE726', '\uDAC1', '膑', '膛', '膘', '뫊', '鹶', 'ꀗ', 'ꎓ', '鈮', '裨', '딳', '꺬', '몞', '鹕', '綄', '綕', '綎', '湲', '瓚', '䤤', '加', '䚍', '扅', '局', '後', '渽', '瓋', '䤾', '劰', '䚏', '执', '尜', '從', '渟', '궆', '궊', '궍', '\uA4C9', '餥', '芢', '隌', '뉫', '谺', '违', '븡', '\uA4CD', '餼', '芸', '隴', '倾', '倹', '倲', '牠', '䏕', '奵', '撄', '缃', '欽', '俸', '팁', '팋', '파', '\uE7BC', 'ﰵ', '\uE803', '쳢', '\uF299', '\uF12E', '샪', '\uDA52', '\uE7BA', 'ﰒ', '逕', '逞', '逛', '\uAB00', '迲', '놛', '눏', '莬', '饫', 'ꓻ', '뼨', '\uAB1F', '迲', '놬', 'ೊ', 'ೄ', '\u0CC5', '⏾', '㟁', 'ጽ', 'ⵌ', '⻞', 'ὗ', '׀', '㡷', '⏾', '㟀', 'ጬ', 'ⵎ', '⻐', 'ὂ', '軨', '軥', '軸', 'ꇜ', '뗽', '鄅', '꽮', '곐', '鴃', '螬', '멉', 'ꆙ', '뗫', '鄄', '꽫', '곟', '눣', '눪', '눲', '逫', 'ꆚ', '뭨', '蚯', '鵒', '褆', '귭', '鎁', '逗', 'ꏜ', 'ꏘ', 'ꏎ', '끶', 'ꪓ', '靠', '賌', 'ő', 'Ń', 'ł', '⹌', '㩧', 'Ặ', '⃟', '⍃', 'ዒ', 'ࠌ', '㗰', '\u2E68', '㩤', 'Ặ', '⃘', '⍃', 'የ', 'ࠫ', '㗪', '\u2E6E', '㩚', 'ⳏ', 'ⳟ', 'ⳛ', '㽷', '▖', 'ᡮ', 'ϒ', 'ឆ', '㌹', 'ൌ', '໒', '㽫', '▗', 'ᡑ', 'ξ', '\u17DE', '㌢', '്', '\u0EE7', '\uFB3C', 'ﬨ', '﬩', '\uF27A', '쾗', '퐃', '쀻', '\uE4EE', '\uDAB3', '\uD935', '\uE898', '\uF262', '쾁', '퐈', '쀈', '\uE4DB', '\uDAB5', '\uD92E', '\uE885', '\uF246', '쾇', '퐃', '쀷', '炃', '炕', '炕', '挸', '秜', '䐹', '德', '䮶', '潭', '儌', '劖', '挩', '秹', '䐿', '徽', '䮑', '潠', '儊', '劑', '挬', '秇', '䐄', '徧', '䮋', '潬', '㖛', '㖀', '㖌', 'ġ', '᪺', 'ດ', '⩫', 'ᐒ', 'ឳ', '☤', '㳘', 'ı', '\u1A8F', 'ຑ', '⩼', 'ᐟ', 'ខ', '☀', '㳃', 'ĺ', '᪾', 'ຜ', '⩺', 'ᐘ', 'ង', '☾', '㳸', 'Ġ', '᪤', 'ຐ', '孥', '學', '孽', '濙', '瑛', '恷', '䒆', '竬', '祷', '䣊', '刡', '濢', '瑐', '恧', '䒦', '竣', '祻', '䣀', '刮', '濻', '瑆', '恬', '䒓', '竮', '祽', '䣇', '别', '濅', '瑽', '恶', '䒉', '竢', '沂', '沕', '沛', '缹', '旽', '堩', '䎥', '型', '獍', '䴄', '亜', '缧', '旉', '堜', '䎡', '型', '獴', '䴉', '亚', '缠', '旌', '堢', '䎚', '垑', '獮', '䴅', '峈', '峟', '峒', '絇', '绝', '佪', '喎', '桢', '珷', '柋', '䌸', '絖', '纓', '佧', '喆', '桧', '玹', '柁', '䌾', '紂', '绗', '佦', '喎', '桯', '珸', '柨', '\uE7E7', '\uE7E3', '\uE7FC', '엡', '\uF41C', '\uEEB6', '퍯', '撃', '撀', '撟', '淝', '倩', '䮒', '\uE476', '\uE471', '\uE46B', '왾', '\uF7CF', '\uED39', '탞', '쭁', '\uDF7F', '﮴', '̓', '͋', '͝', '㠌', '\u1CBC', '⊘', '⅃', 'Ⴀ', 'ਔ', '㞽', 'Ⱪ', '褣', '褠', '褼', 'ꢾ', 'ꬷ', '骤', '䔐', '䔂', '䔰', '䱟', '熶', '樢', '縗', '嫑', '據', '最', '嚸', '䱓', '熊', '橡', '縒', '嫻', '撖', '朊', '嚭', '䱔', '熗', '袯', '袢', '袎', '膬', '발', 'Ꟍ', '뎲', '靕', 'ꤸ', 'ꫥ', '鬟', '膭', '뱁', 'ꞃ', '돹', '靖', 'ᖔ', 'ᖜ', 'ᖶ', '㑝', '㟌', 'ټ', 'Ო', 'ⅹ', '㫦', '⻜', 'ਦ', '䀤', '䀡', '䀇', '憠', '戨', '厀', '䥊', '瓊', '⎋', '⎛', '⎯', '\u0CA9', 'ᢟ', '㱨', 'ȣ', 'ǐ', '〦', '⫎', 'ᝥ', '౪', 'ᢃ', '㰩', 'ȅ', 'ƕ', '〸', '⫈', 'ᜃ', '웊', '웃', '웯', '\uE4CC', '픰', '쾛', '\uF224', '\uE9DB', 'ﶌ', '\uD935', '\uE710', '\uE4CA', 'ᇕ', 'ᆇ', 'ᇳ', '╷', '㻨', '⫆', 'ู', '〟', '㏝', 'ɷ', 'ᣟ', '╰', '㻧', '\u2ADC', '\u0E3B', 'ぽ', '㎎', 'ȳ', 'ᣟ', '╦', '㺴', '⫈', '\u0E77', '々', '㏖', 'ɻ', 'ᢛ', '╵', '㻍', '⪓', '\u0E7A', '〟', '㏅', 'ɽ', 'ᢐ', '╷', '㻆', '⫇', 'ู', 'ざ', '㏏', 'Ɏ', 'ᣑ', '╷', '㻡', '⫝', 'ึ', 'は', '㏁', 'ɸ', 'ᢑ', '╒', '㻇', '䥦', '䥢', '䥁', '昒', '牽', '囔', '棷', 'ꩮ', 'ꩤ', 'ꩆ', '诡', '衶', '만', 'ꌶ', '黰', '蔟', '鄦', '떔', '该', '衘', '⎘', '⎓', '⎱', '〶', '⫟', 'ᜣ', 'ಥ', 'ᢑ', '㱌', 'ɒ', 'Ɛ', '〷', '⫗', 'ᜄ', '柒', '柘', '柸', '䣰', '峑', '砤', '䙍', '䗇', '瑰', '溵', '匼', '䢶', '岅', '淑', '淗', '淺', '奦', '䋬', '囅', '爲', '䱞', '俳', '鞠', '鞣', '鞌', '겋', '衯', '똇', 'ꖑ', 'ꖚ', 'ꖼ', '萆', '蟘', '똡', '겛', '鄢', '諱', '麌', '먳', '萆', '蟚', '똡' };
            StringKey = "STRING_KEY_PLACEHOLDER".ToCharArray();
            StringSlots = new string[46];
        }

        #region Properties

        /// <summary>
        /// Stored in the summary's StartIndex field.
        /// </summary>
        public int PeriodLength
        {
            get => _summary.StartIndex;
            set => _summary.StartIndex = value;
        }

        /// <summary>
        /// Stored in the summary's EndIndex field.
        /// </summary>
        public int Lookback
        {
            get => _summary.EndIndex;
            set => _summary.EndIndex = value;
        }

        public DateTime StartTime
        {
            get => _summary.StartTime;
            set => _summary.StartTime = value;
        }

        public DateTime EndTime
        {
            get => _summary.EndTime;
            set => _summary.EndTime = value;
        }

        /// <summary>
        /// Backed by the summary's Low field. With HighPrice it sets the range that
        /// NormalizedIndex, RelativeLow, RelativeClose, FormatCountAndRange and FormatMidpoint
        /// divide by or format.
        /// </summary>
        public double OpenPrice
        {
            get => _summary.Low;
            set => _summary.Low = value;
        }

        public double HighPrice
        {
            get => _summary.High;
            set => _summary.High = value;
        }

        /// <summary>
        /// Used as a total count: split by FormatCountSummary, divided by NormalizedIndex and
        /// scaled by the ratio in ExpandAroundCenterInt.
        /// </summary>
        public int Index { get; set; }

        public PriceRange Bounds { get; set; }

        /// <summary>
        /// Backed by the summary's Close field; RelativeLow places it within the OpenPrice to
        /// HighPrice range.
        /// </summary>
        public double LowPrice
        {
            get => _summary.Close;
            set => _summary.Close = value;
        }

        /// <summary>
        /// Backed by the summary's PreviousBar field.
        /// </summary>
        public PriceRange LeftMarker
        {
            get => _summary.PreviousBar;
            set => _summary.PreviousBar = value;
        }

        /// <summary>
        /// Plain auto-property, not part of the summary; RelativeClose reads it.
        /// </summary>
        public double ClosePrice { get; set; }

        /// <summary>
        /// Reference price: CountBarsAboveClose compares bar lows against it, BuildLevelGroups
        /// measures bar midpoints from it, and FormatCloseText prints it.
        /// </summary>
        public double VolumeTotal { get; set; }

        /// <summary>
        /// Set by ExpandAroundCenterInt and read by FormatUpperBound and FormatUpperEnd.
        /// </summary>
        public PriceRange Upper { get; set; }

        public PriceRange Lower { get; set; }

        /// <summary>
        /// Backed by the summary's CurrentBar field.
        /// </summary>
        public PriceRange Center
        {
            get => _summary.CurrentBar;
            set => _summary.CurrentBar = value;
        }

        /// <summary>
        /// Backed by the summary's NextBar field.
        /// </summary>
        public PriceRange Extent
        {
            get => _summary.NextBar;
            set => _summary.NextBar = value;
        }

        public double Spread { get; set; }

        /// <summary>
        /// Backed by the summary's Weight field; it is the base of the target in
        /// ExpandAroundCenterDouble and the quantity in FormatQuantity.
        /// </summary>
        public double AverageValue
        {
            get => _summary.Weight;
            set => _summary.Weight = value;
        }

        /// <summary>
        /// Set by ExpandAroundCenterDouble.
        /// </summary>
        public PriceRange Anchor { get; set; }

        public bool IsReady
        {
            get => _summary.IsValid;
            set => _summary.IsValid = value;
        }

        /// <summary>
        /// Looks only at period 0 and returns its bar with the smallest StartTime. Null when period
        /// 0 is missing, null or empty; other periods are never consulted.
        /// </summary>
        public PriceBar EarliestBar
        {
            get
            {
                ConcurrentDictionary<int, PriceBar> bars;
                if (!BarsByPeriod.TryGetValue(0, out bars) || bars == null || bars.Count < 1)
                {
                    return null;
                }

                // OrderBy is stable, so among bars with equal StartTime the first one enumerated
                // wins.
                return bars.Values.OrderBy(b => b.StartTime).FirstOrDefault();
            }
        }

        /// <summary>
        /// Takes the period with the largest key and returns its bar with the latest EndTime. If
        /// that period is empty the result is null, even when smaller periods hold bars.
        /// </summary>
        public PriceBar LatestBar
        {
            get
            {
                if (BarsByPeriod.Count < 1)
                {
                    return null;
                }

                var lastKey = BarsByPeriod.Keys.Max();
                ConcurrentDictionary<int, PriceBar> bars;
                if (!BarsByPeriod.TryGetValue(lastKey, out bars) || bars == null || bars.Count < 1)
                {
                    return null;
                }

                return bars.Values.OrderByDescending(b => b.EndTime).FirstOrDefault();
            }
        }

        /// <summary>
        /// Counts bars in all periods whose Low is strictly above VolumeTotal. With VolumeTotal 100
        /// and lows 99, 100 and 101 the count is 1, because a low equal to the reference does not
        /// count.
        /// </summary>
        public int CountBarsAboveClose
        {
            get
            {
                var count = 0;
                foreach (var period in BarsByPeriod)
                {
                    foreach (var entry in period.Value)
                    {
                        if (entry.Value != null && entry.Value.Low > VolumeTotal)
                        {
                            count++;
                        }
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Double division: Index 50 with OpenPrice 10 and HighPrice 20 gives 5. When the two
        /// prices are equal the range is 0, so the result is infinity for a nonzero Index and NaN
        /// for Index 0.
        /// </summary>
        public double NormalizedIndex
        {
            get
            {
                var range = HighPrice - OpenPrice;
                return Index / range;
            }
        }

        /// <summary>
        /// Position of LowPrice inside the range: OpenPrice 10, HighPrice 20 and LowPrice 15 give
        /// 0.5. Values outside 0 to 1 mean LowPrice lies outside the range.
        /// </summary>
        public double RelativeLow
        {
            get
            {
                var range = HighPrice - OpenPrice;
                return (LowPrice - OpenPrice) / range;
            }
        }

        /// <summary>
        /// Same scaling as RelativeLow, applied to ClosePrice.
        /// </summary>
        public double RelativeClose
        {
            get
            {
                var range = HighPrice - OpenPrice;
                return (ClosePrice - OpenPrice) / range;
            }
        }

        /// <summary>
        /// Net count of steps where a period's low and high moved up versus down compared with the
        /// previous period, walking periods in ascending key order.
        /// </summary>
        public int CountOrderedLevels
        {
            get
            {
                var count = 0;
                // Returns null only for a null dictionary. A period with no non-null bars yields
                // positive and negative infinity, because the loop never replaces the starting
                // values.
                Func<ConcurrentDictionary<int, PriceBar>, Tuple<double, double>> rangeOf = bars =>
                {
                    if (bars == null)
                    {
                        return null;
                    }

                    var low = double.PositiveInfinity;
                    var high = double.NegativeInfinity;
                    foreach (var entry in bars)
                    {
                        if (entry.Value == null)
                        {
                            continue;
                        }
                        low = RectangleTool.CalculateLimit(low, entry.Value.Low, 425, 426);
                        high = StyleFlags.GreaterOf(high, entry.Value.High, 'Ç', '·');
                    }
                    return new Tuple<double, double>(low, high);
                };

                ConcurrentDictionary<int, PriceBar> first;
                if (!BarsByPeriod.TryGetValue(0, out first) || first == null)
                {
                    return count;
                }

                // Period 0 seeds the comparison and is met again first in the ordered walk, where
                // it is compared with itself and adds nothing.
                var previous = rangeOf(first);
                if (previous == null)
                {
                    return count;
                }

                foreach (var period in BarsByPeriod.OrderBy(p => p.Key))
                {
                    if (period.Value == null)
                    {
                        continue;
                    }

                    var current = rangeOf(period.Value);
                    if (current == null)
                    {
                        continue;
                    }

                    // Each of the four tests moves the count by one. If the ranges come out as 10
                    // to 20, 11 to 22 and 9 to 21, the second period adds 2 and the third
                    // subtracts 2, giving 0.
                    if (current.Item1 > previous.Item1)
                    {
                        count++;
                    }
                    if (current.Item1 < previous.Item1)
                    {
                        count--;
                    }
                    if (current.Item2 > previous.Item2)
                    {
                        count++;
                    }
                    if (current.Item2 < previous.Item2)
                    {
                        count--;
                    }
                    previous = current;
                }
                return count;
            }
        }

        /// <summary>
        /// Mean of high minus low over the non-null periods, using each period's range as its
        /// lambda computes it. Returns 0 when no period is usable.
        /// </summary>
        public double AverageLevelWidth
        {
            get
            {
                Func<ConcurrentDictionary<int, PriceBar>, Tuple<double, double>> extentOf = bars =>
                {
                    if (bars == null)
                    {
                        return null;
                    }

                    var low = double.PositiveInfinity;
                    var high = double.NegativeInfinity;
                    foreach (var entry in bars)
                    {
                        if (entry.Value == null)
                        {
                            continue;
                        }
                        low = RectangleTool.CalculateLimit(low, entry.Value.Low, 226, 225);
                        high = StyleFlags.GreaterOf(high, entry.Value.High, 'ǈ', 'Ƹ');
                    }
                    return new Tuple<double, double>(low, high);
                };

                var count = 0;
                var total = 0d;
                foreach (var period in BarsByPeriod)
                {
                    if (period.Value == null)
                    {
                        continue;
                    }

                    var range = extentOf(period.Value);
                    if (range == null)
                    {
                        continue;
                    }

                    total += range.Item2 - range.Item1;
                    count++;
                }

                return count > 0 ? total / count : 0d;
            }
        }

        #endregion

        #region Statistics

        /// <summary>
        /// For each level key, counts how many periods hold a non-null bar at that key, then
        /// returns the highest count. Key 5 present in periods 0, 1 and 2 and key 6 only in period
        /// 0 give 3. Returns 0 when there are no bars.
        /// </summary>
        public int MaxLevelCount()
        {
            var counts = new ConcurrentDictionary<int, int>();
            foreach (var period in BarsByPeriod)
            {
                if (period.Value == null)
                {
                    continue;
                }

                foreach (var entry in period.Value)
                {
                    if (entry.Value != null)
                    {
                        counts.AddOrUpdate(entry.Key, 1, (key, count) => count + 1);
                    }
                }
            }

            return counts.Count >= 1 ? counts.Values.Max() : 0;
        }

        /// <summary>
        /// Midpoint price of the level key that occurs in the most periods. Ties are broken by
        /// nearness to the middle of the key span. Returns NaN when there are no periods, no bars
        /// or no range for the chosen key.
        /// </summary>
        public double ComputeModePrice()
        {
            if (BarsByPeriod.Count < 1)
            {
                return double.NaN;
            }

            var counts = new ConcurrentDictionary<int, int>();
            var ranges = new ConcurrentDictionary<int, PriceRange>();
            var minKey = int.MaxValue;
            var maxKey = int.MinValue;
            foreach (var period in BarsByPeriod)
            {
                foreach (var entry in period.Value)
                {
                    counts.AddOrUpdate(entry.Key, 1, (key, count) => count + 1);
                    // Merges every bar's range seen at a key into one PriceRange: the high takes
                    // Math.Max of the stored and new highs, and the low goes through
                    // CalculateLimit.
                    ranges.AddOrUpdate(entry.Key, new PriceRange(entry.Value.Low, entry.Value.High),
                        (key, range) => range == null
                            ? new PriceRange(entry.Value.Low, entry.Value.High)
                            : new PriceRange(RectangleTool.CalculateLimit(range.Low, entry.Value.Low, 61, 62), Math.Max(range.High, entry.Value.High)));
                    minKey = RealTimeVolumeRenderer.ClampLength(minKey, entry.Key, 'Ǯ', 'Ƅ');
                    maxKey = TradesAndVolumesTotalCandleDisplayItemExtensions.MaxOf(maxKey, entry.Key, 16, 92);
                }
            }

            // Middle of the key span, taken from half the sum of the smallest and largest keys
            // seen and passed through RoundPrice.
            var center = (int)KagiSeriesRenderer.RoundPrice((minKey + maxKey) * 0.5, 'Ì', 219);
            var best = -1;
            var modes = new List<int>();
            // Walks counts from highest down and keeps every key that shares the top count. best
            // starts at -1, so the first pair is always taken, and the loop stops at the first
            // lower count.
            foreach (var pair in counts.OrderByDescending(p => p.Value))
            {
                if (pair.Value < best)
                {
                    break;
                }
                modes.Add(pair.Key);
                best = pair.Value;
            }

            if (modes.Count < 1)
            {
                return double.NaN;
            }

            PriceRange modeRange;
            if (modes.Count == 1)
            {
                ranges.TryGetValue(modes[0], out modeRange);
                return modeRange != null ? modeRange.Midpoint : double.NaN;
            }

            var bestDistance = int.MaxValue;
            var bestKey = int.MaxValue;
            // Keys are visited from largest to smallest and the test is <=, so on equal distance
            // the smaller key, seen later, wins. If keys 7 and 3 come out equally far from the
            // center, 3 is chosen.
            foreach (var key in modes.OrderByDescending(k => k))
            {
                var distance = VolumeOverlayParameters.AbsOf(key - center, 148, 251);
                if (distance <= bestDistance)
                {
                    bestDistance = distance;
                    bestKey = key;
                }
            }

            ranges.TryGetValue(bestKey, out modeRange);
            return modeRange != null ? modeRange.Midpoint : double.NaN;
        }

        /// <summary>
        /// Mid value of the level with the largest Radius. Several levels sharing that Radius are
        /// resolved by closeness to the middle of the overall Weight to Offset span, then by Mode.
        /// NaN when LevelsByKey is empty.
        /// </summary>
        public double ComputeMedianPrice()
        {
            if (LevelsByKey.Count < 1)
            {
                return double.NaN;
            }

            var maxRadius = double.NegativeInfinity;
            var low = double.PositiveInfinity;
            var high = double.NegativeInfinity;
            var topLevels = new List<ShapeStyle>();
            // Levels arrive sorted by Radius from largest down, so after the first one only levels
            // with an equal Radius pass the >= test. low and high, however, take in every level.
            foreach (var level in LevelsByKey.OrderByDescending(l => l.Value.Radius))
            {
                if (level.Value.Radius >= maxRadius)
                {
                    maxRadius = level.Value.Radius;
                    topLevels.Add(level.Value);
                }
                low = RectangleTool.CalculateLimit(low, level.Value.Weight, 23, 20);
                high = StyleFlags.GreaterOf(high, level.Value.Offset, '\u0019', 'i');
            }

            if (topLevels.Count < 1)
            {
                return double.NaN;
            }

            if (topLevels.Count == 1)
            {
                // A single top level returns the average of its own Weight and Offset, without
                // consulting GetMidValue.
                return (topLevels[0].Weight + topLevels[0].Offset) * 0.5;
            }

            // Candidates are those within double.Epsilon of the top Radius. The one whose
            // GetMidValue is nearest this middle wins, then the smallest Mode.
            var middle = (low + high) * 0.5;
            return LevelsByKey.Values
                .Where(l => AlertLineDirectionExtensions.AbsOf(l.Radius - maxRadius, 206, 'Â') < double.Epsilon)
                .OrderBy(l => AlertLineDirectionExtensions.AbsOf(middle - l.GetMidValue(), 554, 'Ȧ'))
                .ThenBy(l => l.Mode)
                .FirstOrDefault()?.GetMidValue() ?? double.NaN;
        }

        /// <summary>
        /// Turns the period-then-level layout into level-then-period: the result is keyed by level
        /// key, and each inner map by period key. The out values give the smallest and largest
        /// level key and the key whose bar midpoint lies nearest VolumeTotal; centerKey stays -1
        /// when there are no bars. Inner maps and bars are dereferenced without null checks.
        /// </summary>
        public ConcurrentDictionary<int, ConcurrentDictionary<int, PriceBar>> BuildLevelGroups(out int minKey, out int maxKey, out int centerKey)
        {
            minKey = int.MaxValue;
            maxKey = int.MinValue;
            centerKey = -1;
            var bestDistance = double.PositiveInfinity;
            var groups = new ConcurrentDictionary<int, ConcurrentDictionary<int, PriceBar>>();
            foreach (var period in BarsByPeriod)
            {
                foreach (var entry in period.Value)
                {
                    // The update delegate returns the existing map, so each level key gets one
                    // inner map, created the first time the key is seen. A second bar for the same
                    // level and period replaces the first.
                    groups.AddOrUpdate(entry.Key, new ConcurrentDictionary<int, PriceBar>(), (key, existing) => existing)
                        .AddOrUpdate(period.Key, entry.Value, (key, existing) => entry.Value);
                    var distance = AlertLineDirectionExtensions.AbsOf((entry.Value.Low + entry.Value.High) * 0.5 - VolumeTotal, 681, 'ʥ');
                    // Strict < keeps the first bar found at the smallest distance, so later bars
                    // at the same distance do not move the center.
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        centerKey = entry.Key;
                    }
                    minKey = RealTimeVolumeRenderer.ClampLength(minKey, entry.Key, 'ʘ', '˲');
                    maxKey = TradesAndVolumesTotalCandleDisplayItemExtensions.MaxOf(maxKey, entry.Key, 560, 636);
                }
            }
            return groups;
        }

        /// <summary>
        /// Grows a band of levels outward from centerKey, adding each taken level's bar count,
        /// until the total reaches Index times ratio or both sides run out. It then sets Upper from
        /// the outermost level taken on each side. The center level's own count is not added.
        /// </summary>
        public void ExpandAroundCenterInt(ConcurrentDictionary<int, ConcurrentDictionary<int, PriceBar>> levels, int minKey, int maxKey, int centerKey, double ratio = 0.7)
        {
            if (levels == null || levels.Count < 1)
            {
                return;
            }

            // The target is cast to int, so with Index 10 and the default ratio of 0.7 the band
            // must gather about 7 bars.
            var target = (int)KagiSeriesRenderer.RoundPrice(Index * ratio, 'ƀ', 407);
            if (centerKey < 0)
            {
                return;
            }

            var upperKey = -1;
            var lowerKey = -1;
            var total = 0;
            var up = centerKey + 1;
            var down = centerKey - 1;
            var upCount = 0;
            var downCount = 0;
            // Both counts start at 0 so the loop runs at least once when the target is positive.
            // Each round resets them to -1, so a side with no more populated levels reads -1 and
            // loses every comparison.
            while (total < target && (upCount >= 0 || downCount >= 0))
            {
                upCount = -1;
                downCount = -1;
                // Skips keys absent from levels. When a level is found, up stays on it, so a side
                // not taken this round offers the same level again next round.
                while (up <= maxKey)
                {
                    ConcurrentDictionary<int, PriceBar> bars;
                    if (levels.TryGetValue(up, out bars) && bars != null)
                    {
                        upCount = bars.Count;
                        break;
                    }
                    up++;
                }
                while (down >= minKey)
                {
                    ConcurrentDictionary<int, PriceBar> bars;
                    if (levels.TryGetValue(down, out bars) && bars != null)
                    {
                        downCount = bars.Count;
                        break;
                    }
                    down--;
                }

                if (upCount < 0 && downCount < 0)
                {
                    break;
                }

                // Equal counts take both sides at once; otherwise only the larger side is taken
                // and moved outward. With center 10, 3 bars at 11, 2 at 9 and a target of 4: 11 is
                // taken (total 3), then if 12 holds 1, 9 is taken (total 5) and the loop ends with
                // band 9 to 11.
                if (upCount == downCount)
                {
                    upperKey = up;
                    lowerKey = down;
                    total += upCount + downCount;
                    up++;
                    down--;
                }
                else if (upCount > downCount)
                {
                    upperKey = up;
                    total += upCount;
                    up++;
                }
                else
                {
                    lowerKey = down;
                    total += downCount;
                    down--;
                }
            }

            ConcurrentDictionary<int, PriceBar> upperBars;
            ConcurrentDictionary<int, PriceBar> lowerBars;
            // If one side was never taken, its key is still -1, the lookup usually finds nothing,
            // and the method returns without touching Upper.
            levels.TryGetValue(upperKey, out upperBars);
            levels.TryGetValue(lowerKey, out lowerBars);
            if (upperBars == null || lowerBars == null)
            {
                return;
            }

            var upperBar = upperBars.Values.FirstOrDefault();
            var lowerBar = lowerBars.Values.FirstOrDefault();
            if (upperBar == null || lowerBar == null)
            {
                return;
            }

            // Uses the first bar enumerated in each outer level, not a merged range of all bars
            // there.
            Upper = new PriceRange(lowerBar.Low, upperBar.High);
        }

        /// <summary>
        /// Same outward walk as ExpandAroundCenterInt, but each level is weighed by the sum of its
        /// bars' Open values. The target comes from AverageValue times ratio, and the result goes
        /// to Anchor. Bars inside a level are dereferenced without null checks.
        /// </summary>
        public void ExpandAroundCenterDouble(ConcurrentDictionary<int, ConcurrentDictionary<int, PriceBar>> levels, int minKey, int maxKey, int centerKey, double ratio = 0.7)
        {
            if (levels == null || levels.Count < 1)
            {
                return;
            }

            var target = (int)KagiSeriesRenderer.RoundPrice(AverageValue * ratio, 'ͤ', 883);
            if (centerKey < 0)
            {
                return;
            }

            var upperKey = -1;
            var lowerKey = -1;
            var total = 0d;
            var up = centerKey + 1;
            var down = centerKey - 1;
            var upVolume = 0d;
            var downVolume = 0d;
            // -1 marks a side with no more populated levels. An empty level sums to 0, so it can
            // still be taken and adds nothing.
            while (total < target && (upVolume >= 0d || downVolume >= 0d))
            {
                upVolume = -1d;
                downVolume = -1d;
                while (up <= maxKey)
                {
                    ConcurrentDictionary<int, PriceBar> bars;
                    if (levels.TryGetValue(up, out bars) && bars != null)
                    {
                        upVolume = bars.Select(b => b.Value.Open).Sum();
                        break;
                    }
                    up++;
                }
                while (down >= minKey)
                {
                    ConcurrentDictionary<int, PriceBar> bars;
                    if (levels.TryGetValue(down, out bars) && bars != null)
                    {
                        downVolume = bars.Select(b => b.Value.Open).Sum();
                        break;
                    }
                    down--;
                }

                if (upVolume < 0d && downVolume < 0d)
                {
                    break;
                }

                // Two sides count as tied when their sums differ by less than double.Epsilon as
                // given by AbsOf, and then both are taken together.
                if (AlertLineDirectionExtensions.AbsOf(upVolume - downVolume, 521, 'ȅ') < double.Epsilon)
                {
                    upperKey = up;
                    lowerKey = down;
                    total += upVolume + downVolume;
                    up++;
                    down--;
                }
                else if (upVolume > downVolume)
                {
                    upperKey = up;
                    total += upVolume;
                    up++;
                }
                else
                {
                    lowerKey = down;
                    total += downVolume;
                    down--;
                }
            }

            ConcurrentDictionary<int, PriceBar> upperBars;
            ConcurrentDictionary<int, PriceBar> lowerBars;
            levels.TryGetValue(upperKey, out upperBars);
            levels.TryGetValue(lowerKey, out lowerBars);
            if (upperBars == null || lowerBars == null)
            {
                return;
            }

            var upperBar = upperBars.Values.FirstOrDefault();
            var lowerBar = lowerBars.Values.FirstOrDefault();
            if (upperBar == null || lowerBar == null)
            {
                return;
            }

            Anchor = new PriceRange(lowerBar.Low, upperBar.High);
        }

        #endregion

        #region Texts

        /// <summary>
        /// Not cached, so it always reflects the current StartTime and EndTime. The start time is
        /// formatted through FormatDate with one looked-up format, the end time with ToString and
        /// another, and both go into a third format string.
        /// </summary>
        public string FormatDateRange()
        {
            var format = StringDecoder.DecodeString(309606496, 4, null, 19);
            // FormatDate takes the time by ref, so a local copy is passed and the property is left
            // alone.
            var time = StartTime;
            var start = OnHLineMovedEventArgs.FormatDate(ref time, RealTimeVolumeRenderer.LookupText('\0', 1309737462, null, 6), 257, 346);
            time = EndTime;
            return string.Format(format, start, time.ToString(SeriesStatistics.ReadString(null, 1993655783, 1)));
        }

        /// <summary>
        /// Splits Index into bars above VolumeTotal and the rest, then formats total, above and
        /// rest. Index 10 with 4 above gives 10, 4 and 6. The result is cached after the first
        /// call.
        /// </summary>
        public string FormatCountSummary()
        {
            if (!UiControlHelper.IsNullOrEmptyText(_texts.RangeText, 568, 'ȳ'))
            {
                return _texts.RangeText;
            }

            var above = CountBarsAboveClose;
            // Not clamped, so it turns negative when more bars lie above VolumeTotal than Index
            // holds.
            var rest = Index - above;
            var format = IntrabarsVolumeParameters.DecodeText(1846969188, 10L, null, 3);
            var count = Index;
            var text = OnPaintEventArgs.FormatText<string, object, object, object>(format, count.ToString(), above.ToString(), rest.ToString(), 'İ', 336) as string;
            _texts.RangeText = text;
            return text;
        }

        public string GetNormalizedText()
        {
            if (!UiControlHelper.IsNullOrEmptyText(_texts.NormalizedText, 864, 'ͫ'))
            {
                return _texts.NormalizedText;
            }

            var value = NormalizedIndex;
            // Formatted with a looked-up format and culture, then cached, so later changes to
            // Index or the price range do not show.
            var text = value.ToString(SeriesInfo.DecodeText(15L, 636144782, 7), (IFormatProvider)PanelHost.GetCulture('\u0084', 170));
            _texts.NormalizedText = text;
            return text;
        }

        public string GetSummaryText()
        {
            if (!UiControlHelper.IsNullOrEmptyText(_texts.SummaryText, 206, 'Å'))
            {
                return _texts.SummaryText;
            }

            // Formats RelativeLow and RelativeClose, each with its own format and culture, into
            // one string that is cached on first use.
            var format = StringDecoder.DecodeString(309606499, 7, null, 24);
            var value = RelativeLow;
            var low = value.ToString(FootprintDrawingStyleExtensions.DecodeText(14L, 3, 1347869826), (IFormatProvider)PanelHost.GetCulture('Ĺ', 279));
            value = RelativeClose;
            var text = HeikinAshiParameters.FormatText<object, string, object>(format, low, value.ToString(FootprintDrawingStyleExtensions.DecodeText(12L, 5, 1347869828), (IFormatProvider)PanelHost.GetCulture('̩', 775)), 'ͅ', 885) as string;
            _texts.SummaryText = text;
            return text;
        }

        /// <summary>
        /// Returns empty text unless symbol passes the comparison with null, Upper is set and its
        /// High is a valid number. Not cached, so it follows each new Upper.
        /// </summary>
        public string FormatUpperBound(SymbolSelection symbol)
        {
            if (!OnDeleteSeriesEventArgs.AreNotEqual<SymbolSelection, SymbolSelection>(symbol, null, 246, 237) || Upper == null)
            {
                return string.Empty;
            }

            if (!OnRequestAddIndicatorArgs.IsValidNumber(Upper.High, 'ʘ', '˙'))
            {
                return string.Empty;
            }

            return symbol.GetPriceString(Upper.High);
        }

        /// <summary>
        /// Same checks as FormatUpperBound, applied to Upper.Low.
        /// </summary>
        public string FormatUpperEnd(SymbolSelection symbol)
        {
            if (!OnDeleteSeriesEventArgs.AreNotEqual<SymbolSelection, SymbolSelection>(symbol, null, 359, 380) || Upper == null)
            {
                return string.Empty;
            }

            if (!OnRequestAddIndicatorArgs.IsValidNumber(Upper.Low, 'ά', 'ϭ'))
            {
                return string.Empty;
            }

            return symbol.GetPriceString(Upper.Low);
        }

        /// <summary>
        /// Not cached; empty when the symbol check fails or VolumeTotal is not a valid number.
        /// </summary>
        public string FormatCloseText(SymbolSelection symbol)
        {
            if (!OnDeleteSeriesEventArgs.AreNotEqual<SymbolSelection, SymbolSelection>(symbol, null, 582, 605))
            {
                return string.Empty;
            }

            if (!OnRequestAddIndicatorArgs.IsValidNumber(VolumeTotal, 'ˁ', 'ʀ'))
            {
                return string.Empty;
            }

            return symbol.GetPriceString(VolumeTotal);
        }

        /// <summary>
        /// Caches the CountOrderedLevels result as plain ToString text with the current culture.
        /// </summary>
        public string GetOrderCountText()
        {
            if (!UiControlHelper.IsNullOrEmptyText(_texts.OrderCountText, 431, 'Ƥ'))
            {
                return _texts.OrderCountText;
            }

            var count = CountOrderedLevels;
            var text = count.ToString();
            _texts.OrderCountText = text;
            return text;
        }

        public string GetAverageText()
        {
            if (!UiControlHelper.IsNullOrEmptyText(_texts.AverageText, 834, '͉'))
            {
                return _texts.AverageText;
            }

            // AverageLevelWidth is 0 when no period is usable, so that case formats as zero rather
            // than empty text.
            var value = AverageLevelWidth;
            var text = value.ToString(SeriesInfo.DecodeText(2L, 636144769, 8), (IFormatProvider)PanelHost.GetCulture('ω', 999));
            _texts.AverageText = text;
            return text;
        }

        /// <summary>
        /// Formats the OpenPrice to HighPrice range, the number of periods and the number of levels
        /// in the widest period. The cache check comes before any use of symbol, so once cached the
        /// text is returned regardless of the symbol passed.
        /// </summary>
        public string FormatCountAndRange(SymbolSelection symbol)
        {
            if (!UiControlHelper.IsNullOrEmptyText(_texts.CountRangeText, 163, '¨'))
            {
                return _texts.CountRangeText;
            }

            var range = HighPrice - OpenPrice;
            var periods = BarsByPeriod.Count;
            var maxLevels = 0;
            foreach (var period in BarsByPeriod)
            {
                if (period.Value != null)
                {
                    maxLevels = TradesAndVolumesTotalCandleDisplayItemExtensions.MaxOf(maxLevels, period.Value.Count, 356, 296);
                }
            }

            var text = OnPaintEventArgs.FormatText<string, object, object, object>(ResolveEncodedString(1481493961, null, 8), OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(symbol, range, 782, 881), periods.ToString(), maxLevels.ToString(), 'æ', 134) as string;
            _texts.CountRangeText = text;
            return text;
        }

        /// <summary>
        /// Not cached; the midpoint of OpenPrice and HighPrice is formatted with the symbol's price
        /// format.
        /// </summary>
        public string FormatMidpoint(SymbolSelection symbol)
        {
            var middle = (OpenPrice + HighPrice) * 0.5;
            if (!OnDeleteSeriesEventArgs.AreNotEqual<SymbolSelection, SymbolSelection>(symbol, null, 289, 314))
            {
                return string.Empty;
            }

            return symbol.GetPriceString(middle);
        }

        /// <summary>
        /// Scales AverageValue by the symbol's order block size, falling back to 1 when that size
        /// is not a valid number, and formats it with the invariant culture.
        /// </summary>
        public string FormatQuantity(SymbolSelection symbol)
        {
            if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 871, 820))
            {
                return string.Empty;
            }

            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!OnRequestAddIndicatorArgs.IsValidNumber(blockSize, '̓', '͒'))
            {
                blockSize = 1d;
            }

            var quantity = OnDeleteSeriesEventArgs.ApplyBlockSize(AverageValue, blockSize, 279, 325);
            return quantity.ToString(ResolveEncodedString(1481494006, null, 7), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds three labels for one level: its own Radius, the total Radius of all higher keys
        /// and the total of all lower keys, each scaled by block size. With radii 2, 5 and 4 at
        /// keys 1, 2 and 3 and key 2 requested, the raw values are 5, 4 and 2. Cached per key; a
        /// missing symbol or level returns null and caches nothing.
        /// </summary>
        public string[] CreateLevelLabels(SymbolSelection symbol, int key)
        {
            string[] labels;
            // Checked before the symbol, so a cached row comes back even for a null symbol.
            if (_texts.LevelRows.TryGetValue(key, out labels))
            {
                return labels;
            }

            if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 935, 1012))
            {
                return null;
            }

            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!OnRequestAddIndicatorArgs.IsValidNumber(blockSize, 'ʅ', '˄'))
            {
                blockSize = 1d;
            }

            ShapeStyle level;
            if (!LevelsByKey.TryGetValue(key, out level) || level == null)
            {
                return null;
            }

            var above = LevelsByKey.Where(l => l.Key > key).Select(l => l.Value.Radius).Sum();
            var below = LevelsByKey.Where(l => l.Key < key).Select(l => l.Value.Radius).Sum();
            var value = OnDeleteSeriesEventArgs.ApplyBlockSize(level.Radius, blockSize, 346, 264);
            above = OnDeleteSeriesEventArgs.ApplyBlockSize(above, blockSize, 424, 506);
            below = OnDeleteSeriesEventArgs.ApplyBlockSize(below, blockSize, 411, 457);

            labels = new[]
            {
                value.ToString(ResolveEncodedString(1481494000, null, 1), (IFormatProvider)PanelHost.GetCulture('ķ', 281)),
                LocalizedStrings.ConcatText(above.ToString(ResolveEncodedString(1481494002, null, 3), (IFormatProvider)PanelHost.GetCulture('ɖ', 632)), RealTimeVolumeRenderer.LookupText('h', 1309737444, null, 3), 103, 30),
                below.ToString(ResolveEncodedString(1481494002, null, 3), CultureInfo.InvariantCulture) + ResolveEncodedString(1481493998, null, 2)
            };
            // Add cannot meet a duplicate here on a single thread, because the TryGetValue above
            // just missed for this key.
            _texts.LevelRows.Add(key, labels);
            return labels;
        }

        /// <summary>
        /// Counts bars across all periods whose Rank equals, exceeds or falls below the given rank
        /// and formats the three counts. Needs no symbol and is cached per rank.
        /// </summary>
        public string GetLevelLabel(int rank)
        {
            string label;
            if (_texts.LevelLabels.TryGetValue(rank, out label))
            {
                return label;
            }

            var above = 0;
            var below = 0;
            var equal = 0;
            foreach (var period in BarsByPeriod)
            {
                if (period.Value == null)
                {
                    continue;
                }

                foreach (var entry in period.Value)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }

                    if (entry.Value.Rank == rank)
                    {
                        equal++;
                    }
                    else if (entry.Value.Rank > rank)
                    {
                        above++;
                    }
                    else
                    {
                        below++;
                    }
                }
            }

            label = OnPaintEventArgs.FormatText<string, object, object, object>(FootprintDrawingStyleExtensions.DecodeText(1L, 3, 1347870531), equal, above, below, 'Ÿ', 280) as string;
            _texts.LevelLabels.Add(rank, label);
            return label;
        }

        /// <summary>
        /// Builds four labels for one period: high, low, summed Open values as volume, and the
        /// price range. Cached per period; a missing symbol or period returns null and caches
        /// nothing.
        /// </summary>
        public string[] CreateBarLabels(int period, SymbolSelection symbol)
        {
            string[] labels;
            if (_texts.BarRows.TryGetValue(period, out labels))
            {
                return labels;
            }

            if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 640, 723))
            {
                return null;
            }

            var low = double.PositiveInfinity;
            var high = double.NegativeInfinity;
            var volume = 0d;
            ConcurrentDictionary<int, PriceBar> bars;
            if (!BarsByPeriod.TryGetValue(period, out bars) || bars == null)
            {
                return null;
            }

            foreach (var entry in bars)
            {
                if (entry.Value == null)
                {
                    continue;
                }
                low = RectangleTool.CalculateLimit(low, entry.Value.Low, 184, 187);
                high = StyleFlags.GreaterOf(high, entry.Value.High, '"', 'R');
                volume += entry.Value.Open;
            }

            // Both ends are rounded to the symbol's tick before subtracting, so the range label is
            // the difference of the rounded prices.
            high = OpenPositionSettings.RoundToTick<SymbolSelection>(symbol, high, 'Ϟ', 947);
            low = OpenPositionSettings.RoundToTick<SymbolSelection>(symbol, low, 'ƅ', 488);
            var range = high - low;
            double blockSize = symbol.OrdersQuantityBlockSize;
            if (!OnRequestAddIndicatorArgs.IsValidNumber(blockSize, 'L', '\r'))
            {
                blockSize = 1d;
            }
            // Only the volume is scaled by block size; the price labels are not.
            volume = OnDeleteSeriesEventArgs.ApplyBlockSize(volume, blockSize, 960, 914);

            labels = new[]
            {
                OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(symbol, high, 515, 636),
                OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(symbol, low, 645, 762),
                volume.ToString(ResolveEncodedString(1481494009, null, 8), CultureInfo.InvariantCulture),
                symbol.GetPriceString(range)
            };
            _texts.BarRows.Add(period, labels);
            return labels;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Rebuilds a string from EncodedStrings. The start offset is id XORed with a fixed
        /// constant and the salt, and the slot index is the XOR of the chars at offset and offset
        /// plus 2. A filled slot is returned as is; otherwise the text is built, stored in that
        /// slot and returned. Offsets outside the table throw.
        /// </summary>
        internal static string ResolveEncodedString(int id, Assembly assembly, int salt)
        {
            var offset = id ^ 1481493530 ^ salt;
            var data = EncodedStrings;
            var slot = data[offset + 2] ^ data[offset];
            var cached = StringSlots[slot];
            if (cached != null)
            {
                return cached;
            }

            var builder = new StringBuilder();
            var position = offset;
            var mask = data[position];
            var header = data[position + 1] ^ mask;
            position += 3;
            // Length packs the low five header bits with the bits from 64 upward shifted down by
            // one. A header of 69 gives 5 plus 32, which is 37.
            var length = (header & 31) | ((header & 65472) >> 1);
            // Header bit 32 marks a long length: the value is shifted left 15 bits and combined
            // with one more masked char, which also moves the start of the text by one.
            if ((header & 32) != 0)
            {
                length = (length << 15) | (data[position++] ^ mask);
            }

            var keyLength = StringKey.Length;
            for (var i = 1; i <= length; i++)
            {
                // Reads the run from its last char back to its first, so the text comes out
                // reversed relative to table order. Each char is XORed with the mask and a key
                // char picked by position.
                builder.Append((char)(mask ^ data[position + length - i] ^ StringKey[(i + position + 17) % keyLength]));
            }

            var text = builder.ToString();
            StringSlots[slot] = text;
            return text;
        }

        internal static SubItemsCollection GetSubItems<T0>(T0 bar, char check, int salt) where T0 : Bar
        {
            return bar.Items;
        }

        /// <summary>
        /// Result comes from D2DColor.Luminance; the color is passed by ref but not written here.
        /// </summary>
        internal static int ComputeLuminanceIndex(ref D2DColor color, short check, int salt)
        {
            return color.Luminance();
        }

        /// <summary>
        /// Advances the reader by the eight bytes that BinaryReader.ReadDouble consumes, so calls
        /// must match the order in which the values were written.
        /// </summary>
        internal static double ReadDoubleValue<T0>(T0 reader, char check, char salt) where T0 : BinaryReader
        {
            return reader.ReadDouble();
        }

        /// <summary>
        /// The answer comes only from UserInfo.HasPermission for the given permission.
        /// </summary>
        internal static bool CheckUserPermission(UserPermissions permission, short check, char salt)
        {
            return UserInfo.HasPermission(permission);
        }

        #endregion

        /// <summary>
        /// Cached text for the aggregator. The single strings start null and are filled by their
        /// getters. The three dictionaries are keyed by rank, period and level key respectively;
        /// they are plain Dictionary instances, unlike the concurrent maps holding the bar data.
        /// </summary>
        private sealed class StringCache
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
    }
}
