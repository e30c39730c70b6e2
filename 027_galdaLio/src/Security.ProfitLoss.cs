/*
 * Works out a security's prices, profit and loss, hedge amounts, broker costs and currency
 * conversions from its quotes (Bid, Ask, Last), its trade collection and its strategy's exchange
 * information. Most price-based methods call GetProfitLossPrice, which picks a quote by a
 * ProfitLossPrice rule and falls back to other quotes when one is missing. Every method that reads
 * m_trades or m_strategy returns a neutral value (0.0, 1.0 or a default-formatted string) when
 * that object is null. The methods are virtual so derived securities can replace single steps.
 */
namespace galdaLio
{
    using calneVo;
    using beeCorrelation;
    using renlaVel;
    using galdaLio.Hedging;
    using galdaLio.Options;
    using galdaLio.Options.FX;
    using galdaLio.Portfolio;
    using galdaLio.Resources;
    using galdaLio.Strategies;
    using galdaLio.Trades;
    using galdaLio.Underlyings;
    using galdaLio.WhatIf;
    using DataFeed;
    using DevComponents.DotNetBar;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Base class for securities. 
    /// </summary>
    public partial class Security : IDisposable
    {
        #region Methods:
        /// <summary>
        /// Counts decimal places by raising the tick by powers of ten until the fractional part is
        /// at most 1E-07, for example 0.25 gives 2.5 at one digit and 25 at two, so it returns 2.
        /// If no power up to 10^15 passes, the loop ends and returns 16; a negative tick stops at 0
        /// because the truncated remainder is negative.
        /// </summary>
        protected virtual int GetDecimalDigits(double tick = Double.NaN)
        {
            // When this check on the tick passes, the security's own minimum tick is used instead.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(tick, 'ǝ', 420))
            {
                tick = GetMinTick();
            }
            int result;
            for (result = 0; result <= 15; result++)
            {
                double d = tick * Math.Pow(
                    10.0,
                    result);
                int num = (int)d;
                if (d - num > 1E-07)
                {
                    continue;
                }
                break;
            }
            return result;
        }

        public virtual double GetExpiryDays(DateTime analysisDate) => (m_expiryDate - analysisDate).TotalDays;

        public virtual double GetCommitment()
        {
            return 0.0;
        }

        /// <summary>
        /// With no trades there is nothing to value, so unrealized profit is 0.
        /// </summary>
        protected virtual double GetUnRealized(double price = double.NaN)
        {
            if (m_trades == null)
            {
                return 0.0;
            }
            if (FXOptionEuropeanVanillaPut.ToInt64Value(price, '\u0094', 237))
            {
                price = GetProfitLossPrice();
            }
            // The trade collection is recalculated at the chosen price first, and only then is its
            // asset-currency result read.
            m_trades.CalculateUnRealized(price);
            return m_trades.UnRealized_AssetCurrency;
        }

        protected virtual double GetAmountToHedge(double price = double.NaN)
        {
            if (FXOptionEuropeanVanillaPut.ToInt64Value(price, 'Ę', 353))
            {
                price = GetProfitLossPrice();
            }
            // Scales the price by m_correctionQuantity, LotSize and PointValue, for example price
            // 50, correction 2, lot 100 and point value 1 gives 10000.
            return price * m_correctionQuantity * LotSize * PointValue;
        }

        protected virtual double GetRealized_AssetCurrency()
        {
            if (m_trades != null)
            {
                return m_trades.Realized_AssetCurrency;
            }
            return 0.0;
        }

        protected virtual double GetRealized()
        {
            if (m_trades != null)
            {
                return m_trades.Realized;
            }
            return 0.0;
        }

        protected virtual double GetTotalBrokerCosts()
        {
            if (m_trades == null)
            {
                return 0.0;
            }
            if (m_trades.Trades == null)
            {
                return 0.0;
            }
            double num = 0.0;
            // Null entries in the trade list are skipped rather than failing the sum.
            using (IEnumerator<galdaLio.Trades.Trade> enumerator = m_trades.Trades.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    galdaLio.Trades.Trade current = enumerator.Current;
                    if (current == null)
                    {
                        continue;
                    }
                    num += current.BrokerCosts;
                }
                return num;
            }
        }

