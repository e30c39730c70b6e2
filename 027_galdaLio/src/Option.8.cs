/*
 * Chooses the per-unit price used to value an option position and turns prices into contract-level
 * amounts and ratios. Both GetProfitLossPrice overloads use the same fallback ladder. A requested
 * price type falls back to the HighLow case, which tries the mid, then Last, then Ask, then Bid,
 * and finally returns zero. The five-argument overload also returns zero outside the session and
 * skips any side flagged as expired. The amount helpers and GetMarkToMarket multiply a price by
 * PointValue and LotSize. The ratio helpers express time value as a percent of strike and compound
 * that percent over a year.
 */
using System;
using elbeRen;
using beeTheoreticals;
using Newtonsoft.Json;
using static galdaLio.Security;
using static DataFeed.ProfitLossPrice;

namespace galdaLio
{
    public partial class Option : Security
    {
        #region Private methods

        /// <summary>
        /// Every fallback passes the expiry flags through unchanged, so an excluded side stays
        /// excluded. The recursion always ends: other cases recurse only into HighLow or
        /// WeightedAverage, WeightedAverage recurses only into HighLow, and HighLow never recurses.
        /// </summary>
        protected double GetProfitLossPrice(DataFeed.ProfitLossPrice priceType, bool inSession, bool bidExpired, bool askExpired, bool lastExpired)
        {
            // Outside the session the result is zero, even when quotes exist.
            if (!inSession)
                return 0d;

            switch (priceType)
            {
                // --- quote data ---
                case DataFeed.ProfitLossPrice.Bid:
                    // A bid of zero or below counts as absent, so the request falls back to
                    // HighLow.
                    if (Bid > double.Epsilon && !bidExpired)
                        return Bid;

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                case DataFeed.ProfitLossPrice.Ask:
                    if (Ask > double.Epsilon && !askExpired)
                        return Ask;

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                case DataFeed.ProfitLossPrice.HighLow:
                    // The mid is used only when both sides are live, for example Bid 1.20 and Ask
                    // 1.30 give 1.25. Otherwise Last, Ask and Bid are tried in that order.
                    if (Bid > double.Epsilon && Ask > double.Epsilon && !bidExpired && !askExpired)
                        return (Bid + Ask) / 2;

                    if (Last > double.Epsilon && !lastExpired)
                        return Last;

                    if (Ask > double.Epsilon && !askExpired)
                        return Ask;

                    if (Bid > double.Epsilon && !bidExpired)
                        return Bid;

                    return 0d;

                // When trades are present, a long position (positive Quantity) is priced at Ask
                // and a short one at Bid. A flat position, a missing side, or a null m_trades
                // falls back to HighLow.
                case DataFeed.ProfitLossPrice.ReverseMarkToMarket:
                    if (m_trades == null)
                        return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                    double quantity = Quantity;
                    if (quantity > 0)
                        return Ask > double.Epsilon && !askExpired ? Ask : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                    if (quantity < 0)
                        return Bid > double.Epsilon && !bidExpired ? Bid : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                // Quantity is checked only when m_trades is null: a long position is priced at Bid
                // and a short one at Ask. When trades are present, the request goes to
                // WeightedAverage, which here means Last and then HighLow.
                case DataFeed.ProfitLossPrice.MarkToMarket:
                    if (m_trades == null)
                    {
                        double q = Quantity;
                        if (q > 0)
                            return Bid > double.Epsilon && !bidExpired ? Bid : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                        if (q < 0)
                            return Ask > double.Epsilon && !askExpired ? Ask : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);

                        return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);
                    }

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.WeightedAverage, inSession, bidExpired, askExpired, lastExpired);

