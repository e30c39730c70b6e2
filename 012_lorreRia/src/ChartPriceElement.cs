using System;

namespace lorreRia
{
    /// <summary>
    /// chart price element
    /// </summary>
    [Serializable]
    public enum ChartPriceElement
    {
        /// <summary>
        /// Values are implicit, so inserting a member shifts later ones.
        /// </summary>
        Last,
        BidAskMedian,
        // named by 009's chart settings forms
        Ask,
        Bid,
    }
}
