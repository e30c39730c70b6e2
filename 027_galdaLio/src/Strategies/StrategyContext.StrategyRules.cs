/*
 * Computes risk statistics for a PayoffState from a Monte Carlo simulation and a list of
 * price-point payoffs that is read under a lock on simulationParameters.owner. ApplyStrategyRules
 * counts the positive entries among the leading PricePoints and stores a clamped percentage in
 * WinProbability. UpdateStateOnDate copies PricePoints and maps each simulated final price onto a
 * slot of that copy across the state's MinimumPrice to MaximumPrice span. From the resulting wins
 * and losses it fills Expectancy, WinLossRatio, KellyScore and ExpectedProfit. KellyScore reads
 * the WinProbability already on the state, so ApplyStrategyRules must run first for the score to
 * reflect the current points.
 */
using Montecarlo;

namespace galdaLio.Strategies
{
    using zalneBex;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using galdaLio.Underlyings;
    using galdaLio.Options;
    using galdaLio.Options.FX;
    using galdaLio.Portfolio;
    using galdaLio.Resources;
    using galdaLio.Hedging;
    using galdaLio.WhatIf;
    using Loader;

    public partial class StrategyContext : IDisposable
    {
        #region Methods

        /// <summary>
        /// Sets state.WinProbability to the percentage of positive payoff values among the first
        /// count PricePoints, changing only members of state.
        /// </summary>
        private void ApplyStrategyRules(ref PayoffState state)
        {
            int count = default, positives = default;

            try
            {
                if (state != null)
                {
                    if (MontecarloSimulation != null)
                    {
                        positives = 0;

                        // A non-positive simulation count leaves WinProbability untouched.
                        count = PortfolioViewSettings.GetSimulationCount(MontecarloSimulation, 392, 'ǻ');

                        if (count > 0)
                        {
                            // PricePoints is read under the shared lock so that the count and the
                            // element reads see the same list.
                            lock (simulationParameters.owner)
                            {
                                if (PricePoints != null)
                                {
                                    // count is replaced by the value GetMinimumValue returns for
                                    // the list size and the simulation count, and the loop reads
                                    // PricePoints only up to that value.
                                    count = UnderlyingFuture.GetMinimumValue(PricePoints.Count, count, 32, 121);

                                    for (int j = 0; j < count; j++)
                                    {
                                        if (PricePoints[j] > 0)
                                        {
                                            positives++;
                                        }
                                    }
                                }
                                else
                                {
                                    // With no price points the probability is set to zero below.
                                    count = 0;
                                }
                            }

                            if (count > 0)
                            {
                                // Example: 130 positive values out of 200 give 65.0.
                                state.WinProbability = (positives / ((double)count)) * 100;
                                // The value is held between 2 and 98. In the else-if chain, a
                                // state with no trades drops to 0 only when the value was not just
                                // raised to 2.
                                if (state.WinProbability > 98)
                                {
                                    state.WinProbability = 98;
                                }
                                if (state.WinProbability < 2)
                                {
                                    state.WinProbability = 2;
                                }
                                else if (state.Trades.Count == 0)
                                {
                                    state.WinProbability = 0;
                                }
                            }
                            else
                            {
                                state.WinProbability = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception e3)
            {
                Logger.Iceberg.Error(e3);
            }
        }

        private void UpdateStateOnDate(ref PayoffState state, DateTime date)
        {
            int wins, losses, iterations, total;
            double winTotal, lossTotal;
            int sampleCount, index;
            double range, scale, finalPrice, ratio, value;
            List<double> samples;

            try
            {
                // This return happens before the inner try is entered, so the finally block does
                // not run and ExpectedProfit keeps its previous value.
                if (state == null || MontecarloSimulation == null)
                {
                    return;
                }

                try
                {
                    // The outputs are reset first so that any early return below leaves zeros, and
                    // the finally block then sets ExpectedProfit from that zero Expectancy.
                    state.KellyScore = 0d;
                    state.WinLossRatio = 0d;
                    state.Expectancy = 0d;

                    wins = 0;
                    losses = 0;
                    winTotal = 0d;
                    lossTotal = 0d;
                    iterations = PortfolioViewSettings.GetSimulationCount(MontecarloSimulation, 262, 'ŵ');

                    if (iterations <= 0)
                    {
                        return;
                    }

                    try
                    {
                        samples = null;

                        try
                        {
                            lock (simulationParameters.owner)
                            {
                                if (PricePoints != null && PricePoints.Count > 0)
                                {
                                    // The points are copied under the lock so that the long loop
                                    // below runs without holding it.
                                    samples = new List<double>(PricePoints);
                                }
                            }
                        }
                        catch (Exception copyError)
                        {
                            // A failed copy is logged and handled like an empty list.
                            samples = null;
                            UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('Ò', 131), copyError, 'Ć', 370);
                        }

                        if (samples == null || samples.Count < 1)
                        {
                            return;
                        }

                        // If either check on the price bounds returns true, the method exits with
                        // the reset values.
                        if (FXOptionEuropeanVanillaPut.ToInt64Value(state.MinimumPrice, '̭', 853)
                            || FXOptionEuropeanVanillaPut.ToInt64Value(state.MaximumPrice, 'ț', 611))
                        {
                            return;
                        }

                        sampleCount = samples.Count;
                        range = state.MaximumPrice - state.MinimumPrice;
                        // scale converts a price distance into slots. Example: with MinimumPrice
                        // 90, MaximumPrice 110 and 200 samples, range is 20 and scale is 10.
                        scale = 1d / (range / sampleCount);

                        for (int k = 0; k < iterations; k++)
                        {
                            finalPrice = OptionFiniteDiffAmericanCall.GetFinalPrice(MontecarloSimulation, k, 249, 186);

                            // Prices at or beyond either bound map to the first or last slot.
                            if (finalPrice <= state.MinimumPrice)
                            {
                                index = 0;
                            }
                            else if (finalPrice >= state.MaximumPrice)
                            {
                                index = sampleCount - 1;
                            }
                            else
                            {
                                // With the numbers above, a final price of 100.5 gives 10.5 × 10 =
                                // 105 before TransformValue and the int cast, and the result is
                                // then kept inside the list's bounds.
                                index = (int)PortfolioSimulationParameters.TransformValue((finalPrice - state.MinimumPrice) * scale, 631, 'ɒ');
                                if (index < 0)
                                {
                                    index = 0;
                                }
                                else if (index >= sampleCount)
                                {
                                    index = sampleCount - 1;
                                }
                            }

                            value = samples[index];
                            // A zero payoff counts as a loss. Losses are summed through
                            // AbsoluteValue.
                            if (value > 0d)
                            {
                                wins++;
                                winTotal += value;
                            }
                            else
                            {
                                losses++;
                                lossTotal += CorrelationTracker.AbsoluteValue(value, 'ȯ', 590);
                            }
                        }
                    }
                    catch (Exception simulationError)
                    {
                        // If the loop fails partway, the error is logged and the statistics are
                        // still computed from the paths counted so far.
                        UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('˱', 672), simulationError, 'ǝ', 425);
                    }

                    // Expectancy is the mean net payoff per path. Example: 130 wins totalling 650
                    // and 70 losses totalling 210 give 440 / 200 = 2.2.
                    state.Expectancy = winTotal - lossTotal;
                    total = wins + losses;
                    if (total != 0)
                    {
                        state.Expectancy = state.Expectancy / total;
                    }
                    else
                    {
                        state.Expectancy = 0d;
                    }

                    // The cap applies only when MaximumExpectancy passes the check, is finite and
                    // is positive. The floor below likewise needs a negative MinimumExpectancy.
                    if (!FXOptionEuropeanVanillaPut.ToInt64Value(state.MaximumExpectancy, 'ǈ', 433)
                        && !CustomMarketSessionTimes.IsInfinite(state.MaximumExpectancy, 'Ʒ', 450)
                        && galdaLio.Resources.Strategy.SignOf(state.MaximumExpectancy, 946, 951) > 0
                        && state.Expectancy > state.MaximumExpectancy)
                    {
                        state.Expectancy = state.MaximumExpectancy;
                    }

                    if (!FXOptionEuropeanVanillaPut.ToInt64Value(state.MinimumExpectancy, 'ˠ', 665)
                        && !CustomMarketSessionTimes.IsInfinite(state.MinimumExpectancy, 'ż', 265)
                        && galdaLio.Resources.Strategy.SignOf(state.MinimumExpectancy, 8, 13) < 0
                        && state.Expectancy < state.MinimumExpectancy)
                    {
                        state.Expectancy = state.MinimumExpectancy;
                    }

                    if (wins != 0)
                    {
                        // From here on, winTotal and lossTotal hold the average win and the
                        // average loss, for example 5 and 3.
                        winTotal /= wins;
                    }
                    if (losses != 0)
                    {
                        lossTotal /= losses;
                    }

                    // ratio stays 0 when the average loss is not above double.Epsilon, and that
                    // also sets KellyScore to 0.
                    if (CorrelationTracker.AbsoluteValue(lossTotal, 'S', 50) > double.Epsilon)
                    {
                        ratio = winTotal / lossTotal;
                    }
                    else
                    {
                        ratio = 0d;
                    }

                    state.WinLossRatio = ratio;
                    if (Math.Abs(ratio) > double.Epsilon)
                    {
                        // This is a Kelly fraction in percent, offset by 100. Example:
                        // WinProbability 65 and ratio 5/3 give (0.65 × 2.667 − 1) / 1.667 = 0.44,
                        // so the score is 144.
                        state.KellyScore = 100d + 100d * ((state.WinProbability / 100d * (ratio + 1d) - 1d) / ratio);
                    }
                    else
                    {
                        state.KellyScore = 0d;
                    }
                }
                finally
                {
                    // The finally block runs on every exit from the inner try, including the early
                    // returns, so ExpectedProfit is recomputed from Expectancy and
                    // PositionMultiplier.
                    state.ExpectedProfit = state.Expectancy * state.PositionMultiplier;
                }
            }
            catch (Exception e3)
            {
                Logger.Iceberg.Error(e3);
            }
        }

        #endregion
    }
}
