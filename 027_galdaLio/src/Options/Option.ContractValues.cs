/*
 * Prices an option position and derives per-contract amounts from that price. GetProfitLossPrice
 * picks a quote for the requested price type and falls back to a median chain: mid of bid and ask,
 * then last, ask, bid, then zero. The contract amount and mark-to-market scale that price by point
 * value and lot size. Time value is read from the calculator under m_calculatorLock, with
 * theoreticalQuote used when the value is near zero. A time-value-to-strike percentage can be
 * annualised by compounding over the days left to expiry, and two helpers build display text from
 * symbol, series, strike and expiry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using calneVo;

namespace galdaLio.Options
{
	public partial class Option : Security
	{
        // Methods
        public override double GetProfitLossPrice(ProfitLossPrice priceType)
        {
            // MEDIAN and any unlisted type skip the switch and reach the median chain below. Each
            // branch treats a quote within double.Epsilon of zero as missing and recurses with
            // MEDIAN, so the recursion is only one level deep.
            switch (priceType)
            {
                case ProfitLossPrice.BID:
                    {
                        if (Math.Abs(this.Bid) > double.Epsilon)
                        {
                            return this.Bid;
                        }
                        return this.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                    }
                case ProfitLossPrice.ASK:
                    {
                        if (Math.Abs(this.Ask) > double.Epsilon)
                        {
                            return this.Ask;
                        }
                        return this.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                    }
                case ProfitLossPrice.LAST:
                // PREV_SETTLE is priced from Last here, exactly like LAST.
                case ProfitLossPrice.PREV_SETTLE:
                    {
                        if (Math.Abs(this.Last) > double.Epsilon)
                        {
                            return this.Last;
                        }
                        return this.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                    }
                case ProfitLossPrice.IMPROVE:
                    {
                        // When there are trades, a long quantity is priced at the ask and a short
                        // one at the bid. For example, Quantity 3 with Ask 1.25 gives 1.25. A zero
                        // quantity, missing trades or an empty side fall back to median.
                        if (this.m_trades != null)
                        {
                            double num = this.Quantity;
                            if (num > 0.0)
                            {
                                if (Math.Abs(this.Ask) > double.Epsilon)
                                {
                                    return this.Ask;
                                }
                            }
                            else if (num < 0.0)
                            {
                                if (Math.Abs(this.Bid) > double.Epsilon)
                                {
                                    return this.Bid;
                                }
                            }
                        }
                        return this.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                    }
                case ProfitLossPrice.SHAVE:
                    {
                        // Mirror of IMPROVE: a long quantity is priced at the bid and a short one
                        // at the ask.
                        if (this.m_trades != null)
                        {
                            double num = this.Quantity;
                            if (num > 0.0)
                            {
                                if (Math.Abs(this.Bid) > double.Epsilon)
                                {
                                    return this.Bid;
                                }
                            }
                            else if (num < 0.0)
                            {
                                if (Math.Abs(this.Ask) > double.Epsilon)
                                {
                                    return this.Ask;
                                }
                            }
                        }
                        return this.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                    }
            }
            // Median chain, for example Bid 1.10 and Ask 1.30 give 1.20. With Bid 0 and Last 1.15
            // the result is 1.15. If every quote is empty the result is 0.0.
            if ((Math.Abs(this.Bid) > double.Epsilon) && (Math.Abs(this.Ask) > double.Epsilon))
            {
                return ((this.Bid + this.Ask) / 2.0);
            }
            if (Math.Abs(this.Last) > double.Epsilon)
            {
                return this.Last;
            }
            if (Math.Abs(this.Ask) > double.Epsilon)
            {
                return this.Ask;
            }
            if (Math.Abs(this.Bid) > double.Epsilon)
            {
                return this.Bid;
            }
            return 0.0;
        }

        protected double GetAverageContractAmount(double avgPrice = double.NaN)
        {
            // The NaN default means no average price was given, so the current median price is
            // used.
            if (double.IsNaN(avgPrice) || double.IsInfinity(avgPrice))
            {
                avgPrice = this.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
            }
            // A price that is still zero or negative is replaced by the theoretical price when one
            // exists.
            if (avgPrice < double.Epsilon && this.theoreticalQuote != null)
            {
                avgPrice = this.theoreticalQuote.Price;
            }
            // For example, 1.20 × point value 100 × lot size 1 gives 120.
            return avgPrice * base.PointValue * base.LotSize;
        }

        protected double GetContractTimeValue()
        {
            double val = 0.0;
            // The calculator is shared, so it is read only while holding its lock.
            lock (m_calculatorLock)
            {
                val = m_calculator.TimeValue;
            }
            if (val < double.Epsilon && theoreticalQuote != null)
            {
                val = theoreticalQuote.TimeValue;
            }
            // The time value per unit is scaled to one contract in the same way as the price.
            return val * PointValue * LotSize;
        }

        protected virtual double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            // The base implementation has no break-even and returns zero; derived classes override
            // it.
            return 0.0;
        }

        protected virtual double GetTimeValueStrikeRatio(double timeValue)
        {
            double delta = 0.0;
            if (double.IsNaN(timeValue) || double.IsInfinity(timeValue))
            {
                return 0.0;
            }
            lock (m_calculatorLock)
            {
                // The local named delta actually holds the strike.
                delta = m_calculator.Strike;
            }
            if (delta < double.Epsilon)
            {
                return 0.0;
            }
            // Result is a percentage of strike, for example time value 2 with strike 50 gives 4.
            return timeValue * 100.0 / delta;
        }

        protected double GetTimeValuePriceStrikeRatio(DateTime analysisDate, double ratio = double.NaN)
        {
            if (double.IsNaN(ratio) || double.IsInfinity(ratio))
            {
                return 0.0;
            }
            if (ratio < double.Epsilon)
            {
                return 0.0;
            }
            TimeSpan span = ExpiryDate - analysisDate;
            // Expired options or zero days left return 0, which also keeps the division below from
            // being by zero.
            if (span.TotalDays < double.Epsilon)
            {
                return 0.0;
            }
            var expo = 365.0 / span.TotalDays;
            // Compounds the ratio to a yearly rate. For example, ratio 4 with 73 days left gives
            // expo 5 and (1.04^5 − 1) × 100 ≈ 21.67.
            return (Math.Pow(1 + ratio / 100, expo) - 1) * 100;
        }

        protected override double GetMarkToMarket()
        {
            // Quantity is signed, so short positions give a negative mark-to-market.
            return (GetProfitLossPrice(ProfitLossPrice.MEDIAN) * Quantity * PointValue * LotSize);
        }

        private DateTime GetEffectiveExpiry()
        {
            // DateTime.MinValue is treated as an unset expiry, and the current local time is used
            // instead.
            if (ExpiryDate == DateTime.MinValue)
            {
                return DateTime.Now;
            }
            return ExpiryDate;
        }

        private string BuildOptionName()
        {
            string val = string.Empty;
            Underlying underlying = this.m_underlying;
            if ((underlying != null) && (underlying.Symbol != null))
            {
                val = underlying.Symbol.Symbol;
            }
            // A missing underlying or symbol leaves val empty, so the name then starts with a
            // space. The "0.##" format trims the strike, so 52.50 becomes "52.5" and 50 becomes
            // "50".
            return string.Join(" ", new[] { val, this.Series.ToString(), this.Strike.ToString("0.##", CultureInfo.InvariantCulture), this.ExpiryDate.GetDateAbbreviation() });
        }

        private string BuildDetailText()
        {
            List<string> tc;
            StringBuilder val = new StringBuilder();
            if (Series == OptionSeries.CALL)
            {
                val.Append("C");
            }
            else
            {
                val.Append("P");
            }
            val.Append(Strike.ToString(CultureInfo.InvariantCulture));

            val.Append(' ').Append(ExpiryDate.GetDateAbbreviation());

            // The trading class is appended when there is no chain, or when the chain reports more
            // than one trading class. With one class, or a null list, it is left out.
            OptionChain chain = (m_underlying != null) ? m_underlying.OptionsChain : null;
            if (chain == null)
            {
                val.AppendFormat(Resources.Resources.SymbolTextSVFormat, TradingClass);
            }
            else
            {
                tc = chain.GetTradingClasses();
                if ((tc != null) && (tc.Count > 1))
                {
                    val.AppendFormat(Resources.Resources.SymbolTextSVFormat, TradingClass);
                }
            }
            return val.ToString();
        }
    }
}
