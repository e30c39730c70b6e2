/*
 * Reacts to the underlying's price for a partial Option security. It stores a settlement price and
 * rebuilds settlement trades, reads the underlying price as a net or last value, reacts to a
 * calculator's alive-state change, and scales delta into notional terms. Every read of
 * m_calculator happens inside m_calculatorLock, entered with a lockTaken flag and released in a
 * finally block only when taken. Settlement trades come from two paths:
 * SetUnderlyingSettlementPrice flattens the position at the bid, and the ExoticAlive handler
 * closes a knocked-out exotic position. The notional methods prefer the underlying's net price and
 * fall back to the base Security when there is no underlying.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using elbeRen;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using Loader;

namespace galdaLio.Options
{
    #region Class Option

    public partial class Option : Security
    {
        #region UnderlyingPrice

        protected virtual void SetUnderlyingSettlementPrice(double underlyingPrice)
        {
            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, '̱', 840))
            {
                return;
            }
            if (CustomMarketSessionTimes.IsInfinite(underlyingPrice, 'ǵ', 384))
            {
                return;
            }
            // Zero and negative prices are ignored, so a settlement price stored here is always
            // positive.
            if (underlyingPrice < double.Epsilon)
            {
                return;
            }
            settlement = underlyingPrice;
            // Runs only after settlement holds the new price.
            GetSettlementResult();
            double bid = this.Bid;
            // The bid is raised to the smallest positive double, so fills below are never zero or
            // negative. For example, a bid of 0 becomes double.Epsilon.
            if (bid < double.Epsilon)
            {
                bid = double.Epsilon;
            }
            if (m_trades == null)
            {
                return;
            }
            if (m_trades.Trades == null)
            {
                return;
            }
            Trade trade = null;
            // Only the first existing settlement trade is found and removed. This keeps a repeated
            // settlement from stacking on top of an earlier one before Flat builds new ones.
            foreach (Trade trade2 in m_trades.Trades)
            {
                if (trade2.OrderSource == OrderSource.SETTLEMENT)
                {
                    trade = trade2;
                    break;
                }
            }
            if (trade != null)
            {
                m_trades.RemoveTrade(trade, false);
            }
            // Flat returns the trades for the settlement source. A null or empty list means there
            // is nothing to fill.
            List<Trade> list = Flat(OrderSource.SETTLEMENT);
            if (list == null)
            {
                return;
            }
            if (list.Count <= 0)
            {
                return;
            }
            foreach (Trade trade3 in list)
            {
                // Each trade is placed as a paper trade before its fill price is set to the
                // adjusted bid.
                trade3.PlacePaperTrading();
                trade3.SetFilledPrice(bid);
            }
        }

        #endregion UnderlyingPrice

        #region WhatIfAnalysis

        protected override void SetWhatIfAnalysis(bool value)
        {
            // Skips the base call when the flag already has this value, so base side effects run
            // only on a real change.
            if (m_whatIfAnalysis == value)
            {
                return;
            }
            base.SetWhatIfAnalysis(value);
        }

        #endregion WhatIfAnalysis

        #region Net underlying price

        private double GetNetUnderlyingPrice()
        {
            double num = double.NaN;
            object calculatorLock = m_calculatorLock;
            bool lockTaken = false;
            try
            {
                FXOptionBinaryPut.EnterLock<object>(calculatorLock, ref lockTaken, 'Ω', 922);
                // This calculator value is used only when there is no underlying, because the
                // underlying's net price overwrites it below.
                num = m_calculator.UnderlyingPrice;
            }
            finally
            {
                if (lockTaken)
                {
                    FXOptionTouchCallWindow.ReleaseMonitor<object>(calculatorLock, 374, 'ĉ');
                }
            }
            if (m_underlying != null)
            {
                double profitLossPrice = m_underlying.GetProfitLossPrice(ProfitLossPrice.THEORETICAL);
                num = m_underlying.GetNetPrice(PortfolioViewMarginsPieChartSettings.GetCurrentTime(801, 769), TradingClass, ExpiryDate, profitLossPrice);
            }
            // A NaN from both sources falls back to the UnderlyingPrice property.
            if (!double.IsNaN(num))
            {
                return num;
            }
            return UnderlyingPrice;
        }

        #endregion Net underlying price

        #region Underlying last

        private double ResolveUnderlyingLast()
        {
            // An attached underlying takes priority over the calculator. Without either, the
            // result is 0.0.
            if (m_underlying != null)
            {
                return m_underlying.Last;
            }
            object calculatorLock = m_calculatorLock;
            bool lockTaken = false;
            try
            {
                FXOptionBinaryPut.EnterLock<object>(calculatorLock, ref lockTaken, 'Ϻ', 969);
                if (m_calculator != null)
                {
                    return m_calculator.UnderlyingPrice;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(calculatorLock);
                }
            }
            return 0.0;
        }

        #endregion Underlying last
        #region ExoticAlive event handlers

        protected virtual void OnExoticAliveChangedHandler(object sender, EventArgs e)
        {
            if (!GetBawFlag())
            {
                return;
            }
            OptionCalc result = sender as OptionCalc;
            if (result == null)
            {
                return;
            }
            object calculatorLock = m_calculatorLock;
            bool lockTaken = false;
            try
            {
                FXOptionBinaryPut.EnterLock<object>(calculatorLock, ref lockTaken, 'ɇ', 628);
                // Events from a calculator other than the current m_calculator are dropped. The
                // comparison runs under the lock so it sees a consistent reference.
                if (result != m_calculator)
                {
                    return;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    FXOptionTouchCallWindow.ReleaseMonitor<object>(calculatorLock, 993, 'Ξ');
                }
            }
            // The trade quantity is the negation of the position, so it closes the position. For
            // example, Quantity 5 gives a trade of -5. A position of near zero exits below.
            double num = 0.0 - Quantity;
            if (CorrelationTracker.AbsoluteValue(num, 'ʀ', 737) < double.Epsilon)
            {
                return;
            }
            // A settlement trade is added only when the option is exotic and knocked out.
            if (!Exotic)
            {
                return;
            }
            if (ExoticAlive)
            {
                return;
            }
            AddTrade(num, TradeLimitPrice.USER_DEFINED_PRICE, 1e-323, OrderSource.SETTLEMENT);
        }

        #endregion ExoticAlive event handlers
        #region Notional delta

        /// <summary>
        /// 
        /// </summary>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
        {
            if (m_underlying == null)
            {
                return base.GetNotionalDelta_AssetCurrency(exchangeRate);
            }
            // Position delta is read before the switch because NORMAL scales it by the net price
            // and PORTFOLIO returns it as is.
            double deltaPositionCurrency = PositionDelta_AssetCurrency;
            DateTime time = m_lastCalcAnalysisDate;
            // A last analysis date of MinValue or MaxValue counts as unset, and the current time
            // is used instead.
            if (Resources.Security.AreEqual(time, DateTime.MinValue, 848, '̃') || Resources.Security.AreEqual(time, DateTime.MaxValue, 254, '\u00AD'))
            {
                time = PortfolioViewMarginsPieChartSettings.GetCurrentTime(608, 576);
            }
            double num = m_underlying.GetNetPrice(time, TradingClass, ExpiryDate, m_underlying.GetProfitLossPrice(ProfitLossPrice.THEORETICAL));
            NotionalMode notionalMode = NotionalMode;
            switch (notionalMode)
            {
                case NotionalMode.NOTIONAL_STRIKE:
                    {
                        if (FXOptionEuropeanVanillaPut.ToInt64Value(Strike, 'ϳ', 907))
                        {
                            // Strike mode divides point value times lot size by the strike. For
                            // example, Delta 0.5, net price 100, PointValue 10, LotSize 1, Strike
                            // 50 and Quantity 2 give 0.5*100*0.2*2 = 20.
                            return Delta * num * (PointValue * LotSize / Strike) * Quantity;
                        }
                        // With the same numbers and no division by strike, the result is
                        // 0.5*10*1*100*2 = 1000.
                        return Delta * PointValue * LotSize * num * Quantity;
                    }

                case NotionalMode.NOTIONAL_NORMAL:
                    return deltaPositionCurrency * num;

                case NotionalMode.NOTIONAL_PORTFOLIO:
                    return deltaPositionCurrency;

                default:
                    return base.GetNotionalDelta_AssetCurrency(exchangeRate);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="notionalDeltaAssetCurrency"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
        {
            if (m_underlying == null)
            {
                return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);
            }
            // The asset-currency value is returned unconverted unless ToInt64Value reports true
            // for the exchange rate.
            if (!FXOptionEuropeanVanillaPut.ToInt64Value(exchangeRate, '}', 5))
            {
                return notionalDeltaAssetCurrency;
            }
            m_underlying.GetNetPrice(PortfolioViewMarginsPieChartSettings.GetCurrentTime(896, 928), TradingClass, ExpiryDate, m_underlying.GetProfitLossPrice(ProfitLossPrice.THEORETICAL));
            switch (NotionalMode)
            {
                default:
                    return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);

                case NotionalMode.NOTIONAL_STRIKE:
                    // Strike and normal modes both convert by multiplying by the exchange rate.
                    // For example, 20 at a rate of 1.1 gives 22.
                    return notionalDeltaAssetCurrency * exchangeRate;

                case NotionalMode.NOTIONAL_NORMAL:
                    return notionalDeltaAssetCurrency * exchangeRate;

                case NotionalMode.NOTIONAL_PORTFOLIO:
                    // Portfolio mode ignores the asset-currency input and the rate, and returns
                    // PositionDelta directly.
                    return PositionDelta;
            }
        }

        #endregion Notional delta
    }
}
#endregion Class Option
