/*
 * Builds percent-based range bars from the closing prices of a bar series looked up by
 * HistoryContextID, and derives statistics and a Long/Short pattern from them. CalculateRangeBars
 * rebuilds the whole list from the closes, UpdateRangeBars appends at most one bar for the latest
 * price, and both end by calling CalculateStatistics. Changing RangePercent or HistoryContextID
 * triggers a full rebuild, and AutoSetRangeBarsPercent picks the predefined percent whose bar
 * count is closest to 25. The list, the counters, lastExtremePrice and the max/min prices are
 * shared state, so UpdateRangeBars depends on a prior rebuild having set lastExtremePrice.
 */
namespace lorreRia
{
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class WatchlistRangeBars
    {
        /// <summary>
        /// Move size in percent that a close must reach, measured from lastExtremePrice, before
        /// bars are emitted; kept at or above double.Epsilon by SetRangePercent.
        /// </summary>
        private double rangePercent;
        private List<RangeBarStatus> rangeBars;
        /// <summary>
        /// Reference close for the next percent move: the first close after a rebuild, then the
        /// close at which bars were last added; NaN until a rebuild gets prices.
        /// </summary>
        private double lastExtremePrice;
        /// <summary>
        /// Highest and lowest close seen, set by a rebuild and pushed outward by UpdateRangeBars;
        /// used to decide which bar carries the ContainsHighest or ContainsLowest flag.
        /// </summary>
        private double maxPrice;
        private double minPrice;
        private int numGreens;
        private int maxConsecutiveReds;
        /// <summary>
        /// Result of the last CalculateStatistics run, reset to None at the start of each rebuild.
        /// </summary>
        private RangeBarsPattern currentPattern;

        /// <summary>
        /// Predefined percentages for automatic adjustment
        /// </summary>
        public static readonly double[] PredefinedPercents = new double[]
        {
            0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1.0,
            2.0, 3.0, 4.0, 5.0, 6.0, 7.0, 8.0, 9.0, 10.0, 20.0, 30.0, 40.0, 50.0
        };

        public double RangePercent
        {
            get
            {
                return this.rangePercent;
            }
            set
            {
                this.SetRangePercent(value);
            }
        }
        /// <summary>
        /// Returns a read-only wrapper over the live list, so callers see later rebuilds and
        /// updates through it.
        /// </summary>
        public IReadOnlyList<RangeBarStatus> RangeBars { get { return rangeBars.AsReadOnly(); } }
        private System.Guid historyContextId;
        private int numSwings;
        private int numReds;
        private int maxConsecutiveGreens;
        public int RangeBarsNumSwings
        {
            get
            {
                return this.numSwings;
            }

            private set
            {
                this.numSwings = value;
            }
        }
        public int RangeBarsNumGreens
        {
            get
            {
                return this.numGreens;
            }

            private set
            {
                this.numGreens = value;
            }
        }
        public int RangeBarsNumReds
        {
            get
            {
                return this.numReds;
            }

            private set
            {
                this.numReds = value;
            }
        }
        public int RangeBarsMaxConsecutiveGreens
        {
            get
            {
                return this.maxConsecutiveGreens;
            }

            private set
            {
                this.maxConsecutiveGreens = value;
            }
        }
        public int RangeBarsMaxConsecutiveReds
        {
            get
            {
                return this.maxConsecutiveReds;
            }

            private set
            {
                this.maxConsecutiveReds = value;
            }
        }
        public string RangeBarsCurrentPattern
        {
            get
            {
                return GetPatternName(currentPattern);
            }
        }
        /// <summary>
        /// Setting the id always rebuilds the bars, even when the same id is assigned again.
        /// </summary>
        public Guid HistoryContextID
        {
            get { return this.historyContextId; }
            set
            {
                historyContextId = value;
                this.CalculateRangeBars();
            }
        }
        /// <summary>
        /// NaN, infinite, zero and negative values all become 1.0; when the cleaned value equals
        /// the current one, it returns without a rebuild, so assigning 1.0 to a fresh instance does
        /// nothing.
        /// </summary>
        private void SetRangePercent(double percent)
        {
            if (double.IsNaN(percent))
            {
                percent = 1.0;
            }
            if (double.IsInfinity(percent) || percent < double.Epsilon)
            {
                percent = 1.0;
            }
            if (Math.Abs(percent - this.rangePercent) < double.Epsilon)
            {
                return;
            }
            this.rangePercent = percent;
            this.CalculateRangeBars();
        }
        /// <summary>
        /// Derives the longest green and red runs and the current pattern from the bar list; an
        /// empty list leaves these values as the caller last set them.
        /// </summary>
        private void CalculateStatistics()
        {
            if (rangeBars == null)
            {
                return;
            }
            if (rangeBars.Count < 1)
            {
                return;
            }

            int maxGreens = 0, maxReds = 0, consecGreens = 0, consecReds = 0;

            // Calculate the longest sequences of up and down bars
            foreach (RangeBarStatus e in rangeBars)
            {
                // Each bar extends one run and resets the other, so after G G R G G G the maxima
                // are 3 greens and 1 red.
                if (e.IsUp) { consecGreens++; consecReds = 0; } else { consecReds++; consecGreens = 0; }
                if (consecGreens > maxGreens) maxGreens = consecGreens;
                if (consecReds > maxReds) maxReds = consecReds;
            }

            this.RangeBarsMaxConsecutiveGreens = maxGreens;
            this.RangeBarsMaxConsecutiveReds = maxReds;

            // Retrieve trend pattern
            RangeBarsPattern rbPattern = RangeBarsPattern.None;
            // The pattern needs the last two bars; with only one bar it stays None.
            if (rangeBars.Count > 1)
            {
                RangeBarStatus stat1 = rangeBars[rangeBars.Count - 1];
                if (stat1.IsUp) // current bar is green
                {
                    RangeBarStatus stat2 = rangeBars[rangeBars.Count - 2];
                    if (stat2.ContainsLowest) // previous bar holds the lowest value of the range
                    {
                        // Long example: the list ends with a bar flagged ContainsLowest followed
                        // by a green bar, i.e. price turned up right after the range low.
                        rbPattern = RangeBarsPattern.Long;
                    }
                    else if (!stat2.IsUp && stat1.ContainsLowest) // previous bar is red, current bar holds the lowest value
                    {
                        rbPattern = RangeBarsPattern.Long;
                    }
                }
                else // current bar is red
                {
                    RangeBarStatus stat2 = rangeBars[rangeBars.Count - 2];
                    if (stat2.ContainsHighest) // previous bar holds the highest value of the range
                    {
                        rbPattern = RangeBarsPattern.Short;
                    }
                    else if (stat2.IsUp && stat1.ContainsHighest) // previous bar is green, current bar holds the highest value
                    {
                        // Short mirrors Long: a red bar following the bar with the highest close,
                        // or a red bar that itself holds the highest close right after a green
                        // one.
                        rbPattern = RangeBarsPattern.Short;
                    }
                }
            }
            currentPattern = rbPattern;
        }

        /// <summary>
        /// None and any unlisted value give an empty string; Long and Short take their text from
        /// WatchlistItem.ႤႥ.
        /// </summary>
        private static string GetPatternName(RangeBarsPattern pattern)
        {
            switch (pattern)
            {
                case RangeBarsPattern.None:
                    return string.Empty;
                case RangeBarsPattern.Long:
                    return WatchlistItem.ႤႥ(7, null, 1432626562);
                case RangeBarsPattern.Short:
                    return WatchlistItem.ႤႥ(7, null, 1432626585);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the whole bar list from the series' closes using the current rangePercent.
        /// </summary>
        public void CalculateRangeBars()
        {
            object objBarSerie = WatchlistItemAlerts.GetBarSeries(historyContextId);
            // Without a series, or with fewer than 3 bars, it returns before clearing, so the
            // previous bars and counters stay in place.
            if ((BarSerie)objBarSerie == null)
            {
                return;
            }

            if (WatchlistMoneyManagement.GetCount<BarSerieInterface>((BarSerie)objBarSerie) < 3)
            {
                return;
            }

            // All counters and the pattern are reset here, before the close array is checked, so a
            // failed check below leaves an empty list with zeroed statistics.
            this.rangeBars.Clear();
            this.lastExtremePrice = double.NaN;
            this.RangeBarsNumGreens = this.RangeBarsNumReds = 0;
            this.RangeBarsMaxConsecutiveGreens = this.RangeBarsMaxConsecutiveReds = 0;
            this.currentPattern = RangeBarsPattern.None;

            this.RangeBarsNumSwings = 0;

            object objPrices = WatchlistMoneyManagement.GetCloseAsArray<BarSerieInterface>((BarSerie)objBarSerie, -1);
            if (!(objPrices is double[] && (objPrices as double[]).Length >= 3)) return;

            // The extremes span every close, so the bar that reaches them can be flagged during
            // the single pass below.
            double newMax = (objPrices as double[]).Max();
            double newMin = (objPrices as double[]).Min();
            this.maxPrice = newMax;
            this.minPrice = newMin;

            // Assign the first bar extreme value
            this.lastExtremePrice = ((double[])objPrices)[0];

            bool
                isUp,
                alreadGotHigh
                    = false,
                alreadGotLow = false;

            // Percentage difference calculation
            double
                lastRate,
                gain;

            // Walks the closes from the second one, comparing each against the last close at which
            // bars were emitted.
            for (int k = 1; k < ((double[])objPrices).Length; k++)
            {
                lastRate = (objPrices as double[])[k];
                // Example: lastExtremePrice 100 and close 103 give gain 3.0, with 1% range the
                // ratio is 3 and three green bars are added.
                gain = lastRate * 100D / this.lastExtremePrice - 100D;

                // The high and low flags stay set across skipped closes, so an extreme hit on a
                // close too small to emit bars is credited to the next emitted group.
                if (Math.Abs(lastRate - this.maxPrice) < double.Epsilon)
                {
                    alreadGotHigh = true;
                }
                if (Math.Abs(lastRate - this.minPrice) < double.Epsilon)
                {
                    alreadGotLow = true;
                }

                // Moves smaller than the range emit nothing and leave lastExtremePrice unchanged,
                // so small steps accumulate until they add up to a full range.
                if (Math.Abs(gain) < this.rangePercent)
                {
                    continue;
                }

                // The bar count comes from Floor of the move divided by the range, raised to at
                // least 1.
                int num = (int)WatchlistItemIndicators.Floor(Math.Abs(gain) / this.rangePercent);

                num = Math.Max(num, 1);
                isUp = gain > double.Epsilon;

                RangeBarStatus rbStat = default(RangeBarStatus);
                rbStat.IsUp = isUp;
                rbStat.ContainsHighest = false;
                rbStat.ContainsLowest = false;

                RangeBarStatus rbPre = rbStat;

                int k2 = 0;
                // Add range bars, the last one marks the extreme values
                while (k2 < num)
                {
                    // Only the last bar of a group can carry an extreme flag; when both flags are
                    // set in the same group, ContainsHighest wins and the low goes unmarked.
                    if (k2 == (num - 1))
                    {
                        if (alreadGotHigh)
                        {
                            rangeBars.Add(new RangeBarStatus
                            {
                                IsUp = isUp,
                                ContainsHighest = true,
                                ContainsLowest = false
                            });
                        }
                        else if (alreadGotLow)
                        {
                            rangeBars.Add(new RangeBarStatus
                            {
                                IsUp = isUp,
                                ContainsHighest = false,
                                ContainsLowest = true
                            });
                        }
                        else
                        {
                            rangeBars.Add(rbPre);
                        }
                    }
                    else
                    {
                        rangeBars.Add(rbPre);
                    }
                    k2++;
                }

                // Calculate number of up and down bars
                if (isUp)
                {
                    // Greens and reds count emitted groups, not bars: a 3-bar up move adds one to
                    // the green count.
                    this.RangeBarsNumGreens++;
                }
                else
                {
                    this.RangeBarsNumReds++;
                }

                // The bar num positions back is the last bar of the previous group, so a swing is
                // counted when the new group's direction differs from the previous group's.
                if (rangeBars.Count > num)
                {
                    var tmp = rangeBars[rangeBars.Count - 1];

                    // Count swings (up to down and down to up)
                    if (tmp.IsUp != rangeBars[rangeBars.Count - 1 - num].IsUp)
                    {
                        this.RangeBarsNumSwings++;
                    }
                }

                // The new reference is this close and the flags are cleared, so each extreme marks
                // at most one group.
                this.lastExtremePrice = lastRate;
                alreadGotHigh = alreadGotLow = false;
            }

            CalculateStatistics();
        }

        /// <summary>
        /// Adds a single bar for the series' latest price instead of rebuilding; it does nothing
        /// until a rebuild has set a usable lastExtremePrice.
        /// </summary>
        public void UpdateRangeBars()
        {
            if (rangeBars == null) return;
            // A zero or invalid range, reference or last price would make the gain below
            // meaningless or divide by zero, so each is rejected.
            if (double.IsNaN(rangePercent) || double.IsInfinity(rangePercent) || Math.Abs(rangePercent) < double.Epsilon) return;
            if (double.IsNaN(lastExtremePrice) || double.IsInfinity(lastExtremePrice) || Math.Abs(lastExtremePrice) < double.Epsilon) return;

            object tmp = WatchlistItemAlerts.GetBarSeries(historyContextId);
            if (!(tmp is BarSerie)) return;

            double lastPrice = WatchlistItemAlerts.GetLastPrice<BarSerieInterface>((BarSerie)tmp);
            if (double.IsNaN(lastPrice) || double.IsInfinity(lastPrice) || Math.Abs(lastPrice) < double.Epsilon) return;

            // The same percent formula as the rebuild, but one bar is appended whatever the size
            // of the move: a 3.5% jump at 1% range still adds one bar.
            double
                gain = lastPrice * 100D / lastExtremePrice - 100D;

            if (Math.Abs(gain) < this.rangePercent) return;

            bool
                isUp = gain > double.Epsilon;

            // Calculate Max and Min
            RangeBarStatus rbStat;
            // A new high moves the ContainsHighest flag: every bar holding it is rebuilt with that
            // flag cleared and its other fields kept, then the new bar takes it.
            if (lastPrice > this.maxPrice)
            {
                this.maxPrice = lastPrice;
                for (int k = 0; k < this.rangeBars.Count; k++)
                {
                    var rbTmp = this.rangeBars[k];
                    if (rbTmp.ContainsHighest)
                    {
                        rbStat = default(RangeBarStatus);
                        rbStat.IsUp = rbTmp.IsUp;
                        rbStat.ContainsHighest = false;
                        rbStat.ContainsLowest = rbTmp.ContainsLowest;

                        this.rangeBars[k] = rbStat;
                    }
                }
                this.rangeBars.Add(new RangeBarStatus
                {
                    IsUp = isUp,
                    ContainsHighest = true,
                    ContainsLowest = false
                });
                this.lastExtremePrice = lastPrice;
            }
            else if (lastPrice < this.minPrice)
            {
                this.minPrice = lastPrice;
                for (int k = 0; k < this.rangeBars.Count; k++)
                {
                    var rbTmp = this.rangeBars[k];
                    if (rbTmp.ContainsLowest)
                    {
                        rbStat = default(RangeBarStatus);
                        rbStat.IsUp = rbTmp.IsUp;
                        rbStat.ContainsHighest = rbTmp.ContainsHighest;
                        rbStat.ContainsLowest = false;

                        this.rangeBars[k] = rbStat;
                    }
                }
                this.rangeBars.Add(new RangeBarStatus
                {
                    IsUp = isUp,
                    ContainsHighest = false,
                    ContainsLowest = true
                });
                this.lastExtremePrice = lastPrice;
            }
            else
            {
                this.rangeBars.Add(new RangeBarStatus
                {
                    IsUp = isUp,
                    ContainsHighest = false,
                    ContainsLowest = false
                });
                // In every branch the reference moves to this price, so the next update measures
                // from here.
                this.lastExtremePrice = lastPrice;
            }

            // Calculate number of up and down bars
            if (isUp)
            {
                this.RangeBarsNumGreens++;
            }
            else
            {
                this.RangeBarsNumReds++;
            }

            // Here each update adds exactly one bar, so the swing check compares the new bar with
            // the one just before it.
            if (rangeBars.Count > 1)
            {
                var tmp2 = rangeBars[rangeBars.Count - 1];

                // Count swings (up to down and down to up)
                if (tmp2.IsUp != rangeBars[rangeBars.Count - 2].IsUp)
                {
                    this.RangeBarsNumSwings++;
                }
            }

            CalculateStatistics();
        }

        /// <summary>
        /// Tries every predefined percent on the closes and keeps the one whose simulated bar count
        /// is nearest 25, then applies it through SetRangePercent, which rebuilds only if the
        /// percent changed.
        /// </summary>
        public void AutoSetRangeBarsPercent()
        {
            object objBarSerie = WatchlistItemAlerts.GetBarSeries(historyContextId);
            if (!(objBarSerie is BarSerie)) return;

            if (WatchlistMoneyManagement.GetCount<BarSerieInterface>((BarSerie)objBarSerie) < 3) return;

            // Aim for about 25 range bars across the whole series.
            int targetBarsCount = 25;
            object objPrices = WatchlistMoneyManagement.GetCloseAsArray<BarSerieInterface>(objBarSerie as BarSerie, -1);

            if (!(objPrices is double[] && (objPrices as double[]).Length >= 3)) return;

            // begin of testing all predefined percents
            List<RangeBarStatus> lstRangeBars = new List<RangeBarStatus>();
            int lowestCount = int.MaxValue;
            double targetPercent = double.NaN;

            // Percents are tried in ascending order and only a strictly smaller distance replaces
            // the best, so on a tie the smaller percent is kept.
            for (int percentIndex = 0; percentIndex < PredefinedPercents.Length; percentIndex++)
            {
                double testedPercent = PredefinedPercents[percentIndex];
                lstRangeBars.Clear();

                double
                    startPrice = (objPrices as double[])[0],
                    lastRate, gain;

                int k;
                for (k = 1; k < ((double[])objPrices).Length; k++)
                {
                    lastRate = ((double[])objPrices)[k];
                    // The simulation repeats the rebuild's gain and bar-count steps but adds
                    // unflagged bars only, because just the count is compared.
                    gain = lastRate * 100D / startPrice - 100D;

                    if (Math.Abs(gain) < testedPercent)
                    {
                        continue;
                    }

                    int num = (int)WatchlistItemIndicators.Floor(Math.Abs(gain) / testedPercent);

                    num = Math.Max(num, 1);
                    bool isUp = gain > double.Epsilon;

                    RangeBarStatus rbStat = default(RangeBarStatus);
                    rbStat.IsUp = isUp;
                    rbStat.ContainsHighest = false;
                    rbStat.ContainsLowest = false;

                    RangeBarStatus rbPre = rbStat;

                    int k2 = 0;
                    // Add range bars
                    while (true)
                    {
                        if (k2 >= num)
                        {
                            break;
                        }
                        lstRangeBars.Add(rbPre);
                        k2++;
                    }
                    // The reference moves only when bars were added, as in CalculateRangeBars, so
                    // the simulated counts match a real rebuild at that percent.
                    startPrice = lastRate;
                }

                // Distance from the target number of bars
                int numBarsMoreRatio = Math.Abs(lstRangeBars.Count - targetBarsCount);

                // Calculate the best range bars stat
                if (numBarsMoreRatio < lowestCount)
                {
                    // The first percent tried always beats int.MaxValue, so targetPercent is set
                    // whenever the percent table has entries.
                    lowestCount = numBarsMoreRatio;
                    targetPercent = testedPercent;
                }
            }
            // End of testing predefined percents
            if (double.IsNaN(targetPercent))
            {
                return;
            }
            SetRangePercent(targetPercent);
        }

        /// <summary>
        /// Starts with no series, an empty list, a 1% range and NaN prices, so UpdateRangeBars
        /// stays idle until a rebuild sets lastExtremePrice.
        /// </summary>
        public WatchlistRangeBars()
        {
            this.historyContextId = Guid.Empty;
            this.rangeBars = new List<RangeBarStatus>();
            this.rangePercent = 1.0;
            // NaN max and min make every comparison in UpdateRangeBars false, so neither extreme
            // branch can run before a rebuild.
            this.lastExtremePrice = double.NaN;
            this.maxPrice = double.NaN;
            this.minPrice = double.NaN;
        }
    }
}
