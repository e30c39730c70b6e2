/*
 * Works out a strategy's profit and loss bounds from its payoff, both directly and through a Monte
 * Carlo price simulation. RunMontecarloPayoff simulates final prices, builds a price range around
 * the start value from their spread, evaluates the payoff chart over that range, and stores the
 * results in PricePoints and in ExpectedMaxLoss and ExpectedMaxProfit on the given PayoffState.
 * When threadSafe is false, UpdateStrategyState reads those expected values back, so they come
 * from whichever Monte Carlo run last updated the same PayoffState. Both methods log and swallow
 * exceptions, which can leave the state only partly updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using DataFeed;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        /// <summary>
        /// Sets MaxProfit and MaxLoss, and their scaled counterparts, from the range that
        /// CalculatePayoffRange fills in. When IsValid, the extremes are shifted by CurrentPayoff
        /// minus CostBasis; otherwise CostBasis alone is subtracted. For example, with
        /// CurrentPayoff 120, CostBasis 100 and MaxPayoff 300, MaxProfit is 300 + 20 = 320 when
        /// valid and 300 - 100 = 200 when not.
        /// </summary>
        private void UpdateStrategyState(ref PayoffState payoffAttributes, IList<Security> securities, Underlying underlying, DateTime currentDate, double currentValue, bool threadSafe = false)
        {
            try
            {
                if (payoffAttributes == null) return;

                CalculatePayoffRange(ref payoffAttributes, securities, underlying, currentDate, threadSafe);
                var payoffBias = payoffAttributes.CurrentPayoff - payoffAttributes.CostBasis;
                var payoffDeltasBias = payoffAttributes.DeltaPayoff - payoffAttributes.CostBasis;

                if (payoffAttributes.IsValid)
                {
                    payoffAttributes.MaxProfit = payoffAttributes.MaxPayoff + payoffBias;

                    payoffAttributes.MaxLoss = payoffAttributes.MinPayoff + payoffBias;
                }
                else
                {
                    payoffAttributes.MaxProfit = payoffAttributes.MaxPayoff - payoffAttributes.CostBasis;

                    payoffAttributes.MaxLoss = payoffAttributes.MinPayoff - payoffAttributes.CostBasis;
                }

                if (!threadSafe)
                {
                    // When all three checks pass, ExpectedMaxProfit from the Monte Carlo run
                    // replaces MaxProfit; this requires the GetSign result on ExpectedMaxProfit to
                    // be above zero.
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(payoffAttributes.MaxProfit, '-', 87) &&
                        FXOptionEuropeanVanillaPut.ToInt64Value(payoffAttributes.ExpectedMaxProfit, '̛', 867) &&
                        galdaLio.Resources.Strategy.GetSign(payoffAttributes.ExpectedMaxProfit, 305, 308) > 0)
                    {
                        payoffAttributes.MaxProfit = payoffAttributes.ExpectedMaxProfit;
                    }

                    // The loss side mirrors the profit side: ExpectedMaxLoss replaces MaxLoss only
                    // when the GetSign result is below zero.
                    if (OptionBinomialAmericanPut.IsNegativeInfinite(payoffAttributes.MaxLoss, 463, 506) &&
                        FXOptionEuropeanVanillaPut.ToInt64Value(payoffAttributes.ExpectedMaxLoss, '\u0092', 234) &&
                        galdaLio.Resources.Strategy.GetSign(payoffAttributes.ExpectedMaxLoss, 995, 998) < 0)
                    {
                        payoffAttributes.MaxLoss = payoffAttributes.ExpectedMaxLoss;
                    }
                }

                // Values above 1e18 (or below -1e18 for losses) are reset to 0 when the
                // CustomMarketSessionTimes check is false.
                if (!CustomMarketSessionTimes.IsInfinite(payoffAttributes.MaxProfit, '̊', 895) && payoffAttributes.MaxProfit > 1e18) payoffAttributes.MaxProfit = 0;

                if (!CustomMarketSessionTimes.IsInfinite(payoffAttributes.MaxLoss, '-', 88) && payoffAttributes.MaxLoss < -1e18) payoffAttributes.MaxLoss = 0;

                // A positive currentValue is combined with MaxProfit through PickExtreme, but only
                // when the check on currentValue fails.
                if (!FXOptionEuropeanVanillaPut.ToInt64Value(currentValue, 'ɢ', 539) && currentValue > 0)
                    payoffAttributes.MaxProfit = DailyRealizedTrade.PickExtreme(payoffAttributes.MaxProfit, currentValue, 'ɛ', 592);

                if (payoffAttributes.IsValid)
                {
                    // The scaled values use DeltaPayoff rather than CurrentPayoff for the bias.
                    // For example, MinPayoff -5, Multiplier 100, DeltaPayoff 110 and CostBasis 100
                    // give -500 + 10 = -490.
                    payoffAttributes.ScaledMaxLoss = payoffAttributes.MinPayoff * payoffAttributes.Multiplier + payoffDeltasBias;

                    payoffAttributes.ScaledMaxProfit = payoffAttributes.MaxPayoff * payoffAttributes.Multiplier + payoffDeltasBias;
                }
                else
                {
                    payoffAttributes.ScaledMaxLoss = payoffAttributes.MinPayoff * payoffAttributes.Multiplier - payoffAttributes.CostBasis;

                    payoffAttributes.ScaledMaxProfit = payoffAttributes.MaxPayoff * payoffAttributes.Multiplier - payoffAttributes.CostBasis;
                }

                if (!CustomMarketSessionTimes.IsInfinite(payoffAttributes.ScaledMaxProfit, 'ɨ', 541) && payoffAttributes.ScaledMaxProfit > 1e18) payoffAttributes.ScaledMaxProfit = 0;

                // Infinite losses are kept, while finite losses below -1e18 are reset to 0.
                if (!double.IsInfinity(payoffAttributes.ScaledMaxLoss) && payoffAttributes.ScaledMaxLoss < -1e18) payoffAttributes.ScaledMaxLoss = 0;
            }
            catch (Exception err)
            {
                Logger.Iceberg.Error(err);
            }
        }

        /// <summary>
        /// Simulates price paths from StartXValue and evaluates the payoff chart along them. It
        /// then sets SettleTime, the range bounds, PricePoints and the expected profit and loss.
        /// </summary>
        private void RunMontecarloPayoff(ref PayoffState payoffAttributes,
            IList<Security> securities, Underlying underlying,
            StrategyCalculationMode stgCalcMode, DateTime currentDate, DateTime expDate)
        {
            try
            {
                if (underlying == null || payoffAttributes == null || Settings == null) return;

                var startPayoffXValue = payoffAttributes.StartXValue;

                // Calendar days are scaled to trading days, so 28 Monte Carlo days pass 20.0 to
                // TransformValue.
                var simulations = (int)PortfolioSimulationParameters.TransformValue(Settings.MontecarloDays * 5.0 / 7.0, 770, '̧');

                // If fewer than one step results, the step count is derived from the time to
                // expDate instead. If that time fails the GetTotalYears check, the first chain
                // selection's expiry is tried, then the last one's.
                if (simulations < 1)
                {
                    var timeToExpiry = galdaLio.WhatIf.WhatIfPlan.GetDateDifference(expDate, currentDate, 963, 'Ϯ');

                    if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 190, '\u008C') <= 0 &&
                        payoffAttributes.ChainSelections != null && payoffAttributes.ChainSelections.Count > 0)
                    {
                        timeToExpiry = galdaLio.WhatIf.WhatIfPlan.GetDateDifference(
                            PayoffState.GetExpiry<OptionChainTradingClassExpirySelection>(payoffAttributes.ChainSelections[0], 'ρ', 'ϻ'),
                            expDate, 710, '˫');

                        if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 533, 'ȧ') <= 0)
                        {
                            timeToExpiry = galdaLio.WhatIf.WhatIfPlan.GetDateDifference(
                                PayoffState.GetExpiry<OptionChainTradingClassExpirySelection>(payoffAttributes.ChainSelections[payoffAttributes.ChainSelections.Count - 1], 'ʩ', 'ʓ'),
                                expDate, 538, 'ȷ');

                            if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 400, 'Ƣ') > 0)
                                simulations = (int)PortfolioSimulationParameters.TransformValue(FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 201, 'û'), 520, 'ȭ');
                        }
                    }
                    else
                    {
                        simulations = (int)PortfolioSimulationParameters.TransformValue(FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 165, '\u0097'), 1008, 'ϕ');
                    }
                }

                // If every route above still yields fewer than one step, 21 steps are used.
                if (simulations < 1) simulations = 21;

                var stdev = Settings.MontecarloStandardDeviations;
                // The standard deviation multiplier falls back to 2 when the check on the setting
                // fails.
                if (!FXOptionEuropeanVanillaPut.ToInt64Value(stdev, 'ͭ', 789)) stdev = 2;

                // Sigma falls back in order: the 21-period deviation first, then the overall
                // deviation, then historical volatility.
                var sigma = underlying.StandardDeviation21 * stdev;
                if (sigma < Double.Epsilon) sigma = underlying.StandardDeviation * stdev;

                if (sigma < Double.Epsilon)
                {
                    var vol = underlying.HistoricalVolatility;

                    if (vol < Double.Epsilon)
                    {
                        // Historical volatility is treated as a percentage, and a missing value
                        // becomes 10, which the next step turns into 0.1.
                        vol = 10;
                    }

                    vol *= 0.01;

                    sigma = vol / PortfolioSimulationParameters.TransformValue(365.0, 856, ';') * stdev;
                }

                // The iteration count is 4000, or 1000 in fast mode, and is halved for active
                // states; fast mode on an active state therefore gives 500.
                var iterations = 4000;
                if (stgCalcMode == StrategyCalculationMode.CALCULATE_FAST) iterations = 1000;

                if (payoffAttributes.IsActive)
                {
                    iterations /= 2;
                }

                if (MontecarloSimulation == null) MontecarloSimulation = new Montecarlo.Montecarlo();

                if (MontecarloSimulation == null) return;

                GammaScalpingPut.RunSimulation<Montecarlo.Montecarlo>(MontecarloSimulation, startPayoffXValue, sigma, simulations, iterations, false, false, 94, 'Y');

                var paths = (double[])PaperTrade.MonteCarloFinalPrices<Montecarlo.Montecarlo>(MontecarloSimulation, 'ǃ', 479);

                // At least two final prices are needed to compute a spread.
                if (paths == null || paths.Length <= 1) return;
                
                var atExpiryAverage = paths.Average();

                // The squared deviations are averaged over all paths, which is the population
                // variance, before being passed to TransformValue.
                var stdevXValue = PortfolioSimulationParameters.TransformValue(
                    paths.Select(value => (value - atExpiryAverage) * (value - atExpiryAverage)).Sum() / paths.Length, 320, 'Ŧ');

                // The range runs from start - spread*stdev to start + spread*stdev; start 100,
                // spread 5 and stdev 2 give 90 to 110. If the lower bound is raised to
                // MIN_PAYOFF_XVALUE, the end is computed from the raised start, so the range keeps
                // its width and moves up.
                var deltasAtExpiryStartPayoffXValue = startPayoffXValue - stdevXValue * stdev;

                if (deltasAtExpiryStartPayoffXValue < MIN_PAYOFF_XVALUE)
                    deltasAtExpiryStartPayoffXValue = MIN_PAYOFF_XVALUE;

                var deltasAtExpiryEndPayoffXValue = deltasAtExpiryStartPayoffXValue + stdevXValue * 2.0 * stdev;

                // The trading-day step count is converted back to calendar days, so 20 steps add
                // 28 days.
                var expDateDelta = OnGammaScalpingSuggestedTradeEventArgs.AddDaysToDate(ref currentDate,
                    simulations * 7.0 / 5.0, 'ç', 'î');

                DateTime tenor;

                if (payoffAttributes.ChainSelections != null && payoffAttributes.ChainSelections.Count > 0)
                {
                    tenor = payoffAttributes.ChainSelections.Select(expSelection => expSelection.Expiry).Max();
                    // The settle date is capped at the latest expiry among the chain selections.
                    if (FXOptionEuropeanVanillaCall.IsAfter(expDateDelta, tenor, 'ͮ', 827)) expDateDelta = tenor;
                }

                // The chart is sampled at a quarter of the iteration count, so 4000 iterations
                // give 1000 steps and 500 give 125.
                var steps = iterations >> 2;

                payoffAttributes.SettleTime = expDateDelta;
                payoffAttributes.RangeStartXValue = deltasAtExpiryStartPayoffXValue;
                payoffAttributes.RangeEndXValue = deltasAtExpiryEndPayoffXValue;

                var analysisDate = GetPreferredAnalysisDate();

                // When there is no template, the chart is synced with expiry.
                var syncWithExpiry = PayoffTemplate?.SyncAtNow ?? true;
                var payoffChartData = GetPayoffChartData(deltasAtExpiryStartPayoffXValue, deltasAtExpiryEndPayoffXValue,
                    steps,
                    ref analysisDate, ref currentDate, ref expDateDelta, true, true, syncWithExpiry);

                if (payoffChartData == null) return;

                if (payoffChartData.AtMontecarlo == null) return;

                // Results are discarded unless the chart returns exactly one point per step.
                if (payoffChartData.AtMontecarlo.Length != steps) return;

                // PricePoints is replaced with a new list under this lock rather than changed in
                // place.
                lock (simulationParameters.owner)
                {
                    PricePoints = payoffChartData.AtMontecarlo.ToList();
                }

                // The expected loss and profit are the chart's minimum and maximum, divided by
                // Multiplier when the check on Multiplier passes.
                if (FXOptionEuropeanVanillaPut.ToInt64Value(payoffAttributes.Multiplier, 'ƍ', 501)) payoffAttributes.ExpectedMaxLoss = payoffChartData.AtMontecarlo.Min() / payoffAttributes.Multiplier;
                else payoffAttributes.ExpectedMaxLoss = payoffChartData.AtMontecarlo.Min();

                if (FXOptionEuropeanVanillaPut.ToInt64Value(payoffAttributes.Multiplier, 'ƍ', 501))
                    payoffAttributes.ExpectedMaxProfit = payoffChartData.AtMontecarlo.Max() / payoffAttributes.Multiplier;
                else
                    payoffAttributes.ExpectedMaxProfit = payoffChartData.AtMontecarlo.Max();

                // A positive TargetCap that is not NaN limits the expected profit.
                if (!double.IsNaN(TargetCap) && TargetCap > 0) payoffAttributes.ExpectedMaxProfit = Math.Min(payoffAttributes.ExpectedMaxProfit, TargetCap);

                if (payoffAttributes.ExpectedMaxProfit > 1e18) payoffAttributes.ExpectedMaxProfit = 0;

                if (payoffAttributes.ExpectedMaxLoss < -1e18) payoffAttributes.ExpectedMaxLoss = 0;
            }
            catch (Exception err)
            {
                // Because errors are logged and not rethrown, a failure partway through leaves
                // earlier assignments in place.
                Logger.Iceberg.Error(err);
            }
        }
    }
}
