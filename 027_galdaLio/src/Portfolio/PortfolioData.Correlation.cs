/*
 * Gathers historical bar series for the main underlyings of the portfolio's strategies and folds
 * each strategy's risk figures into portfolio-wide totals weighted by correlation. It also answers
 * correlation lookups for Monte Carlo results from the cached pricing state. That cached state,
 * `state.SyncState.Value`, is shared by every method here. The series refresh runs only while it
 * is null, and the other methods read correlation, tolerance and delta data from it. When it or
 * its data is absent, they fall back to neutral values (1.0 for a weight, 0.0 for a volatility).
 * `ActiveCount` guards the refresh so that only one run proceeds at a time.
 */
using System;
using System.Collections.Generic;
using calneVo;
using DataFeed;
using beeCorrelation;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using zalneBex;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        #region PortfolioData Implementation

        /// <summary>
        /// Collects one bar series per underlying name and derives a look-back horizon. It then
        /// hands both to a fresh run state to load.
        /// </summary>
        private void RefreshUnderlyingSeries()
        {
            var runState = new PortfolioRunState();
            runState.Owner = this;

            // Once the pricing cache is populated, there is nothing to refresh.
            if (state.SyncState.Value != null)
            {
                return;
            }

            // The 0-to-1 transition acts as an entry guard. A call made while a refresh is in
            // progress leaves without touching the shared threshold or series.
            if (!ActiveCount.TestAndSet(0, 1))
            {
                return;
            }

            try
            {
                runState.SeriesName = BuildLabel();
                // The threshold is reset before the loop so the notional deltas added below are
                // summed from zero for this run.
                ThresholdValue.Value = 0d;
                runState.SeriesByName = new Dictionary<string, BarSerie>();

                foreach (var strategyEntry in this.Strategies)
                {
                    var accumulator = new NotionalDeltaAccumulator();
                    accumulator.StrategyEntry = strategyEntry;

                    if (accumulator.StrategyEntry.Value == null)
                    {
                        continue;
                    }

                    var strategyMainUnderlying = accumulator.StrategyEntry.Value.UserDefinedMainUnderlying;

                    // Strategies whose main underlying is null or not an `Underlying` contribute
                    // nothing.
                    if (!(strategyMainUnderlying is Underlying))
                    {
                        continue;
                    }

                    var underlying = strategyMainUnderlying;

                    // Only strategies whose underlying name matches the run's label add their
                    // notional delta to the threshold.
                    if (underlying.Name == runState.SeriesName)
                    {
                        ThresholdValue.TestAndSet(value => true, accumulator.AddNotionalDelta);
                    }

                    // Underlyings with no history yet, or still downloading, are skipped so a
                    // partial series is never used.
                    if (underlying.HistoricalData == null || underlying.IsDownloadingData)
                    {
                        continue;
                    }

                    BarSerie strategyBarSerie;
                    if (!runState.SeriesByName.TryGetValue(underlying.Name, out strategyBarSerie))
                    {
                        strategyBarSerie = null;
                    }

                    // When several strategies share an underlying, the dictionary keeps the
                    // longest history seen. A later series replaces the stored one only if it has
                    // more bars.
                    var existingBars = strategyBarSerie != null ? strategyBarSerie.Count : 0;

                    if (underlying.HistoricalData.Count <= existingBars)
                    {
                        continue;
                    }

                    // Series shorter than the portfolio minimum are excluded from the correlation
                    // set.
                    if (underlying.HistoricalData.Count < PortfolioData.MIN_CORRELATION_BARS)
                    {
                        continue;
                    }

                    // The old entry is removed first because `Add` throws on a duplicate key.
                    if (runState.SeriesByName.ContainsKey(underlying.Name))
                    {
                        runState.SeriesByName.Remove(underlying.Name);
                    }

                    runState.SeriesByName.Add(underlying.Name, new BarSerie(underlying.HistoricalData, true));
                }

                // The horizon starts at `int.MaxValue` so the first series sets the minimum.
                runState.Horizon = int.MaxValue;

                foreach (var serieData in runState.SeriesByName)
                {
                    if (serieData.Value == null)
                    {
                        continue;
                    }

                    runState.Horizon = Math.Min(
                        runState.Horizon,
                        serieData.Value.Count);
                }

                // The horizon is half the shortest series, rounded to even, with a floor of 10.
                // For example, a shortest series of 45 bars gives 22.5, which rounds to 22. A
                // shortest series of 15 bars gives 7.5, which rounds to 8 and is lifted to 10.
                // With no series at all, the horizon becomes 1073741824.
                runState.Horizon = (int)Math.Round(runState.Horizon * 0.5);

                if (runState.Horizon < 10)
                {
                    runState.Horizon = 10;
                }

                runState.Load();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown, so the guard in `finally` is still
                // released.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Decrements only while positive, returning the guard to 0 so a later refresh can
                // run.
                ActiveCount.TestAndSet(count => count > 0, count => count - 1);
            }
        }

        /// <summary>
        /// Adds one strategy's figures to the portfolio totals, each scaled by a weight. The weight
        /// is the strategy's average correlation times its value-at-risk share of `dailyPnlHigh`.
        /// </summary>
        private void AccumulateStrategyTotals(StrategyContext context)
        {
            try
            {
                if (context == null)
                {
                    return;
                }
                
                IComparable selectedItem = context.UserDefinedMainUnderlying != null ? context.UserDefinedMainUnderlying.Name : string.Empty;
                
                // The correlation defaults to 1.0, so a missing cache, table or name leaves the
                // strategy unweighted by correlation.
                double correlationValue = 1.0;
                
                var pricingCache = this.state.SyncState.Value;
                
                if (pricingCache?.Correlation != null)
                {
                    var correlationData = pricingCache.Correlation;
                    var averageCorrelationByName = correlationData.AverageCorrelationByName;
                    averageCorrelationByName?.TryGetValue((string)selectedItem, out correlationValue);
                }
                
                // A zero correlation, including one left by a failed lookup, is treated as 1.0 so
                // the strategy is not dropped from the totals.
                if (Math.Abs(correlationValue) < double.Epsilon)
                {
                    correlationValue = 1.0;
                }
                
                // With correlation 0.8, ValueAtRisk 500 and dailyPnlHigh 2000, the weight is 0.8 ×
                // 0.25 = 0.2. When dailyPnlHigh is zero, the ratio part becomes 1.0 to avoid
                // dividing by zero.
                double delta = correlationValue * (Math.Abs(this.dailyPnlHigh) < double.Epsilon ? 1.0 : context.ValueAtRisk / this.dailyPnlHigh);
                
                var maxProfit = context.MaxProfit;
                var maxRisk = context.MaxRisk;
                var montecarloMaxProfit = context.MontecarloMaxProfit;
                var montecarloMaxRisk = context.MontecarloMaxRisk;
                
                // A zero analytic max profit or max risk falls back to the Monte Carlo figure. The
                // Monte Carlo totals themselves always use the raw Monte Carlo values.
                if (Math.Abs(maxProfit) < double.Epsilon)
                {
                    maxProfit = montecarloMaxProfit;
                }
                
                if (Math.Abs(maxRisk) < double.Epsilon)
                {
                    maxRisk = montecarloMaxRisk;
                }
                
                state.MaxProfit += delta * maxProfit;
                state.MaxRisk += delta * maxRisk;
                
                MontecarloMaxProfit += delta * montecarloMaxProfit;
                MontecarloMaxRisk += delta * montecarloMaxRisk;
                
                Delta += delta * context.Delta;
                UnderlyingsDelta += delta * context.UnderlyingsDelta;
                OptionsDelta += delta * context.OptionsDelta;
                UnRealizedDelta += delta * context.UnRealizedDelta;
                
                DeltaPercent += delta * context.DeltaPercent;
                NotionalDelta += delta * context.NotionalDelta;
                
                Commitment += delta * context.Commitment;
                ValueAtRisk += delta * context.ValueAtRisk;
                
                CommitmentLong += delta * context.Commitment_Long;
                CommitmentShort += delta * context.Commitment_Short;
                
                ValueAtRiskLong += delta * context.ValueAtRisk_Long;
                ValueAtRiskShort += delta * context.ValueAtRisk_Short;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Returns a multiplier for an underlying's Monte Carlo results. It returns 1.0 whenever
        /// correlation is disabled, unavailable or zero, or when the lookup throws.
        /// </summary>
        public double GetCorrelationValueForUnderlying(string underlyingName)
        {
            try
            {
                if (!UseCorrelationForMontecarloResults)
                {
                    return 1.0;
                }
                
                var pricingCache = this.state.SyncState.Value;
                
                if (pricingCache == null)
                {
                    return 1.0;
                }
                
                if (pricingCache.Correlation == null)
                {
                    return 1.0;
                }
                
                double value = pricingCache.Correlation.GetValue(underlyingName, this.state.LastError);
                
                if (Math.Abs(value) < double.Epsilon)
                {
                    return 1.0;
                }
                
                // Only the magnitude is used. For example, a correlation of -0.6 with a stored
                // average of 0.5 gives 0.3.
                value = Math.Abs(value);
                
                if (pricingCache.Values == null)
                {
                    return value;
                }
                
                // A name missing from `Values` keeps the correlation unscaled.
                if (!pricingCache.Values.TryGetValue(underlyingName, out double average))
                {
                    average = 1.0;
                }
                
                value *= average;
                
                return value;
            }
            catch
            {
                return 1.0;
            }
        }

        /// <summary>
        /// Returns the cached tolerance as the reference volatility. A result of 0.0 means there is
        /// none: correlation is disabled, the cache is empty, or the lookup failed.
        /// </summary>
        public double GetCorrelationReferenceVolatility()
        {
            try
            {
                if (!UseCorrelationForMontecarloResults)
                {
                    return 0.0;
                }
                
                var pricingCache = this.state.SyncState.Value;
                
                if (pricingCache == null)
                {
                    return 0.0;
                }
                
                if (Math.Abs(pricingCache.Tolerance) < double.Epsilon)
                {
                    return 0.0;
                }
                
                return pricingCache.Tolerance;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Looks up the underlying in the cache's `Deltas` table. An unknown name, a disabled
        /// setting or a missing cache gives 0.0. A null table also ends in 0.0, because the
        /// resulting exception is caught.
        /// </summary>
        public double GetCorrelationVolatilityForUnderlying(string underlyingName)
        {
            try
            {
                if (!UseCorrelationForMontecarloResults)
                {
                    return 0.0;
                }
                
                var pricingCache = this.state.SyncState.Value;
                
                if (pricingCache == null)
                {
                    return 0.0;
                }
                
                double value;
                if (!pricingCache.Deltas.TryGetValue(underlyingName, out value))
                {
                    return 0.0;
                }
                
                return value;
            }
            catch
            {
                return 0.0;
            }
        }
        #endregion
    }
}
