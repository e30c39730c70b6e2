/*
 * Extends Option, a kind of Security, with text formatting, settlement and exotic-expiry
 * bookkeeping, price lookups and the notional-delta overrides. BuildDescription and
 * FormatOptionCode both read Series, Strike and ExpiryDate plus the underlying, joined by a
 * separator or built up in a StringBuilder. SetUnderlyingSettlementPrice and
 * OnExoticAliveChangedHandler both change the position through the shared trade list and
 * SETTLEMENT-sourced trades. The two notional-delta overrides work as a pair:
 * GetNotionalDelta_AssetCurrency produces the asset-currency figure that GetNotionalDelta then
 * converts with the exchange rate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Trading;
using elbeRen;
using galdaLio.Resources;
using DataFeed;

namespace galdaLio
{
	public partial class Option : Security
	{
		private DateTime ComputeExpiry()
		{
			DateTime result;
			// When CompareDates returns true for the cached expiry against DateTime.MinValue, the
			// current date is used instead of the cached value.
			if (OptionFiniteDiffAmericanCall.CompareDates(this.cachedExpiry, DateTime.MinValue, 756, 696))
			{
				result = PortfolioData.GetCurrentDate('ʤ', 691);
			}
			else
			{
				result = this.cachedExpiry;
			}
			return result;
		}

		private string BuildDescription()
		{
			// Stays empty, and so gives an empty first field, when there is no underlying or
			// SymbolsDiffer returns false.
			string symbol = string.Empty;
			if (this.m_underlying != null)
			{
				if (FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(this.m_underlying.Symbol, null, 'ζ', 1018))
				{
					symbol = OptionBAWPut.GetIdentifier<SymbolSelection>(this.m_underlying.Symbol, 731, 'ʴ');
				}
			}
			OptionSeries series = this.Series;
			DateTime expiry = this.ExpiryDate;
			string[] array = new string[]
			{
				symbol,
				series.ToString(),
				this.Strike.ToString(ChainViewSettings.LookupString(1243082602, null, 4, typeof(StrategyMonetaryExchangeMode)), TradeTooltip.GetFormatProvider(875, 883)),
				FXOptionEuropeanPutBarrierDownOut.FormatDate<string>(ref expiry, EquityChartTemplate.ResolveText(3, null, 129501881, 30), 35, 'n')
			};
			return string.Join(FXOptionEuropeanPutBarrierUpIn.DecodeText(4, typeof(Underlying.OnChainDownloadCompleteDelegate), 125592307), array);
		}

		private string FormatOptionCode()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Only the MINI and ADJUSTED series get a prefix; any other series starts directly
			// with the strike.
			if (this.Series == OptionSeries.MINI)
			{
				Underlying.AppendText<string, StringBuilder>(stringBuilder, ParameterBuilder.GetString(1550697454, 0, 6L), 'ϡ', 'θ');
			}
			else if (this.Series == OptionSeries.ADJUSTED)
			{
				Underlying.AppendText<string, StringBuilder>(stringBuilder, ParameterBuilder.GetString(1550697445, 4, 13L), 'ʢ', '˻');
			}
			Underlying.AppendText<string, StringBuilder>(stringBuilder, this.Strike.ToString(TradeTooltip.GetFormatProvider(965, 989)), '͡', '̸');
			StringBuilder builder = StrategyMonetaryExchangeInfo.AppendChar<StringBuilder>(stringBuilder, ' ', 870, 852);
			DateTime expiry = this.ExpiryDate;
			Underlying.AppendText<string, StringBuilder>(builder, FXOptionEuropeanPutBarrierDownOut.FormatDate<string>(ref expiry, EquityChartTemplate.ResolveText(4, null, 129501850, 3), 955, '϶'), 'ɘ', 'ȁ');
			Underlying underlying = this.m_underlying;
			OptionChain chain = underlying == null ? null : underlying.OptionsChain;
			if (chain != null)
			{
				// The as-cast gives null unless GetTradingClasses returns a List<string>, and then
				// no trading class is appended.
				List<string> tradingClasses = chain.GetTradingClasses() as List<string>;
				// The trading class is added only when the chain has more than one, since a single
				// class adds nothing to tell options apart.
				if (tradingClasses != null && tradingClasses.Count > 1)
				{
					stringBuilder.AppendFormat(ParameterBuilder.GetString(1550697446, 2, 14L), this.TradingClass);
				}
			}
			return stringBuilder.ToString();
		}

		protected virtual void SetUnderlyingSettlementPrice(double underlyingPrice)
		{
			if (Underlying.IsInvalidNumber(underlyingPrice, 686, 698))
			{
				return;
			}
			if (Underlying.IsInvalidNumber(underlyingPrice, 492, 505))
			{
				return;
			}
			// 5E-324 is the smallest positive double, so this rejects zero and negative prices.
			if (underlyingPrice < 5E-324)
			{
				return;
			}
			this.settlement = underlyingPrice;

			this.GetSettlementResult();
			double num = this.Bid;
			// A bid of zero or below is replaced by double.Epsilon, so the settlement fills get a
			// positive price.
			if (num < 5E-324)
			{
				num = double.Epsilon;
			}
			if (this.m_trades == null)
			{
				return;
			}
			if (this.m_trades.Trades == null)
			{
				return;
			}
			Trade settlementTrade = null;
			// Only the first SETTLEMENT trade found is removed; any later ones stay in the list.
			foreach (Trade trade in this.m_trades.Trades)
			{
				if (trade.OrderSource == OrderSource.SETTLEMENT)
				{
					settlementTrade = trade;
					break;
				}
			}
			if (settlementTrade != null)
			{
				this.m_trades.RemoveTrade(settlementTrade, false);
			}
			// Every trade returned by Flat is placed through paper trading and then filled at the
			// bid chosen above.
			List<Trade> list = this.Flat(OrderSource.SETTLEMENT);
			if (list != null)
			{
				if (list.Count > 0)
				{
					foreach (Trade trade in list)
					{
						trade.PlacePaperTrading();
						trade.SetFilledPrice(num, null);
					}
				}
			}
		}

		protected override void SetWhatIfAnalysis(bool value)
		{
			// Returning early on an unchanged value keeps the base class from redoing its work.
			if (this.m_whatIfAnalysis == value)
			{
				return;
			}
			base.SetWhatIfAnalysis(value);
		}

		private double ComputeNetPrice()
		{
			double result = double.NaN;
			if (this.Calculator != null)
			{
				result = SecurityTypeProperties.ReadOptionRisk<OptionCalc>(this.Calculator, 234, '£');
				double num = 0.0;
				if (this.m_underlying != null)
				{
					num = this.m_underlying.GetProfitLossPrice(ProfitLossPrice.LAST);
					// With an underlying present, this result replaces the calculator's value, and
					// the underlying's last profit-loss price is passed in.
					result = this.m_underlying.GetNetPrice(PortfolioData.GetCurrentDate('\u0001', 22), this.TradingClass, OptionBinomialAmericanCall.GetExpiryDate<OptionCalc>(this.Calculator, '\u001E', 10), num);
				}
			}
			// A NaN from either source falls back to UnderlyingPrice.
			if (double.IsNaN(result))
			{
				result = this.UnderlyingPrice;
			}
			return result;
		}

		private double GetReferencePrice()
		{
			double result = 0.0;
			if (this.Calculator != null)
			{
				result = SecurityTypeProperties.ReadOptionRisk<OptionCalc>(this.Calculator, 485, 'Ƭ');
			}
			// When an underlying exists, its Last replaces the calculator's value, so the
			// calculator is used only when there is no underlying.
			if (this.m_underlying != null)
			{
				result = this.m_underlying.Last;
			}
			return result;
		}

		protected virtual void OnExoticAliveChangedHandler(object sender, EventArgs e)
		{
			// Acts only when hedgeState is frozen, the sender is this option's own calculator, the
			// option is exotic and no longer alive, and the position is nonzero.
			if (!this.hedgeState.IsFrozen)
			{
				return;
			}
			if (sender as OptionCalc == null)
			{
				return;
			}
			if (sender != this.Calculator)
			{
				return;
			}
			double num = -this.Quantity;
			if (PersistentTradeList.TransformValue(num, 984, 'Ε') < 5E-324)
			{
				return;
			}
			if (!this.Exotic)
			{
				return;
			}
			if (this.ExoticAlive)
			{
				return;
			}
			// Adds a settlement trade of the negated quantity, which offsets the current Quantity.
			this.AddTrade(num, TradeLimitPrice.Settlement, 1E-323, OrderSource.SETTLEMENT);
		}

		protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
		{
			if (this.m_underlying == null)
			{
				return base.GetNotionalDelta_AssetCurrency(exchangeRate);
			}
			DateTime dateTime = this.cachedExpiry;
			// An expiry for which CompareDates returns true against MinValue or MaxValue is
			// replaced by the current date before the net price is taken.
			if (OptionFiniteDiffAmericanCall.CompareDates(dateTime, DateTime.MinValue, 1022, 946) || OptionFiniteDiffAmericanCall.CompareDates(dateTime, DateTime.MaxValue, 697, 757))
			{
				dateTime = PortfolioData.GetCurrentDate('ȏ', 536);
			}
			double num = this.m_underlying.GetNetPrice(dateTime, this.TradingClass, this.ExpiryDate, this.m_underlying.GetProfitLossPrice(ProfitLossPrice.LAST));
			switch (this.NotionalMode)
			{
			case NotionalMode.GREEKS:
				// Example: Delta 0.5, PointValue 100, LotSize 1, net price 60 and Quantity 10 give
				// 0.5 × 100 × 1 × 60 × 10 = 30000.
				return this.Delta * this.PointValue * this.LotSize * num * this.Quantity;
			case NotionalMode.NOTIONAL:
			{
				if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(exchangeRate, 325, 355))
				{
					exchangeRate = 1.0;
				}
				if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(this.Strike, 1014, 976))
				{
					return this.PositionDelta_AssetCurrency * num;
				}
				// Example: PointValue 100, LotSize 1 and Strike 50 give 2; with Delta 0.5, net
				// price 60 and Quantity 10 the result is 0.5 × 60 × 2 × 10 = 600.
				double num2 = this.PointValue * this.LotSize / this.Strike;
				return this.Delta * num * num2 * this.Quantity;
			}
			case NotionalMode.DELTA:
				return this.PositionDelta_AssetCurrency;
			default:
				return base.GetNotionalDelta_AssetCurrency(exchangeRate);
			}
		}

		protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
		{
			Underlying underlying = this.m_underlying;
			if (underlying == null)
			{
				return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);
			}
			// When IsValidPriceRange rejects the rate, the asset-currency value is returned
			// unchanged, as if the rate were 1.
			if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(exchangeRate, 412, 442))
			{
				return notionalDeltaAssetCurrency;
			}
			this.m_underlying.GetNetPrice(PortfolioData.GetCurrentDate('č', 282), this.TradingClass, this.ExpiryDate, this.m_underlying.GetProfitLossPrice(ProfitLossPrice.LAST));
			switch (this.NotionalMode)
			{
			case NotionalMode.GREEKS:
				// GREEKS and NOTIONAL convert the same way, by multiplying by the rate.
				return notionalDeltaAssetCurrency * exchangeRate;
			case NotionalMode.NOTIONAL:
				return notionalDeltaAssetCurrency * exchangeRate;
			case NotionalMode.DELTA:
				// DELTA ignores the passed value and the rate and returns PositionDelta directly.
				return this.PositionDelta;
			default:
				return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);
			}
		}
	}
}
