/*
 * Mutable holder for one symbol's price fields, with no checks or behavior.
 */
using System;

namespace UiHelpers
{
    sealed class QuoteSnapshot
    {
        /// <summary>
        /// Starts empty rather than null unless a caller assigns null.
        /// </summary>
        public String Symbol = String.Empty;
        public double LastPrice;
        public double HighPrice;
        public double LowPrice;
        public double OpenPrice;
    }
}
