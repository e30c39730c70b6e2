/*
 * Extends the trading-class and expiry selection, whose constructor arguments pass straight to the
 * base, with an optional threshold read and written through plain accessors.
 */
using System;
using DataFeed;

namespace SymbolGrid
{
    internal sealed class ThresholdSelection : OptionChainTradingClassExpirySelection
    {
        /// <summary>
        /// Starts null, and SetThreshold(null) returns it to that unset state.
        /// </summary>
        private double? threshold;

        public ThresholdSelection(string tradingClass, DateTime expiry) : base(tradingClass, expiry)
        {
        }

        public double? GetThreshold()
        {
            return threshold;
        }

        public void SetThreshold(double? value)
        {
            threshold = value;
        }
    }
}
