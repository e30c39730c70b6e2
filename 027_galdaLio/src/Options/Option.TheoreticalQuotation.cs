/*
 * Prices an option from an underlying value and keeps its theoretical quotes in step, and also
 * supplies residual value, contract exercise value and profit/loss prices.
 * UpdateTheoreticalQuotation runs a pricing calculator with the given value as its underlying
 * price, rounds the result, and pushes it to the ask, bid and last handlers and fields. It then
 * refreshes the stored theoretical quote. GetProfitLossPrice picks a live quote by price type and
 * falls back to the median rule when that quote is missing or expired.
 */
using DataFeed;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeTheoreticals;
using System;
using System.Linq;

namespace galdaLio.Options
{
	public partial class Option : Security
	{
		private void UpdateTheoreticalQuotation(double strike)
		{
			// NaN, zero, negative and values above 20000 return without touching any quote or
			// field.
			if (double.IsNaN(strike) || strike < double.Epsilon || strike > 20000.0)
				return;

			try
			{
				using (OptionCalc expression = CreateOptionCalcCopy())
				{
					// A null calculator skips pricing, but the stored theoretical quote below is
					// still refreshed.
					if (expression != null)
					{
						// The strike argument is used here as the underlying price for the
						// calculation.
						expression.UnderlyingPrice = strike;
						FX.FXOptionCallWindowBarrierUpIn.SetCalcEnabled(expression, true, '\u015A', 359);
						var theoretical = PutCallParity.PutCallParity.RoundValue(expression.Price, GetDecimalDigits(GetMinTick(expression.Price)), 759, 659);
						OnSettingTheoreticalAskPrice?.Invoke(theoretical);
						OnSettingTheoreticalBidPrice?.Invoke(theoretical);
						OnSettingTheoreticalLastPrice?.Invoke(theoretical);
						// All three fields get the same rounded value that was sent to the
						// handlers.
						m_lightAsk = m_lightBid = m_lightLast = theoretical;
					}
				}

				var item = GetTheoreticalQuotation(strike);

				// The first call stores the new item; later calls copy into the existing instance,
				// so the reference stays the same.
				if (theoreticalQuote == null)
					theoreticalQuote = item;
				else
					theoreticalQuote.CopyFrom(item);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed, so the handlers and fields may already be
				// updated while the stored quote is not.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		protected virtual double GetSettlementResult() => .0;

		protected virtual OptionMoneyness GetMoneyness(DateTime analysisDate) => OptionMoneyness.ATM;

		protected virtual double GetBreakEvenPoint() => .0;

		protected virtual void SetStrike(double value) { }

		protected override double GetResidualValue()
		{
			if (m_underlying == null)
				return .0;

			var analysisDate = m_lastCalcAnalysisDate;

			// MinValue and MaxValue both count as no recorded date and fall back to the strategy's
			// preferred date, or the current time.
			if (analysisDate == DateTime.MinValue)
				analysisDate = m_strategy?.GetPreferredAnalysisDate() ?? DateTime.Now;
			else if (analysisDate == DateTime.MaxValue)
				analysisDate = m_strategy?.GetPreferredAnalysisDate() ?? DateTime.Now;

			var netPrice = m_underlying.GetNetPrice(analysisDate, TradingClass, ExpiryDate, m_underlying.Last);

			return GetPayoffAt(netPrice, ExpiryDate, netPrice, true, TradeSelection.ALL);
		}

		protected virtual double GetContractExerciseValue()
		{
			// Each of these guards returns the plain notional; only the case that passes all of
			// them reaches the net-price step.
			if (m_underlying == null)
				return this.PointValue * this.LotSize * this.Strike;
			else if (m_strategy == null)
				return this.PointValue * this.LotSize * this.Strike;
			else if (m_strategy.MonetaryExchangeInfo == null)
				return this.PointValue * this.LotSize * this.Strike;
			else if (m_strategy.MonetaryExchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.UNDERLYING)
				return this.PointValue * this.LotSize * this.Strike;
			else if (m_strategy.MonetaryExchangeInfo.UnderlyingID != m_underlying.ID)
				return this.PointValue * this.LotSize * this.Strike;
			else if (m_underlying.SecurityType == SecurityType.UNDERLYING_FUTURE)
				return this.PointValue * this.LotSize * this.Strike;

			var value = this.PointValue * this.LotSize * this.Strike;
			var netPrice = m_underlying.GetNetPrice(DateTime.Now, TradingClass, ExpiryDate, m_underlying.Last);

			// Example: point value 1, lot size 100 and strike 50 give 5000; with a net price of 4
			// and a true check, the result is 1250.
			if (FX.FXOptionEuropeanVanillaPut.ToInt64Value(netPrice, '\u00DC', 164))
				return value / netPrice;
			else
				return value;
		}

		/// <summary>
		/// A quote counts only when its absolute value exceeds epsilon and it is not expired;
		/// outside the session the result is always 0.
		/// </summary>
		protected double GetProfitLossPrice(ProfitLossPrice priceType, bool inSession, bool bidExpired, bool askExpired, bool lastExpired)
		{
			if (!inSession)
				return 0.0;

			switch (priceType)
			{
				case ProfitLossPrice.BID:
					{
						if (Math.Abs(this.Bid) > double.Epsilon && !bidExpired)
							return this.Bid;

						break;
					}

				case ProfitLossPrice.ASK:
					{
						if (Math.Abs(Ask) > double.Epsilon && !askExpired)
							return Ask;

						break;
					}

				case ProfitLossPrice.LAST:
					{
						if (Math.Abs(Last) > double.Epsilon && !lastExpired)
							return Last;

						break;
					}

				case ProfitLossPrice.MEDIAN:
					{
						// Example: bid 1.0 and ask 1.2 give 1.1.
						if (Math.Abs(this.Bid) > double.Epsilon && Math.Abs(Ask) > double.Epsilon && !bidExpired && !askExpired)
							return (this.Bid + Ask) / 2.0;
						else if (Math.Abs(Last) > double.Epsilon && !lastExpired)
							return Last;
						else if (Math.Abs(Ask) > double.Epsilon && !askExpired)
							return Ask;
						else if (Math.Abs(this.Bid) > double.Epsilon && !bidExpired)
							return this.Bid;
						else
							return 0.0;
					}

				case ProfitLossPrice.IMPROVE:
					{
						if (m_trades == null)
							break;

						// A long position uses the ask and a short one the bid; a zero quantity
						// falls through to the median rule.
						if (Quantity > 0)
						{
							if (Math.Abs(Ask) > double.Epsilon && !askExpired)
								return Ask;
						}
						else if (Quantity < 0)
						{
							if (Math.Abs(this.Bid) > double.Epsilon && !bidExpired)
								return this.Bid;
						}

						break;
					}

				case ProfitLossPrice.SHAVE:
					{
						if (m_trades == null)
							break;

						if (Quantity > 0)
						{
							if (Math.Abs(this.Bid) > double.Epsilon && !bidExpired)
								return this.Bid;
						}
						else if (Quantity < 0)
						{
							if (Math.Abs(Ask) > double.Epsilon && !askExpired)
								return Ask;
						}

						break;
					}

				default:
					return 0.0;
			}

			// A type that breaks out of the switch retries as MEDIAN, which always returns, so
			// this recursion is at most one level deep.
			return GetProfitLossPrice(ProfitLossPrice.MEDIAN, inSession, bidExpired, askExpired, lastExpired);
		}
	}
}
