/*
 * Builds range bars for a row from its latest price. A bar is added when the price has moved at
 * least a set percentage from the price at the last bar. Each bar records its direction and
 * whether it holds the highest or lowest price seen so far, and the code keeps running totals of
 * up bars, down bars and direction changes. After each update the longest up and down runs are
 * recounted and the last two bars are checked for a long or short pattern. Another routine chooses
 * the percentage that best fits the close history, and the rest stores a manual position or
 * schedules a subscription for the real one.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using calneVo;

namespace lorreRia
{
    public partial class RowTag
    {
        /// <summary>
        /// Returns without changing anything when the list is null or when the percentage, the last
        /// bar's price or the current Last is NaN, infinite or zero. The zero check on
        /// m_rangeBarsLastValue also keeps the division below from dividing by zero.
        /// </summary>
        private void UpdateRangeBars()
        {
            if (m_rangeBars == null)
                return;

            if (Double.IsNaN(m_rangePercent) || Double.IsInfinity(m_rangePercent) || Math.Abs(m_rangePercent) < Double.Epsilon)
                return;

            if (Double.IsNaN(m_rangeBarsLastValue) || Double.IsInfinity(m_rangeBarsLastValue) || Math.Abs(m_rangeBarsLastValue) < Double.Epsilon)
                return;

            var lastBarValue = Last;

            if (Double.IsNaN(lastBarValue) || Double.IsInfinity(lastBarValue) || Math.Abs(lastBarValue) < Double.Epsilon)
                return;

            // The move is in percent of the last bar's price. For example, 100 to 101.5 gives
            // 10150/100 - 100 = 1.5, and 100 to 99 gives -1.0; with a percentage of 1.0 both add a
            // bar. Only one bar is added per call, however large the move.
            var delta = (lastBarValue * 100.0) / m_rangeBarsLastValue - 100.0;
            if (Math.Abs(delta) >= m_rangePercent)
            {
                var isUp = (delta > Double.Epsilon);
                // A new high clears ContainsHighest on every earlier bar before the new bar that
                // carries it is added. Each entry is replaced with a newly built value that copies
                // the other two fields.
                if (lastBarValue > m_rangeBarsHighest)
                {
                    m_rangeBarsHighest = lastBarValue;

                    for (var i = 0; i < m_rangeBars.Count; ++i)
                    {
                        var bs = m_rangeBars[i];
                        if (bs.ContainsHighest)
                        {
                            var nbs = new RangeBarStatus
                            {
                                IsUp = bs.IsUp,
                                ContainsHighest = false,
                                ContainsLowest = bs.ContainsLowest
                            };

                            m_rangeBars[i] = nbs;
                        }
                    }

                    m_rangeBars.Add(new RangeBarStatus
                        {
                            IsUp = isUp,
                            ContainsHighest = true,
                            ContainsLowest = false,
                        });
                }
                else if (lastBarValue < m_rangeBarsLowest)
                {
                    m_rangeBarsLowest = lastBarValue;
                    // This branch is reached only when the price is not a new high. It clears
                    // ContainsLowest on earlier bars in the same way.
                    for (var i = 0; i < m_rangeBars.Count; ++i)
                    {
                        var bs = m_rangeBars[i];
                        if (bs.ContainsLowest)
                        {
                            var nbs = new RangeBarStatus
                            {
                                IsUp = bs.IsUp,
                                ContainsHighest = bs.ContainsHighest,
                                ContainsLowest = false
                            };

                            m_rangeBars[i] = nbs;
                        }
                    }

                    m_rangeBars.Add(new RangeBarStatus
                        {
                            IsUp = isUp,
                            ContainsHighest = false,
                            ContainsLowest = true
                        });
                }
                else
                {
                    // A move that sets no new extreme adds a bar with neither flag.
                    m_rangeBars.Add(new RangeBarStatus
                        {
                            IsUp = isUp,
                            ContainsHighest = false,
                            ContainsLowest = false
                        });
                }

                // The reference price moves only when a bar is added, so smaller moves add up
                // against the same base until the threshold is crossed.
                m_rangeBarsLastValue = lastBarValue;

                if (isUp)
                    ++m_rangeBarsTotalNumGreens;
                else
                    ++m_rangeBarsTotalNumReds;

                // A swing is counted when the new bar's direction differs from the bar before it.
                if (m_rangeBars.Count > 1 &&
                    m_rangeBars[m_rangeBars.Count - 1].IsUp != m_rangeBars[m_rangeBars.Count - 2].IsUp)
                    ++m_rangeBarsTotalNumSwings;
            }

            // This runs on every call, including calls that added no bar.
            CalculateRangeBarsSequences();
        }

        /// <summary>
        /// Rescans the whole list each time. For up, up, down, up, up, up, the longest up run is 3
        /// and the longest down run is 1.
        /// </summary>
        private void CalculateRangeBarsSequences()
        {
            if (m_rangeBars == null || m_rangeBars.Count < 1)
                return;

            int maxConsecutiveGreens = 0,
                maxConsecutiveReds = 0;
            int currentConsecutiveGreens = 0,
                currentConsecutiveReds = 0;

            foreach (var bs in m_rangeBars)
            {
                if (bs.IsUp)
                {
                    ++currentConsecutiveGreens;
                    currentConsecutiveReds = 0;

                    if (currentConsecutiveGreens > maxConsecutiveGreens)
                        maxConsecutiveGreens = currentConsecutiveGreens;
                }
                else
                {
                    currentConsecutiveGreens = 0;
                    ++currentConsecutiveReds;

                    if (currentConsecutiveReds > maxConsecutiveReds)
                        maxConsecutiveReds = currentConsecutiveReds;
                }
            }

            m_rangeBarsMaxConsecutiveGreens = maxConsecutiveGreens;
            m_rangeBarsMaxConsecutiveReds = maxConsecutiveReds;

            {
                // Long needs an up last bar, with either the previous bar holding the lowest, or
                // the previous bar down and the last bar holding the lowest. Short needs a down
                // last bar after an up bar, with either bar holding the highest. Both outcomes
                // need the last bar to point opposite ways, so neither can overwrite the other.
                // With fewer than two bars the result is None.
                var pattern = RangeBarsPattern.None;

                if (m_rangeBars.Count > 1)
                {
                    var bs = m_rangeBars[m_rangeBars.Count - 1];

                    if (bs.IsUp)
                    {
                        bs = m_rangeBars[m_rangeBars.Count - 2];
                        if (bs.ContainsLowest)
                        {
                            // long pattern
                            pattern = RangeBarsPattern.Long;
                        }
                    }

                    bs = m_rangeBars[m_rangeBars.Count - 2];
                    if (!bs.IsUp)
                    {
                        bs = m_rangeBars[m_rangeBars.Count - 1];
                        if (bs.IsUp && bs.ContainsLowest)
                        {
                            // long pattern
                            pattern = RangeBarsPattern.Long;
                        }
                    }
                    else
                    {
                        if (bs.ContainsHighest)
                        {
                            bs = m_rangeBars[m_rangeBars.Count - 1];
                            if (!bs.IsUp)
                            {
                                // short pattern
                                pattern = RangeBarsPattern.Short;
                            }
                        }

                        bs = m_rangeBars[m_rangeBars.Count - 1];
                        if (!bs.IsUp && bs.ContainsHighest)
                        {
                            // short pattern
                            pattern = RangeBarsPattern.Short;
                        }
                    }
                }

                m_rangeBarsPattern = pattern;
            }
        }

        /// <summary>
        /// None and any unlisted value both map to an empty string.
        /// </summary>
        private static string RangeBarsPatternToString(RangeBarsPattern pattern)
        {
            switch (pattern)
            {
            case RangeBarsPattern.Long:
                return "Long";

            case RangeBarsPattern.Short:
                return "Short";

            case RangeBarsPattern.None:
                return String.Empty;

            default:
                return String.Empty;
            }
        }

        /// <summary>
        /// Needs at least three bars and three closes. Each candidate percentage, in ascending
        /// order, is tried on the close series, and the resulting bar count is compared with 25.
        /// Only a strictly closer count replaces the best, so a tie keeps the smaller percentage.
        /// Only the count from bestRBs is used, so the list is cleared for each candidate.
        /// </summary>
        public void AutoSetRangeBarsPercent()
        {
            if (m_Bars == null || m_Bars.Count < 3)
                return;

            double[] percents = new double[]
            {
                0.001,
                0.002,
                0.005,
                0.01,
                0.02,
                0.05,
                0.1,
                0.2,
                0.5, 1.0, 2.0, 3.0, 4.0, 5.0, 6.0, 7.0, 8.0, 9.0, 10.0, 20.0, 30.0, 40.0, 50.0
            };

            const int numLastRBsToCheck = 25;

            var values = m_Bars.GetCloseAsArray(0);
            if (values == null || values.Length < 3)
                return;

            var bestRBs = new List<RangeBarStatus>();
            int bestRBsCount = Int32.MaxValue;
            double bestRBsPercent = Double.NaN;
            for (int percentIndex = 0; percentIndex < percents.Length; ++percentIndex)
            {
                var percent = percents[percentIndex];
                bestRBs.Clear();

                var lastValue = values[0];
                for (int valueIndex = 1; valueIndex < values.Length; ++valueIndex)
                {
                    var value = values[valueIndex];
                    var delta = (value * 100.0) / lastValue - 100.0;
                    if (Math.Abs(delta) >= percent)
                    {
                        // Unlike the live update, a single move can add several bars here. With a
                        // percentage of 0.5, a move from 100 to 101.2 gives a delta of 1.2, and
                        // floor(2.4) adds 2 bars. Math.Max keeps at least one bar for a move that
                        // met the threshold.
                        var bsi = (int) Math.Floor(Math.Abs(delta) / percent);
                        bsi = Math.Max(bsi, 1);
                        var isUp = (delta > Double.Epsilon);
                        var bsv = new RangeBarStatus
                        {
                            IsUp = isUp,
                            ContainsHighest = false,
                            ContainsLowest = false
                        };
                        for (int bsIndex = 0; bsIndex < bsi; ++bsIndex)
                            bestRBs.Add(bsv);

                        lastValue = value;
                    }
                }

                // This is the distance from the target of 25 bars, in either direction.
                var sum = Math.Abs(bestRBs.Count - numLastRBsToCheck);

                if (sum < bestRBsCount)
                {
                    bestRBsCount = sum;
                    bestRBsPercent = percent;
                }
            }

            if (!Double.IsNaN(bestRBsPercent))
                SetRangePercent(bestRBsPercent);
        }

        /// <summary>
        /// A zero quantity or zero price is ignored, which leaves any earlier manual position in
        /// place. The sign of the quantity is stored as given.
        /// </summary>
        public void SetManualOpenPosition(double qty, double avgPrice)
        {
            if (Math.Abs(qty) < Double.Epsilon || Math.Abs(avgPrice) < Double.Epsilon)
                return;

            m_manualPosition = new OpenPosition
            {
                AveragePrice = avgPrice,
                Quantity = qty
            };
        }

        public void ClearManualOpenPosition()
        {
            m_manualPosition = null;
        }

        /// <summary>
        /// Returns null until a position is set, and again after it is cleared.
        /// </summary>
        public OpenPosition GetManualOpenPosition()
        {
            return m_manualPosition;
        }

        /// <summary>
        /// The data feed is looked up when the action is scheduled and captured by the lambda. The
        /// subscription itself runs later through DelayedActions with a delay of 250. When no feed
        /// matches the chart selection, nothing is scheduled.
        /// </summary>
        private void StartGetOpenPosition(bool subscribeEvent = true)
        {
            var df = AvailableDataFeeds.GetByChartSelection(ChartSelection);
            if (df == null)
                return;

            DelayedActions.AddAction(250, () =>
                {
                    SubscribeRealMarketPositionUpdate(subscribeEvent, df);
                });
        }

        /// <summary>
        /// The handler ignores null input and any symbol that CompareForOrders reports as different
        /// from the chart's symbol. A matching change asks for the position again and passes false,
        /// so the subscribe flag is off for this request.
        /// </summary>
        private void Df_OnPortfolioChanged(SymbolSelection symbol)
        {
            if (symbol == null || ChartSelection == null || ChartSelection.SymbolSelection == null)
                return;

            if (symbol.CompareForOrders(ChartSelection.SymbolSelection) != 0)
                return;

            StartGetOpenPosition(false);
        }
    }
}