        /// <summary>
        /// Quotes whose magnitude is at most double.Epsilon count as missing. ASK, BID, MARKET and
        /// AVERAGE fall back to LAST, and LAST falls back to MEDIAN. MEDIAN never recurses, so the
        /// chain always ends and returns 0.0 when no quote exists.
        /// </summary>
        public virtual double GetProfitLossPrice(
            ProfitLossPrice priceType)
        {
            double quantity;
            double quantity2;
            switch (priceType)
            {
                case ProfitLossPrice.ASK:
                    if (Math.Abs(Ask) > double.Epsilon)
                    {
                        return Ask;
                    }
                    return GetProfitLossPrice(ProfitLossPrice.LAST);
                case ProfitLossPrice.BID:
                    if (Math.Abs(Bid) > double.Epsilon)
                    {
                        return Bid;
                    }
                    return GetProfitLossPrice(ProfitLossPrice.LAST);
                case ProfitLossPrice.MEDIAN:
                    // The midpoint is used only when both sides are quoted; otherwise Last, Ask
                    // and Bid are tried in that order.
                    if (Math.Abs(Bid) > double.Epsilon && Math.Abs(Ask) > double.Epsilon)
                    {
                        return (Bid + Ask) * 0.5;
                    }
                    if (Math.Abs(Last) > double.Epsilon)
                    {
                        return Last;
                    }
                    if (Math.Abs(Ask) > double.Epsilon)
                    {
                        return Ask;
                    }
                    if (Math.Abs(Bid) > double.Epsilon)
                    {
                        return Bid;
                    }
                    return 0.0;
                // A long position (Quantity above zero) is priced at Bid and a short one at Ask. A
                // flat position or one with no trades uses LAST.
                case ProfitLossPrice.MARKET:
                    if (m_trades == null)
                    {
                        return GetProfitLossPrice(ProfitLossPrice.LAST);
                    }
                    quantity = Quantity;
                    if (quantity > 0.0)
                    {
                        if (Math.Abs(Bid) > double.Epsilon)
                        {
                            return Bid;
                        }
                        return GetProfitLossPrice(ProfitLossPrice.LAST);
                    }
                    if (quantity < 0.0)
                    {
                        if (Math.Abs(Ask) > double.Epsilon)
                        {
                            return Ask;
                        }
                        return GetProfitLossPrice(ProfitLossPrice.LAST);
                    }
                    return GetProfitLossPrice(ProfitLossPrice.LAST);
                // This is the mirror image of MARKET: long positions take Ask and short positions
                // take Bid.
                case ProfitLossPrice.AVERAGE:
                    if (m_trades == null)
                    {
                        return GetProfitLossPrice(ProfitLossPrice.LAST);
                    }
                    quantity2 = Quantity;
                    if (quantity2 > 0.0)
                    {
                        if (Math.Abs(Ask) > double.Epsilon)
                        {
                            return Ask;
                        }
                        return GetProfitLossPrice(ProfitLossPrice.LAST);
                    }
                    if (quantity2 < 0.0)
                    {
                        if (Math.Abs(Bid) > double.Epsilon)
                        {
                            return Bid;
                        }
                        return GetProfitLossPrice(ProfitLossPrice.LAST);
                    }
                    return GetProfitLossPrice(ProfitLossPrice.LAST);
                case ProfitLossPrice.LAST:
                default:
                    if (Math.Abs(Last) > double.Epsilon)
                    {
                        return Last;
                    }
                    return GetProfitLossPrice(ProfitLossPrice.MEDIAN);
            }
        }

        /// <summary>
        /// Uses the security's configured ProfitLossPriceType.
        /// </summary>
        protected virtual double GetProfitLossPrice() => (GetProfitLossPrice(ProfitLossPriceType));

        /// <summary>
        /// Applies one percent of Last to Delta times PositionMultiplier, for example delta 0.5,
        /// multiplier 10 and Last 200 gives 10.
        /// </summary>
        protected virtual double GetDeltaPercent(DateTime analysisDate) => (Delta * PositionMultiplier * (Last * 0.01));

        protected virtual double GetResidualValue() => (0.0);

        /// <summary>
        /// Always values at Last (with its MEDIAN fallback), whatever ProfitLossPriceType is set,
        /// for example Last 10, Quantity 5, PointValue 2 and LotSize 100 gives 10000.
        /// </summary>
        protected virtual double GetMarkToMarket() => 
            (GetProfitLossPrice(ProfitLossPrice.LAST) * Quantity * PointValue * LotSize);

