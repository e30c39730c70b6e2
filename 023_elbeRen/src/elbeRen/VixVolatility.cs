/*
 * Holds one option quote per strike and series. The VIX-style volatility request is passed
 * unchanged to VixVarianceCalculator.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using OptionPricing;

namespace elbeRen
{
    public static class VixVolatility
    {
        /// <summary>
        /// One quoted option: strike, series and market price, as fed to the VIX-style calculation.
        /// </summary>
        public class OptionMarketData
        {
            public double Strike { get; set; }
            public OptionSeries Series { get; set; }
            public double Price { get; set; }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double CalculateVixLikeVolatility(List<OptionMarketData> options, double timeToExpiry, double riskFreeRate) => VixVarianceCalculator.ComputeVixVolatility(options, timeToExpiry, riskFreeRate);
    }
}
