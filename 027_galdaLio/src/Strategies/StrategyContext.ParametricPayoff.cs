/*
 * Exposes a parametric payoff query on StrategyContext that hands all of its work to
 * GenerateAnalysisPoints. The query is counted in activeRequests for as long as that call runs.
 * The count is raised before the call and lowered in a finally block, so it drops back whether the
 * call returns or throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace galdaLio.Strategies
{
    // inside the namespace, so these names bind to galdaLio.Analysis and not to the root-namespace twins of galdaLio
    using galdaLio.Analysis;
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Forwards every argument unchanged and returns the list GenerateAnalysisPoints builds.
        /// Currency conversion is applied unless the caller passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<AnalysisPointData> GetParametricPayoff(PayoffRange underlyingRange,
                                                           PayoffRange analysisDateRange,
                                                           PayoffRange volatilityChangeRange,
                                                           PayoffRange riskFreeRateChangeRange,
                                                           PayoffRange foreignRiskFreeRateChangeRate,
                                                           CancellationTokenSource cts,
                                                           Action<int, int> actOnNotify,
                                                           bool applyCurrencyConversion = true)
        {
            // The increment sits before the try, so a failing Increment never reaches the matching
            // Decrement.
            activeRequests.Increment();
            try
            {
                return GenerateAnalysisPoints(underlyingRange,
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
                // Running in finally keeps the counter balanced when GenerateAnalysisPoints
                // throws, so it never stays raised after an exception.
                activeRequests.Decrement();
            }
        }
    }
}