        protected virtual void SetWhatIfAnalysis(bool value)
        {
            if (m_whatIfAnalysis == value)
            {
                return;
            }
            m_whatIfAnalysis = value;
        }

        protected virtual double GetPendingDeltaPercent()
        {
            if (m_trades == null)
            {
                return 0.0;
            }
            if (m_trades.Trades == null)
            {
                return 0.0;
            }
            // Adds the request quantities of only those trades that pass IsTradeIncomplete.
            double num = Enumerable.Sum(Enumerable.Select<galdaLio.Trades.Trade, double>(Enumerable.Where<galdaLio.Trades.Trade>(m_trades.Trades, ValueSelectors.Instance.IsTradeIncomplete), ValueSelectors.Instance.GetTradeRequestQuantity));
            // A sum that is effectively zero returns exactly 0 rather than a tiny scaled value.
            if (Math.Abs(num) < double.Epsilon)
            {
                return 0.0;
            }
            return num * PointValue * LotSize;
        }

        /// <summary>
        /// Falls back to 1.0, meaning no conversion, when there is no strategy or when the check on
        /// the rate fails. A strategy without MonetaryExchangeInfo leaves the rate at 0.0 before
        /// that check.
        /// </summary>
        public virtual double GetStrategyCurrencyExchangeRate()
        {
            double num = 0.0;
            if (m_strategy == null)
            {
                return 1.0;
            }
            if (m_strategy.MonetaryExchangeInfo != null)
            {
                num = m_strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            }
            if (!FXOptionEuropeanVanillaPut.ToInt64Value(num, 'Ϙ', 928))
            {
                return 1.0;
            }
            return num;
        }

        public virtual double ConvertToStrategyCurrency(double v) => (v * GetStrategyCurrencyExchangeRate());

        /// <summary>
        /// Divides by the same rate that ConvertToStrategyCurrency multiplies by, so the two undo
        /// each other. A rate that is effectively zero leaves the value unchanged to avoid dividing
        /// by zero.
        /// </summary>
        public virtual double ConvertToSecurityCurrency(double v)
        {
            if (Math.Abs(GetStrategyCurrencyExchangeRate()) > double.Epsilon)
            {
                return (v / GetStrategyCurrencyExchangeRate());
            }
            return (v);
        }

        /// <summary>
        /// When there is no strategy or no exchange information, the value is formatted with the
        /// security's own CurrencySymbol. Otherwise the strategy's exchange information formats it.
        /// </summary>
        public virtual string GetStrategyCurrencyString(double v)
        {
            if (m_strategy == null)
            {
                return FXOptionFendetixBlackScholesCall.FormatCurrency(v, CurrencySymbol, 221, 'ç');
            }
            if (m_strategy.MonetaryExchangeInfo == null)
            {
                return FXOptionFendetixBlackScholesCall.FormatCurrency(v, CurrencySymbol, 221, 'ç');
            }
            return m_strategy.MonetaryExchangeInfo.GetCurrencyString(v, CurrencySymbol);
        }

        protected virtual double GetNotionalDelta_AssetCurrency(double exchangeRate)
        {
            // For a currency cross the position delta is returned as it is, without multiplying by
            // a price.
            if (this is UnderlyingCurrencyCross)
            {
                return PositionDelta;
            }
            // Converts the asset-currency position delta into a notional amount at the Last price.
            return PositionDelta_AssetCurrency * GetProfitLossPrice(ProfitLossPrice.LAST);
        }

        protected virtual double GetNotionalDelta(
            double notionalDeltaAssetCurrency,
            double exchangeRate)
        {
            if (this is UnderlyingCurrencyCross)
            {
                return PositionDelta;
            }
            // Converts the asset-currency notional into the other currency by multiplying by the
            // given rate.
            return notionalDeltaAssetCurrency * exchangeRate;
        }

        public virtual double GetAmountByPriceQuantity(
            double price,
            double quantity)
        {
            // Symbols flagged UseAmountAsQuantity already express quantity as an amount, so it is
            // returned without price or contract scaling.
            if (m_symbol != null && m_symbol.UseAmountAsQuantity)
            {
                return quantity;
            }
            return price * quantity * PointValue * LotSize;
        }
        #endregion Methods
    }
}
