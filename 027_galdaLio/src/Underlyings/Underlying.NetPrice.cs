/*
 * Works out the underlying's net price for an analysis date and a final date, choosing by the
 * strategy's moneyness mode between the raw last price, a pricing target's price, put-call parity
 * values and a dividend-adjusted last price. The three-argument GetNetPrice first picks a trading
 * class for the final date, then passes it through the four-argument overload to ResolveNetPrice.
 * ApplyDividendAdjustment is the fallback for most branches and is reached whenever the mode or
 * the parity data cannot decide the price. The residual value prices the payoff at this net price,
 * and realized amounts add the realized dividend totals to the base amounts.
 */
#region using

using calneVo;
using renlaVel;
using elbeRen;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Guid = System.Guid;

#endregion

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
		#region GetPrice

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual double GetNetPrice(DateTime analysisDate,
			DateTime finalDateTime, double lastPrice)
		{
			// tradingClass holds the chain's default as an object and is later read with an
			// as-string cast, so a non-string default becomes null.
			object tradingClass = default, optionChainTradingClassExpirySelectionCollection = default;
			var parityTradingClass = string.Empty;

			// The first source is the parity calculator's selected expiries; the first entry, in
			// enumeration order, whose list contains finalDateTime gives the class.
			if(PutCallParityCalculator != null && PutCallParityCalculator.SelectedExpiries != null)
			{
				foreach(var kvp in PutCallParityCalculator.SelectedExpiries)
				{
					if(kvp.Value != null &&
						kvp.Value.Contains(finalDateTime))
					{
						parityTradingClass = kvp.Key;
						break;
					}
				}
			}

            if(OptionsChain != null)
            {
                tradingClass = OptionsChain.GetDefaultTradingClass();
            }

            // The options chain is searched only when the parity expiries gave no class; a null
            // key from that search skips this block but is caught by the empty check below.
            if(string.Empty == parityTradingClass)
            {
                if(OptionsChain != null)
                {
                    optionChainTradingClassExpirySelectionCollection =
                        OptionsChain.GetTradingClassesAndExpiries();

                    if(optionChainTradingClassExpirySelectionCollection != null)
                    {                       
                        foreach(OptionChainTradingClassExpirySelection expirySelection in 
                            (optionChainTradingClassExpirySelectionCollection as List<OptionChainTradingClassExpirySelection>))
                        {
                            // Expiries are compared for exact equality, so a final date that
                            // differs only in time of day does not match.
                            if(expirySelection.Expiry == finalDateTime)
                            {
                                parityTradingClass = expirySelection.TradingClass;
                                break;
                            }
                        }
                    }
                }            
            }

            // When no class matched finalDateTime, the chain default is used; this can still be
            // null when there is no chain.
            if(string.IsNullOrEmpty(parityTradingClass))
                parityTradingClass = tradingClass as string;

            return GetNetPrice(analysisDate, parityTradingClass,
				finalDateTime, lastPrice);
		}

        double ApplyDividendAdjustment(DateTime analysisDate, DateTime finalDateTime, double lastPrice)
        {
            double price = lastPrice;

            // With a pricing target, the target's own net price, based on its own last price,
            // replaces this calculation, and lastPrice is ignored.
            if(PricingState.Target != null)
            {
                return PricingState.Target.GetNetPrice(analysisDate, finalDateTime, PricingState.Target.GetProfitLossPrice(ProfitLossPrice.LAST));
            }

            // A MinValue final date means there is no horizon, so the price is returned
            // unadjusted.
            if(finalDateTime == DateTime.MinValue)
                return price;

            DateTime time = analysisDate;
            // Sentinel analysis dates are replaced by the current clock time before the date
            // comparison.
            if(time == DateTime.MinValue || time == DateTime.MaxValue)
                time = DateTime.Now;

            // A final date already in the past leaves no dividends to adjust for.
            if(finalDateTime < time)
                return price;

			if(m_dividends != null)
            {
                // The risk-free constant is scaled by 0.01 before use, so a value of 5 is passed
                // as 0.05.
                price = m_dividends.AdjustPrice(price, time, finalDateTime, OptionCalc.DEFAULT_RISK_FREE_RATE * 0.01);
            }

            return price;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual double GetNetPrice(DateTime analysisDate,
			    string tradingClass,
			    DateTime finalDateTime, double lastPrice)
        {
            return ResolveNetPrice(analysisDate, tradingClass, finalDateTime,
                lastPrice);
        }

        double ResolveNetPrice(DateTime analysisDate, string tradingClass,
            DateTime finalDateTime, double lastPrice)
        {
            double price;
            galdaLio.Options.PutCallParity.PutCallParityResults tmpParityVal;

            // Without strategy settings the moneyness mode is unknown, so only the dividend
            // fallback applies.
            if(m_strategy == null || m_strategy.Settings == null)
                return ApplyDividendAdjustment(analysisDate, finalDateTime, lastPrice);

            // The negated comparison also catches zero, negative values and NaN, which are
            // returned unchanged.
            if(!(lastPrice > 0.0))
                return lastPrice;

            switch(m_strategy.Settings.MoneynessMode)
            {
                // The break falls through to the dividend adjustment after the switch.
                case StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS:
                    break;
                case StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS:
                    return lastPrice;

                case StrategyMoneynessMode.FUTURE:
                    if(PricingState.Target != null)
                    {
                        price = PricingState.Target.GetProfitLossPrice(ProfitLossPrice.LAST);

                        // A target last price at or below double.Epsilon is ignored; the fallback
                        // then delegates to the target's net price because the target is set.
                        if(price > double.Epsilon)
                            return price;
                    }
                    return ApplyDividendAdjustment(analysisDate, finalDateTime, lastPrice);

                case StrategyMoneynessMode.PUT_CALL_PARITY:
                case StrategyMoneynessMode.THEORETICAL_DIVIDENDS:
                    // Null or whitespace classes are normalized to the empty string before the
                    // parity lookup.
                    if(string.IsNullOrWhiteSpace(tradingClass))
                    {
                        tradingClass = string.Empty;
                    }

                    // The lookup falls back to dividend adjustment when the calculator is missing,
                    // GetValues returns false, or it yields no result.
                    if(PutCallParityCalculator == null ||
                        !PutCallParityCalculator.GetValues(
                            tradingClass, finalDateTime, out tmpParityVal, out bool _) ||
                        tmpParityVal == null)
                    {
                        return ApplyDividendAdjustment(analysisDate, finalDateTime, lastPrice);
                    }

                    if(tmpParityVal.IsValid)
                        return tmpParityVal.Parity;

                    // With an invalid parity in WHATIF mode, the live last price is shifted by the
                    // stored gap: a last of 100 with a difference of 2 gives 98; otherwise the
                    // invalid Parity is returned as is.
                    if(m_strategy.Settings.WHATIF)
                    {
                        return lastPrice - tmpParityVal.LastToParityDifference;
                    }
                    return tmpParityVal.Parity;

                default:
                    return ApplyDividendAdjustment(analysisDate, finalDateTime, lastPrice);
            }

            return ApplyDividendAdjustment(analysisDate, finalDateTime, lastPrice);
        }

        /// <summary>
        /// The base Last is returned unrounded whenever it differs from zero by more than epsilon;
        /// only the historical last price is rounded to the minimum tick for that price, and 0 is
        /// returned when there is no history.
        /// </summary>
        double ComputeTickRoundedLast()
        {
            double num;
            double tick;

            num = base.Last;

            if(Math.Abs(num) > double.Epsilon)
                return num;

            if(HistoricalData == null)
                return 0.0;

            num = HistoricalData.GetLastPrice();
            tick = GetMinTick(num);

            num = num.RoundTick(tick);
            return num;
        }

        /// <summary>
        /// A positive cached ratio wins; otherwise the result is the mean of the positive ratios of
        /// non-disposed futures, forwards and options, so 0.8 and 1.2 give 1.0, and 1.0 is returned
        /// when there are none.
        /// </summary>
        double ComputeAverageBondsDeltaRatio()
        {
            double tmpValInBond = 0.0;
            int cnt = 0;

            if(m_bondsDeltaRatio > 0.0)
                return m_bondsDeltaRatio;

            #region Futures

            if(Futures2 != null)
            {
                foreach(UnderlyingFuture underlyingFuture in Futures2)
                {

                    if(underlyingFuture != null && !underlyingFuture.IsDisposed)
                    {
                        if(underlyingFuture.m_bondsDeltaRatio > 0.0)
                        {
                            tmpValInBond += underlyingFuture.m_bondsDeltaRatio;
                            cnt++;
                        }
                    }
                }
            }

            #endregion

            #region Forwards

            if(Forwards2 != null)
            {
                foreach(UnderlyingForward underlyingForward in Forwards2)
                {

                    if(underlyingForward != null && !underlyingForward.IsDisposed)
                    {
                        if(underlyingForward.m_bondsDeltaRatio > 0.0)
                        {
                            tmpValInBond += underlyingForward.m_bondsDeltaRatio;
                            cnt++;
                        }
                    }
                }
            }

            #endregion

            #region Options

            if(OptionList != null)
            {
                foreach(var option in OptionList)
                {
                    if(option != null && !option.IsDisposed)
                    {
                        if(option.m_bondsDeltaRatio > 0.0)
                        {
                            tmpValInBond += option.m_bondsDeltaRatio;
                            cnt++;
                        }
                    }
                }
            }

            #endregion

            if(cnt > 0)
            {
                return tmpValInBond / cnt;
            }

            return 1.0;
        }

		#endregion GetPrice

		#region GetResidual, GetAmounts

		protected override double GetResidualValue()
		{
            DateTime finalDateTime;
            DateTime analysisDate;

            // The date from the last calculation is reused unless it is a sentinel, in which case
            // the strategy's preferred date, or else the current time, is used.
            if(m_lastCalcAnalysisDate != DateTime.MinValue &&
                m_lastCalcAnalysisDate != DateTime.MaxValue)
			{
				analysisDate = m_lastCalcAnalysisDate;
			}
			else
			{
				analysisDate = m_strategy?.GetPreferredAnalysisDate()
					?? DateTime.Now;
			}

            // A sentinel expiry defers to the strategy's preferred expiry, or MinValue, which
            // makes the net price skip dividend adjustment.
            if(ExpiryDate != DateTime.MinValue && ExpiryDate != DateTime.MaxValue)
            {
                finalDateTime = ExpiryDate;
            }
            else
            {
                finalDateTime = m_strategy?.GetPreferredExpiryDateTime()
                    ?? DateTime.MinValue;
            }

            var finalPrice = GetNetPrice(analysisDate, finalDateTime,
                GetProfitLossPrice(ProfitLossPrice.LAST));

			// The same net price is passed as both the underlying price and the final price
			// argument of the payoff.
			return GetPayoffAt(finalPrice, finalDateTime, finalPrice, true, TradeSelection.ALL);
		}

        protected override double GetRealized_AssetCurrency()
		{
			double dividendsAsBaseValue = default;

			// Without a dividends object the dividend part stays zero and only the base realized
			// amount is returned.
			if(m_dividends != null)
			{
				dividendsAsBaseValue = m_dividends.
					TotalRealized_AssetCurrency;
			}

            return dividendsAsBaseValue + base.GetRealized_AssetCurrency();
		}

		protected override double GetRealized()
		{
			double dividendsAsBaseValue = default;

			if(m_dividends != null)
			{
				dividendsAsBaseValue = m_dividends.
					TotalRealized;
			}

            return dividendsAsBaseValue + base.GetRealized();
		}

		#endregion GetResidual, GetAmounts
	}
}
