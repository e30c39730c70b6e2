using DataFeed;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        /// <summary>
        /// State record of one chain row (OptionChainRow keeps its element, feed, flags and
        /// greeks here; Context is the lock object of the calculated values).
        /// </summary>
        internal sealed class WhatIfState
        {
            internal object Context;
            internal IDataFeed Feed;
            internal OptionChainElement Element;
            internal bool IsEnabled;
            internal bool IsReady;
            internal double? Target;
            internal double? UpperBound;
            internal double? LowerBound;
            internal double? Tolerance;
            internal double? StepSize;
        }
    }
}
