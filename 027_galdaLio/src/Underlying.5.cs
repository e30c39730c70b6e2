/*
 * Recalculates an underlying security in a fixed order. First it derives the dividend figures: the
 * realized amount reported to the strategy, the expected dividends and the yield. Then it runs the
 * base calculation and either refreshes or clears the put-call parity data. When the profit/loss
 * price is positive, it pushes that price to the options and recalculates futures and forwards.
 * Last, it measures the price change against the previous bar and records history. GetCommitment
 * sizes the open trades, and GetNetPrice resolves a trading class for an expiry before calling its
 * overload.
 */
namespace galdaLio
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using App.Trading;
	using zalneBex;
	using DataFeed;

	public partial class Underlying : Security
	{
		/// <summary>
		/// Calculates option prices based on the current analysis date.
		/// </summary>
		/// <param name="analysisDate">The selected date for calculating option prices.</param>
		public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
		{
			// When the dividends or their items are null, the else branch sets all three dividend
			// fields to zero.
			if (m_dividends != null && m_dividends.Items != null)
			{
				if (CanTrade)
				{
					DateTime dt = m_trades != null ? m_trades.OpenPositionDateTime : DateTime.MinValue;
					if (Resources.Trade.DatesDiffer(dt, DateTime.MinValue, '\u031D', 808))
					{
						double daysDividends = FXOptionEuropeanCallBarrierUpIn.RealizeDividends<renlaVel.Dividends>(m_dividends, dt, analysisDate, Quantity, PointValue, LotSize, GetStrategyCurrencyExchangeRate(), 963, 'Ί');
						if (PersistentTradeList.TransformValue(daysDividends, 370, 'Ŀ') > double.Epsilon && m_strategy != null)
						{
							double dividendCalculatedValue = daysDividends;
							double multiplier = PositionMultiplier;
							// The raw value is divided only by a positive, valid multiplier.
							// Example: 500 with multiplier 100 reports 5; otherwise both arguments
							// carry 500.
							if (PersistentTradeList.TransformValue(multiplier, 629, 'ȸ') > double.Epsilon && !IsInvalidNumber(multiplier, 631, 611))
							{
								dividendCalculatedValue = daysDividends / multiplier;
							}
							m_strategy.OnCalculatedDividend(this, dividendCalculatedValue, daysDividends);
						}
					}
				}

				// This is computed whether or not CanTrade holds.
				m_nextDividendAmount = UnderlyingCurrencyCross.GetNextDividendAmount<renlaVel.Dividends>(m_dividends, 'ŵ', 283); // next dividend to pay
				double tmpDiv = 0d;

				if (m_strategy != null)
				{
					DateTime asDate = m_strategy.GetPreferredAnalysisDate();
					// When CompareDates returns true, the latest dividend date replaces the
					// strategy date. On empty keys LastOrDefault yields DateTime.MinValue.
					if (OptionFiniteDiffAmericanCall.CompareDates(asDate, analysisDate, 219, 150))
					{
						asDate = m_dividends.Items.Keys.OrderBy(date => date).LastOrDefault();
					}
					if (FXOptionEuropeanCallBarrierDownOut.IsAfterDate(asDate, analysisDate, 654, '˄'))
					{
						// tmpDiv stays 0 when there is no strategy or when IsAfterDate rejects the
						// date range.
						tmpDiv = OptionTrade.SumDividendsBetween<renlaVel.Dividends>(m_dividends, analysisDate, asDate, 943, 996);
					}
				}

				// Flat or short positions get zero. Example: tmpDiv 1.2, Quantity 10, PointValue
				// 1, LotSize 100 gives 1200.
				if (Quantity > 0d)
				{
					m_expectedDividends = tmpDiv * Quantity * PointValue * LotSize;
				}
				else
				{
					m_expectedDividends = 0d;
				}

				double localLast = AverageLoadPrice;
				// Falls back to Last when AverageLoadPrice is zero or below epsilon. Example:
				// tmpDiv 1.2 at price 60 gives a yield of 2.
				if (localLast < double.Epsilon)
				{
					localLast = Last;
				}

				if (localLast > double.Epsilon)
				{
					m_dividendYield = tmpDiv / localLast * 100d;
				}
				else
				{
					m_dividendYield = 0d;
				}
			}
			else
			{
				m_expectedDividends = 0d;
				m_nextDividendAmount = 0d;
				m_dividendYield = 0d;
			}

			// This value is assigned before base.Calculate runs.
			LastCalculatedValue = GetAverageBondsDeltaRatio();

			base.Calculate(analysisDate, false);

			if (TheoreticalData.Parity != null)
			{
				if (m_strategy != null
					&& m_strategy.Settings != null
					&& m_strategy.Settings.MoneynessMode == StrategyMoneynessMode.PUT_CALL_PARITY)
				{
					// Items are recalculated only in PUT_CALL_PARITY mode; any other mode or a
					// missing strategy clears them so old items do not linger.
					TheoreticalData.Parity.Calculate(analysisDate, GetPutCallParityOptionsExchangeRate());
				}
				else
				{
					TheoreticalData.Parity.ClearPutCallParityItems();
				}
			}

			// The same price gates the option and future updates and is later written to history.
			double profitLossPrice = GetProfitLossPrice(DataFeed.ProfitLossPrice.Average);
			if (profitLossPrice > double.Epsilon)
			{
				PassPriceToOptions(analysisDate);

				// underlying futures
				if (Futures != null)
				{
					foreach (UnderlyingFuture future in Futures)
					{
						future.Calculate(analysisDate, false);
					}
				}
				// underlying forwards
				if (Forwards != null)
				{
					foreach (UnderlyingForward forward in Forwards)
					{
						forward.Calculate(analysisDate, false);
					}
				}
			}

			// Reset first so both stay zero when no earlier bar or valid close exists.
			PriceDifferencePercent = 0d;
			PriceDifference = 0d;

			lock (TheoreticalData.Payload)
			{
				// At least two bars are needed because index barCount - 2 picks the bar before the
				// last; with 5 bars it reads index 3.
				if (barSerie != null && AverageLoadTradeList.GetBarCount<BarSerieInterface>(barSerie, 570, 638) > 1)
				{
					BarSerie series = barSerie;
					int barCount = AverageLoadTradeList.GetBarCount<BarSerieInterface>(barSerie, 92, 24);
					BarInterface bi = Resources.SecurityTooltip_it.GetBarItem<BarSerieInterface>(series, barCount - 2, 947, 928) as BarInterface;

					if (bi != null)
					{
						double lastInSeries = bi.Close;
						if (calneVo.Extensions.IsValidPrice(lastInSeries))
						{
							PriceDifference = Last - lastInSeries;
							// Example: Last 102 against a close of 100 gives a difference of 2 and
							// 2 percent.
							PriceDifferencePercent = PriceDifference * 100d / lastInSeries;
						}
					}
				}
			}

			// History is recorded only while prop_InSession is false.
			if (!prop_InSession)
			{
				TheoreticalData.History.ProcessItem(analysisDate, profitLossPrice);
			}
		}

		/// <summary>
		/// Gets the commitment.
		/// </summary>
		/// <returns>System.Double.</returns>
		public override double GetCommitment()
		{
			if (m_trades == null)
			{ return 0d; }

			double abs_last = GetProfitLossPrice(DataFeed.ProfitLossPrice.Average);
			// Any mode other than NO_NOTIONAL leaves price out. Example: LotSize 100, PointValue
			// 1, Quantity 3 at price 50 gives 15000 without notional and 300 with it.
			if (NotionalMode != DataFeed.NotionalMode.NO_NOTIONAL)
			{ return LotSize * PointValue * m_trades.Quantity; }

			return abs_last * LotSize * PointValue * m_trades.Quantity;
		}

		/// <summary>
		/// Passes the current price to derivatives and othe tradeable products.
		/// </summary>
		/// <param name="analysisDate">The current analysis date.</param>
		protected virtual void PassPriceToOptions(DateTime analysisDate)
		{
			if (Options == null)
			{ return; }
			if (Options.Count < 1)
			{ return; }
			if (m_strategy == null)
			{ return; }
			if (m_strategy.IsDisposed == true)
			{ return; }

			try
			{
				double localLast = GetProfitLossPrice(DataFeed.ProfitLossPrice.Average);

				foreach (Option opt in Options.AsReadOnly())
				{
					// A per-option try lets one failing option be logged while the loop goes on to
					// the rest.
					try
					{
						if (opt == null) { continue; }
						if (opt.IsDisposed == true) { continue; }
						// The price check sits inside the loop, so an invalid price skips every
						// option.
						if (IsInvalidNumber(localLast, 846, 858)) { continue; }
						opt.UnderlyingPrice = localLast;
					}
					catch (Exception ex)
					{
						GammaScalping.LogException<Logger, Exception>(OptionBinomialAmericanCall.GetIcebergLogger('ů', 'ő'), ex, 51, 'y');
					}
				}
			}
			finally
			{
				// Runs even when the loop throws, but not on the early returns above.
				m_strategy.EventsEnabled = true;
			}
		}

		/// <summary>
		/// Gets the net price for the underlying at the specified final date and time.
		/// </summary>
		/// <param name="analysisDate">The analysis date.</param>
		/// <param name="finalDateTime">The final date time.</param>
		/// <param name="lastPrice">The last price.</param>
		/// <returns>System.Double.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual double GetNetPrice(DateTime analysisDate, DateTime finalDateTime, double lastPrice)
		{
			// The lookup order is: parity expiries containing finalDateTime, then chain selections
			// whose expiry matches, then the chain's own trading class, which may be null.
			string _tradingClass = string.Empty;

			if (GetPutCallParity2() != null && GetPutCallParity2().SelectedExpiries != null)
			{
				foreach (var exp in GetPutCallParity2().SelectedExpiries)
				{
					if (exp.Value == null) { continue; }
					if (exp.Value.Contains(finalDateTime) == false) { continue; }
					_tradingClass = exp.Key;
					break;
				}
			}

			string tradingClass = OptionsChain != null
				? UnderlyingPhysical.GetTradingClass<OptionChain>(OptionsChain, 'Â', '¨')
				: null;

			if (UnderlyingForward.IsNullOrEmptyCheck<string>(_tradingClass, 'ˤ', 680) && OptionsChain != null)
			{
				object aux = OptionsChain.GetTradingClassesAndExpiries();
				// Any other result type leaves selections null, so this step is skipped.
				List<OptionChainTradingClassExpirySelection> selections = aux as List<OptionChainTradingClassExpirySelection>;

				if (selections != null)
				{
					foreach (var _aux in selections)
					{
						if (!OptionFiniteDiffAmericanCall.CompareDates(Resources.StrategyContextTooltip_it.GetExpiry<OptionChainTradingClassExpirySelection>(_aux, 'Ŝ', 303), finalDateTime, 146, 222)) { continue; }
						_tradingClass = ItemSnapshot.GetSelectionTradingClass<OptionChainTradingClassExpirySelection>(_aux, 155, 212);
						break;
					}
				}
			}

			if (string.IsNullOrEmpty(_tradingClass))
			{
				_tradingClass = tradingClass;
			}

			// The resolved class, possibly empty or null, goes to the overload with the same dates
			// and price.
			return GetNetPrice(analysisDate, _tradingClass, finalDateTime, lastPrice);
		}
	}
}
