using System;

namespace lorreRia
{
    /// <summary>
    /// Profit Loss Calculation Mode
    /// </summary>
    [Serializable]
    public enum ProfitLossCalcMode
    {
        /// <summary>
        /// calculated on last
        /// </summary>
        PL_Last,
        /// <summary>
        /// calculated on bid ask
        /// </summary>
        PL_BidAsk,
        /// <summary>
        /// The Worst Mode
        /// </summary>
        PL_Worst,
        /// <summary>
        /// The BID mode
        /// </summary>
        PL_Bid,
        /// <summary>
        /// The ASK mode
        /// </summary>
        PL_Ask,
        /// <summary>
        /// The units the watchlist grid's profit/loss menu shows (036 DataManagerUI2 / DataManagerUIVirtual)
        /// </summary>
        None, Ticks, Pips, Percent, Points, Currency,
    }
}
