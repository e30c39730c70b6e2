/*
 * Finds the lower and upper break-even prices of the strategy's expiry payoff. ComputePayoffRange
 * picks an expiry, refreshes a PayoffState built from the record through UpdateStrategyState, and
 * then calls FindBreakEvenBounds. FindBreakEvenBounds gathers pivot prices from the spot and from
 * held options, and turns them into a scan range. It samples the expiry payoff coarsely across
 * that range, walks outward from the spot sample to find the first sign change on each side, and
 * then resamples each bracketing window finely to place the bound. Any failure leaves the affected
 * bound at NaN.
 */
#region using

using zalneBex;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using Loader;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Non-exposed Methods

        /// <summary>
        /// Gets all break-even points for the strategy.
        /// </summary>
        private void FindBreakEvenBounds(ref PayoffState record, IList<Security> underlyings, Underlying hedge, DateTime expiry)
        {
            if (record == null) return;

            // Both bounds are reset before any early return, so every exit that sets no bound
            // leaves NaN rather than a stale value.
            record.UpperBreakEven = record.LowerBreakEven = double.NaN;

            if (underlyings == null) return;

            // A payoff that never changes its sign has no break-even point.
            if (record.MaxProfit > 0 && record.MaxLoss > 0) return;

            // The all-negative case gets the same treatment: the payoff never reaches zero.
            if (record.MaxProfit < 0 && record.MaxLoss < 0) return;

            try
            {
                List<Security> securities = new List<Security>(underlyings);

                bool hasOpenedTrade = false;
                // Break-even points are only computed when at least one non-null, non-disposed
                // security has a non-zero trade quantity.
                foreach (Security security in securities)
                {
                    if (security == null) continue;

                    if (security.IsDisposed) continue;

                    if (security.Trades == null) continue;

                    if (security.Trades.Quantity != 0)
                    {
                        hasOpenedTrade = true; break;
                    }
                }

                if (!hasOpenedTrade)
                {
                    return;
                }

                if (hedge == null)
                {
                    return;
                }

                double centralPoint = record.SpotPrice;
                // The HashSet collapses equal prices, so a strike that equals the spot or another
                // strike counts once.
                HashSet<double> pivotPoints = new HashSet<double>();
                pivotPoints.Add(centralPoint);

                foreach (Security security in securities)
                {
                    if (!(security is Security)) continue;

                    if (security.IsDisposed) continue;

                    if (security.Trades == null) continue;

                    if (security.Trades.Quantity == 0) continue;

                    Option option = security as Option;
                    if (option == null) continue;

                    pivotPoints.Add(option.Strike);

                    // Option break-even points at or below double.Epsilon are ignored, so zero or
                    // negative values never become pivots.
                    double breakEvenPoint = (security as Option).BreakEvenPoint;
                    if (breakEvenPoint > double.Epsilon)
                    {
                        pivotPoints.Add(breakEvenPoint);
                    }
                }

                // CalculateMinMaxPayoff reduces the pivots to a range, which is rejected if either
                // end is NaN, infinite or not positive, or if the range is empty or inverted.
                CalculateMinMaxPayoff(pivotPoints.ToList(), record.IsActive, out double minPoint, out double maxPoint);
                if (double.IsNaN(minPoint))
                {
                    return;
                }
                if (double.IsInfinity(minPoint) || minPoint < double.Epsilon) return;

                if (double.IsNaN(maxPoint))
                {
                    return;
                }
                if (double.IsInfinity(maxPoint) || maxPoint < double.Epsilon) return;

                if (maxPoint <= minPoint)
                {
                    return;
                }

                // Expand initial calculated range for a bit.
                double preciseStep = maxPoint - minPoint;
                // The range is widened to three times its width, starting one width below the old
                // minimum and floored at 0.01. For example, a range of 90–110 becomes 70–130, so
                // incrementor is 60 / 750 = 0.08.
                minPoint -= preciseStep;
                if (minPoint < 0.01) minPoint = 0.01;

                // Scan range by large steps to detect windows where the payoff changes its sign.
                double largeStep = 750;
                preciseStep *= 3;
                maxPoint = minPoint + preciseStep;
                double incrementor = (maxPoint - minPoint) / largeStep;
                if (incrementor < double.Epsilon) return;
                // Without a PayoffTemplate, payoff is synchronised at now by default.
                bool syncAtNow = PayoffTemplate?.SyncAtNow ?? true;
                // The same expiry is passed for all three date arguments, and only the AtExpiry
                // series is read. A result that is not a double array of exactly 750 samples
                // aborts the search.
                object bey = GetPayoffChartData(minPoint, maxPoint, (int)largeStep, ref expiry, ref expiry, ref expiry, true, true, syncAtNow).AtExpiry;
                if (!(bey is double[])) return;
                if ((bey as double[]).Length != largeStep) return;

                // profitIndex is the sample nearest the spot price, after TransformValue. It is
                // clamped into the array so both outward scans start from a valid sample.
                int profitIndex = (int)PortfolioSimulationParameters.TransformValue((centralPoint - minPoint) / incrementor, 382, 'ś');
                if (profitIndex < 0) profitIndex = 0;
                if (profitIndex >= ((double[])bey).Length) profitIndex = ((double[])bey).Length - 1;

                // The sign of the payoff at the spot decides the direction of the crossing each
                // scan looks for. From a profit it looks for a drop into loss, and otherwise for a
                // rise into profit.
                bool hasProfit = (bey as double[])[profitIndex] > double.Epsilon;
                int lossIndex = -1;
                if (profitIndex > 0)
                {
                    // The scan walks downward from just below the spot and stops at the first
                    // sample that satisfies the CompareDouble test for the opposite side.
                    for (int i = profitIndex - 1; i >= 0; i--)
                    {
                        if (hasProfit)
                        {
                            if (galdaLio.Resources.Strategy.CompareDouble((bey as double[])[i], 610, 615) < 0)
                            {
                                lossIndex = i; break;
                            }
                        }
                        else if (galdaLio.Resources.Strategy.CompareDouble((bey as double[])[i], 130, 135) > 0)
                        {
                            lossIndex = i; break;
                        }
                    }
                }

                if (lossIndex >= 0)
                {
                    // The crossing lies between sample lossIndex and the next sample up, so that
                    // single coarse step becomes the window for the fine pass.
                    double lowerFrom = minPoint + lossIndex * incrementor;
                    double lowerTo = lowerFrom + incrementor;

                    // Find the lower boundary precisely within the detected window.
                    double lowerIncrementor = (lowerTo - lowerFrom) / 100;
                    object preciseBev = GetPayoffChartData(lowerFrom, lowerTo, 100, ref expiry, ref expiry, ref expiry, true, true, syncAtNow).AtExpiry;
                    if ((double[])preciseBev == null) return;
                    if ((preciseBev as double[]).Length != 100) return;

                    int lowerResult = -1;
                    // The fine pass also walks downward, from the top of the window, keeping the
                    // crossing nearest the spot.
                    for (int i = 99; i >= 0; i--)
                    {
                        if (hasProfit)
                        {
                            if (galdaLio.Resources.Strategy.CompareDouble((preciseBev as double[])[i], 101, 96) < 0)
                            {
                                lowerResult = i; break;
                            }
                        }
                        else if (galdaLio.Resources.Strategy.CompareDouble((preciseBev as double[])[i], 650, 655) > 0)
                        {
                            lowerResult = i; break;
                        }
                    }

                    // The bound is computed from the window start plus lowerResult fine steps.
                    // With the 70–130 example and lossIndex 100, lowerFrom is 78 and each fine
                    // step is 0.0008.
                    record.LowerBreakEven = lowerFrom + lowerResult * lowerIncrementor;
                }

                // The upward scan mirrors the downward one, starting just above the spot sample.
                int foundIndex = -1;
                if (profitIndex < ((double[])bey).Length - 1)
                {
                    for (int i = profitIndex + 1; i < ((double[])bey).Length; i++)
                    {
                        if (hasProfit)
                        {
                            if (galdaLio.Resources.Strategy.CompareDouble(((double[])bey)[i], 846, 843) < 0)
                            {
                                foundIndex = i; break;
                            }
                        }
                        else if (galdaLio.Resources.Strategy.CompareDouble(((double[])bey)[i], 547, 550) > 0)
                        {
                            foundIndex = i; break;
                        }
                    }
                }

                // With no crossing above the spot, UpperBreakEven stays NaN. A lower bound found
                // earlier is kept.
                if (foundIndex < 0)
                {
                    return;
                }

                // The window runs from the sample before foundIndex to foundIndex, which brackets
                // the crossing from below.
                double upperFrom = minPoint + (foundIndex - 1) * incrementor;
                double upperTo = upperFrom + incrementor;

                // Find the upper boundary precisely within the detected window.
                double upperIncrementor = (upperTo - upperFrom) / 100;
                object upperBev = GetPayoffChartData(upperFrom, upperTo, 100, ref expiry, ref expiry, ref expiry, true, true, syncAtNow).AtExpiry;
                if ((double[])upperBev == null) return;
                if (((double[])upperBev).Length != 100) return;

                int upperResult = -1;
                // The fine upper pass walks upward from the window start and takes the first
                // sample past the crossing.
                for (int i = 0; i < 100; i++)
                {
                    if (hasProfit)
                    {
                        if (galdaLio.Resources.Strategy.CompareDouble(((double[])upperBev)[i], 628, 625) < 0)
                        {
                            upperResult = i; break;
                        }
                    }
                    else if (Math.Sign((upperBev as double[])[i]) > 0)
                    {
                        upperResult = i; break;
                    }
                }

                record.UpperBreakEven = upperFrom + upperResult * upperIncrementor;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. A lower bound assigned before the failure
                // remains on the record.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Gets the lower and upper break-even prices of the strategy.
        /// </summary>
        private void ComputePayoffRange(ref PayoffState record, IList<Security> underlyings, Underlying hedge, out double priceFrom, out double priceTo)
        {
            // Both outputs start as NaN, so every early return and any caught exception yields NaN
            // prices.
            priceTo = priceFrom = double.NaN;

            if (record == null) return;

            if (underlyings == null) return;

            if (hedge == null) return;

            try
            {
                // All work uses a new PayoffState constructed from record. Only the two bounds
                // leave this method, through priceFrom and priceTo.
                PayoffState range = new PayoffState(record);
                DateTime expiry = DateTime.MinValue;

                if (range.ChainSelections != null)
                {
                    if (range.ChainSelections.Count > 0)
                    {
                        // After sorting, the first chain selection supplies the expiry.
                        range.ChainSelections.Sort();
                        expiry = PayoffState.GetExpiry<DataFeed.OptionChainTradingClassExpirySelection>(range.ChainSelections[0], 'Ɇ', 'ɼ');
                    }
                }

                if (expiry == DateTime.MinValue)
                {
                    // When no selection yields an expiry, the date returned by GetCurrentDate is
                    // used instead.
                    expiry = PortfolioViewMarginsPieChartSettings.GetCurrentDate(657, 689);
                }

                // UpdateStrategyState must run first, because FindBreakEvenBounds reads MaxProfit,
                // MaxLoss, SpotPrice and IsActive from the state.
                UpdateStrategyState(ref range, underlyings, hedge, expiry, TargetCap, false);
                FindBreakEvenBounds(ref range, underlyings, hedge, expiry);

                priceFrom = range.LowerBreakEven;
                priceTo = range.UpperBreakEven;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion
    }
}
