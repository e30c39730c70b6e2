/*
 * Builds combined payoff curves for the context's securities. GetCurvePayoffEntryVolatility sums
 * each security's curve, priced at its trades' average entry volatility when that value is usable,
 * and clamps the running total to the payoff-at-expiry cap from settings when one is set. The
 * summed array then goes through spline accumulation, optional exchange-rate conversion and a
 * constant realized cash-flow offset. GetParametricPayoff hands its ranges to
 * GenerateAnalysisPoints while SafeCounter is raised for the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using beeCorrelation;
using galdaLio.Portfolio;
using galdaLio.WhatIf;
using beeUI;

namespace galdaLio
{
    /// <summary>
    /// Strategy Trades Context
    /// </summary>
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns numSteps points sampled between xMin and xMax, or null when numSteps is below 1.
        /// Securities that are null, disposed, without trades, or whose curve is not a double array
        /// of exactly numSteps entries are left out of the sum.
        /// </summary>
        public double[] GetCurvePayoffEntryVolatility(
            double xMin,
            double xMax,
            int numSteps,
            DateTime analysisDate,
            bool showDividends = true,
            bool withRealized = true,
            TradeSelection selection = TradeSelection.ALL,
            bool applyCurrencyConversion = true)
        {
            if (numSteps < 1)
            {
                return null;
            }
            
            var payoff = new double[numSteps];

            double cumulativeRealized = 0;
            if (withRealized)
            {
                // The three plan cache figures are read together while holding the settlement
                // lock. With no plan cache the realized amount stays 0.
                lock (settings.SettlementDataLock())
                {
                    if (PlanCache != null)
                    {
                        cumulativeRealized = PlanCache.CashFlowsRealized - PlanCache.CashFlowsCosts + UserDefinedRealized;
                    }
                }
            }

            // Enumerates a separate list built from securities, so changes to that collection
            // during the loop do not affect this enumeration.
            var balance = new List<Security>(securities);

            double payoffAtExpiryCache = settings.PayoffAtExpiryCache;

            foreach (var item in balance)
            {
                if (item == null)
                {
                    continue;
                }

                if (item.IsDisposed)
                {
                    continue;
                }

                object payoffObj = null;

                double volatility = double.NaN;
                double xMin_ = xMin;
                double xMax_ = xMax;

                if ((item as Security).Trades is null)
                {
                    continue;
                }

                volatility = item.Trades.AverageEntryVolatility;

                // A volatility rejected by Underlying.IsInvalidNumber, or one below
                // double.Epsilon, falls back to the security's ordinary curve pricing.
                if (Underlying.IsInvalidNumber(volatility) || volatility < double.Epsilon)
                {
                    payoffObj = item.GetCurvePayoff(xMin_, xMax_, numSteps, analysisDate, showDividends, selection);
                }
                else
                {
                    payoffObj = item.GetCurvePayoffFixedVolatility(volatility, xMin_, xMax_, numSteps, analysisDate, showDividends, selection);
                }

                if (!(payoffObj is double[]))
                    continue;

                // A curve of a different length would misalign the element-wise sum, so it is
                // skipped.
                if ((payoffObj as double[]).Length != numSteps)
                {
                    continue;
                }

                Vector<double>? previous_values = null;

                if (!Underlying.IsInvalidNumber(payoffAtExpiryCache))
                {
                    // The cap is broadcast into every vector lane, so Vector.Min clamps each point
                    // of the batch.
                    previous_values = new Vector<double>(payoffAtExpiryCache);
                }

                // vector batch summation
                var vectorBatchSize = Vector<double>.Count;
                int i = 0;
                // The strict bound leaves the last batch to the scalar loop. With 4 lanes and
                // numSteps 10, vectors cover indexes 0 to 7 and the scalar loop covers 8 and 9.
                // With numSteps 8, vectors cover 0 to 3 and the scalar loop covers 4 to 7.
                for (; i < numSteps - vectorBatchSize; i += vectorBatchSize)
                {
                    var A = new Vector<double>(payoff, i);
                    var B = new Vector<double>((double[])payoffObj, i);
                    var sum = A + B;

                    if (previous_values.HasValue)
                    {
                        sum = Vector.Min(sum, previous_values.Value);
                    }

                    sum.CopyTo(payoff, i);
                }

                // remaining
                for (; i < numSteps; i++)
                {
                    payoff[i] += (payoffObj as double[])[i];

                    if (!Underlying.IsInvalidNumber(payoffAtExpiryCache))
                    {
                        payoff[i] = Math.Min(payoff[i], payoffAtExpiryCache);
                    }
                }

                // Both inputs have numSteps entries, so Zip yields a fresh array of that length.
                // With a valid cap of 100, a running value of 70 plus a curve value of 50 is held
                // at 100. Without a cap, the values are copied unchanged.
                if (Underlying.IsInvalidNumber(payoffAtExpiryCache))
                {
                    payoff = payoff.Zip(
                         (payoffObj as double[]),
                     (p, o) => p).ToArray();
                }
                else
                {
                    payoff = payoff.Zip(
                         (payoffObj as double[]),
                     (p, o) => Math.Min(p, payoffAtExpiryCache)).ToArray();
                }
            }

            // Spline accumulation and currency conversion act on the summed curve before the
            // realized amount is added, so that amount is not converted.
            AccumulateSplineValues(ref payoff, xMin, xMax, numSteps);

            if (applyCurrencyConversion)
            {
                ApplyExchangeRate(ref payoff, xMin, xMax, numSteps);
            }

            if (withRealized)
            {
                // The same realized amount is added to every point, shifting the curve without
                // changing its shape.
                for (int i = 0; i < numSteps; i++)
                {
                    payoff[i] += cumulativeRealized;
                }
            }

            return payoff;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<AnalysisPointData> GetParametricPayoff(
                  PayoffRange underlyingRange,
                  PayoffRange analysisDateRange,
                  PayoffRange volatilityChangeRange,
                  PayoffRange riskFreeRateChangeRange,
                  PayoffRange foreignRiskFreeRateChangeRate,
                  CancellationTokenSource cts,
                  Action<int, int> actOnNotify,
                  bool applyCurrencyConversion = true)
        {
            // The counter is lowered in finally, so it is restored even when
            // GenerateAnalysisPoints throws.
            SafeCounter.Increment();

            try
            {
                return GenerateAnalysisPoints(
                    underlyingRange,
                    analysisDateRange,
                    volatilityChangeRange,
                    riskFreeRateChangeRange,
                    foreignRiskFreeRateChangeRate,
                    cts,
                    actOnNotify,
                    applyCurrencyConversion);
            }
            finally
            {
                SafeCounter.Decrement();
            }
        }
    }
}