                // --- trade data ---
                case DataFeed.ProfitLossPrice.Last:
                case DataFeed.ProfitLossPrice.WeightedAverage:
                default:
                    // Math.Abs lets a negative Last through here. HighLow, by contrast, requires
                    // Last to be above epsilon.
                    if (Math.Abs(Last) > double.Epsilon && !lastExpired)
                        return Last;

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow, inSession, bidExpired, askExpired, lastExpired);
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Gets price measure quote based upon price expiration policies.
        /// </summary>
        public override double GetProfitLossPrice(DataFeed.ProfitLossPrice priceType)
        {
            // Uses the same ladder as the private overload but has no session or expiry checks.
            switch (priceType)
            {
                case DataFeed.ProfitLossPrice.Bid:
                    return Bid > double.Epsilon ? Bid : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                case DataFeed.ProfitLossPrice.Ask:
                    return Ask > double.Epsilon ? Ask : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                case DataFeed.ProfitLossPrice.HighLow:
                    if (Bid > double.Epsilon && Ask > double.Epsilon)
                        return (Bid + Ask) / 2;

                    if (Last > double.Epsilon)
                        return Last;

                    if (Ask > double.Epsilon)
                        return Ask;

                    if (Bid > double.Epsilon)
                        return Bid;

                    return 0;

                case DataFeed.ProfitLossPrice.ReverseMarkToMarket:
                    if (m_trades == null)
                        return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                    double quantity = Quantity;
                    if (quantity > 0)
                        return Ask > double.Epsilon ? Ask : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                    // Unlike the other cases, this Bid test uses Math.Abs, so a short position can
                    // be priced at a negative bid.
                    if (quantity < 0)
                        return Math.Abs(Bid) > double.Epsilon ? Bid : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                case DataFeed.ProfitLossPrice.MarkToMarket:
                    if (m_trades == null)
                    {
                        double q = Quantity;
                        if (q > 0)
                            return Bid > double.Epsilon ? Bid : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                        if (q < 0)
                            return Ask > double.Epsilon ? Ask : GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

                        return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);
                    }

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.WeightedAverage);

                case DataFeed.ProfitLossPrice.Last:
                case DataFeed.ProfitLossPrice.WeightedAverage:
                default:
                    if (Math.Abs(Last) > double.Epsilon)
                        return Last;

                    return GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);
            }
        }

        /// <summary>
        /// Gets avg. contract amount = lotsize * pointvalue * avg price.
        /// </summary>
        protected double GetAverageContractAmount(double avgPrice = double.NaN)
        {
            // NaN or infinity, including the default argument, means the HighLow price is used
            // instead.
            if (double.IsNaN(avgPrice) || double.IsInfinity(avgPrice))
                avgPrice = GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow);

            // If the price is still not positive, a value is read from theoreticalQuote when one
            // exists.
            if (avgPrice < double.Epsilon && theoreticalQuote != null)
                avgPrice = UnderlyingCurrencyCross.ReadQuotationMetric(theoreticalQuote, '\u0097', 221);

            // For example, price 2.5 with PointValue 10 and LotSize 100 gives 2500.
            return avgPrice * PointValue * LotSize;
        }

        /// <summary>
        /// Gets contract time value amount.
        /// </summary>
        protected double GetContractTimeValue()
        {
            double timeValue = 0;
            // Calculator's Ot is preferred. theoreticalQuote.TimeValue is used when Ot is missing
            // or not positive. With neither source, the amount is zero.
            if (Calculator != null)
                timeValue = Calculator.Ot;

            if (timeValue < double.Epsilon && theoreticalQuote != null)
                timeValue = theoreticalQuote.TimeValue;

            return timeValue * PointValue * LotSize;
        }

        /// <summary>
        /// Gets contract break even point.
        /// </summary>
        protected virtual double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            // The base version always returns zero and ignores avgPrice. Derived classes may
            // override it.
            double breakEvenPoint = 0;
            return breakEvenPoint;
        }

        /// <summary>
        /// Gets time value / strike ratio.
        /// </summary>
        protected virtual double GetTimeValueStrikeRatio(double timeValue)
        {
            if (double.IsNaN(timeValue) || double.IsInfinity(timeValue))
                return 0;

            // Returns zero when there is no calculator or its Ot is not positive, even if the
            // timeValue argument is nonzero.
            if (Calculator == null || Calculator.Ot < double.Epsilon)
                return 0;

            // Gives the time value as a percent of strike, for example 0.5 against strike 50 gives
            // 1.
            return timeValue * 100 / Calculator.Strike;
        }

        /// <summary>
        /// Normalizes annual ratio against the number of days to expiry.
        /// </summary>
        protected double GetTimeValuePriceStrikeRatio(DateTime analysisDate, double ratio = double.NaN)
        {
            // A ratio that is not positive or not finite yields zero.
            if (double.IsNaN(ratio) || double.IsInfinity(ratio) || ratio < double.Epsilon)
                return 0;

            var dte = ExpiryDate - analysisDate;
            // Returns zero on or after expiry, which also keeps the next division away from zero
            // days.
            if (dte.TotalDays < double.Epsilon)
                return 0;

            // year is the number of periods of this length in a year. For example, 73 days gives
            // 5, and a 1 percent ratio then gives (1.01^5 - 1) * 100, about 5.10.
            double year = 365 / dte.TotalDays;
            return (Math.Pow(1 + ratio / 100, year) - 1) * 100;
        }

        protected override double GetMarkToMarket()
        {
            // Always uses the HighLow price, with no session or expiry checks. The sign follows
            // Quantity, so mid 1.25, Quantity -2, PointValue 1 and LotSize 100 give -250.
            double markToMarket = GetProfitLossPrice(DataFeed.ProfitLossPrice.HighLow) * Quantity * PointValue * LotSize;

            return markToMarket;
        }

        #endregion
    }
}
