/*
 * Option members derive commitment, implied volatility, elasticity and delta-percent figures.
 * Volatility and profit-loss calls work on a throwaway copy from CreateOptionCalcCopy, so the
 * shared m_calculator is only touched under m_calculatorLock. The volatility methods write their
 * result back into it.
 */
#pragma warning disable 1591

namespace galdaLio.Options
{
    using DataFeed;
    using System;
    using System.Linq;
    using elbeRen;
    using galdaLio.Trades;
    using galdaLio.Underlyings;
    using galdaLio.Options.FX;

    public partial class Option : Security
	{
        /// <summary>
        /// Non-currency-cross underlyings give price times position delta, e.g. 20 × (0.5 × 100) =
        /// 1000. For currency crosses the strategy's notional mode wins over the option's own, and
        /// only NOTIONAL_STRIKE multiplies by price.
        /// </summary>
        public override double GetCommitment()
		{
			if(!(m_underlying is UnderlyingCurrencyCross))
				return UnderlyingPrice * (Delta * PositionMultiplier);

			double delta = Delta * PositionMultiplier;
			NotionalMode? notional = Strategy?.Settings?.NotionalMode;

			if ((notional ?? NotionalMode) == NotionalMode.NOTIONAL_STRIKE)
				return UnderlyingPrice * delta;

			return delta;
		}

		protected virtual double GetVolatility()
		{
			var oc_m = CreateOptionCalcCopy();
			if(oc_m == null)
				return 0;

			double ppl = GetProfitLossPrice();

			// With no usable profit-loss price there is nothing to solve, so the copy's current
			// volatility is returned.
			if(ppl < double.Epsilon)
			{
				double vol = oc_m.Volatility;
				oc_m?.Dispose();
				return vol;
			}

			double lowUnd = double.NaN, highUnd = double.NaN, hv = double.NaN;
			// Solver bounds are 0.33× to 3× historical volatility when the helper check passes and
			// the value is not exactly 20. For example, 30 gives 9.9 to 90. Otherwise the option's
			// own volatility is used, and if neither applies the bounds stay NaN.
			if (FXOptionEuropeanVanillaPut.ToInt64Value(Underlying.HistoricalVolatility, '\u03EA', 914) && Math.Abs(Underlying.HistoricalVolatility - 20d) > double.Epsilon)
			{
				hv = Underlying.HistoricalVolatility;
				lowUnd = hv * 0.33;
				highUnd = hv * 3;
            }
			else if (FXOptionEuropeanVanillaPut.ToInt64Value(Volatility, '\u0327', 863))
			{
				lowUnd = Volatility * 0.33;
				highUnd = Volatility * 3;
			}

			// Precision is one decimal digit finer than the price's digits.
			double res = OptionFutureBinomialCall.ComputeVolatility(oc_m, ppl, true, PriceDecimalDigits + 1, lowUnd, highUnd, hv, 327, 328);

			lock (m_calculatorLock)
				m_calculator.Volatility = oc_m.Volatility;

			oc_m?.Dispose();
			return res;
		}

        /// <summary>
        /// Returns true only when the solver path runs. A missing calculator, a copy that is not an
        /// OptionCalc, or a zero average price all return false.
        /// </summary>
        public virtual bool GetVolatility(out double res, double avgPrice, DateTime analysisDate)
		{
			res = 0;

			if (m_calculator == null)
				return false;

			var oc_m = CreateOptionCalcCopy();

			try
			{
				if (!(oc_m is OptionCalc))
					return false;

				var oc_c = oc_m;

				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(oc_c, false, '\u0350', 877);
				FXOptionDoubleTouchWindow.SetAnalysisDate(oc_c, analysisDate, 780, 770);

				if (avgPrice < double.Epsilon)
				{
					// Zeroed options report 0. Otherwise the copy's volatility is reported, though
					// still with false.
					if (m_zeroed)
					{
						res = 0;
						return false;
					}

					res = oc_c.Volatility;
					return false;
				}

				var dd = GetDecimalDigits(GetMinTick(avgPrice));
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(oc_c, true, '\u0165', 344);

				double lowUnd = double.NaN, highUnd = double.NaN, hv = double.NaN;
				if (FXOptionEuropeanVanillaPut.ToInt64Value(Underlying.HistoricalVolatility, '\u034C', 820) && Math.Abs(Underlying.HistoricalVolatility - 20d) > double.Epsilon)
				{
					hv = Underlying.HistoricalVolatility;
					lowUnd = hv * 0.33;
					highUnd = hv * 3;
				}
				else if (FXOptionEuropeanVanillaPut.ToInt64Value(oc_c.Volatility, '\u022F', 599))
				{
					lowUnd = oc_c.Volatility * 0.33;
					highUnd = oc_c.Volatility * 3;
				}

				res = OptionFutureBinomialCall.ComputeVolatility(oc_c, avgPrice, true, dd, lowUnd, highUnd, hv, 878, 865);

				// For results at or below 0.2, volatility is raised in 0.1 steps until the price
				// reaches half a tick above max(price, tick). The previous step is kept, capped at
				// 1000. For example, price 0.02 with tick 0.05 targets 0.075.
				if (res <= 0.2 && m_symbol != null && WarrantPut.CalculateOptionValue(oc_c, 532, 526) > double.Epsilon && oc_c.Price > double.Epsilon)
				{
					double price = oc_c.Price;
					double tick = UnderlyingFutureFendetixCrypto.GetMinTickSize(m_symbol, price, 634, '\u0255');
					price = Math.Max(price, tick);
					double target = price + tick / 2d;

					do
					{
						oc_c.Volatility = oc_c.Volatility + 0.1;
						if (oc_c.Price >= target)
						{
							res = oc_c.Volatility - 0.1;
							break;
						}
					}
					while (oc_c.Volatility < 1000d);
				}

                lock (m_calculatorLock)
					m_calculator.Volatility = res;

                return true;
			}
			finally
			{
				// Only an OptionCalc copy is disposed; a null copy is skipped.
				if (oc_m is OptionCalc)
					oc_m.Dispose();
			}
		}

		protected virtual double GetElasticity()
		{
	        var up = UnderlyingPrice;

			double delta = Delta;
			if (Bid < double.Epsilon)
				return 0;
			if (Ask < double.Epsilon)
				return 0;
			if (up < double.Epsilon)
				return 0;
			if (Math.Abs(delta) < double.Epsilon)
				return 0;

			// Any zero input yields 0. For example, delta 0.5, price 100, bid 2 and ask 2 gives
			// 25.
			return delta * up * Bid / Math.Pow(Ask, 2);
		}

		protected override double GetDeltaPercent(DateTime analysisDate)
		{
			if (Quantity == 0)
				return 0;

			return Quantity * GetProfitLossAtDate(analysisDate);
		}

		protected double GetPendingDeltaPercent(DateTime analysisDate)
		{
			if (m_trades == null)
				return 0;

			if(m_trades.Trades == null)
				return 0;

			// Only trades with Direction 1 contribute their remaining pending quantity.
			double delta = m_trades.Trades.Where(t => t.Direction == 1).Select(t => t.RemainedPending).Sum();

			if (Math.Abs(delta) < double.Epsilon)
				return 0;

			return delta * GetProfitLossAtDate(analysisDate);
		}

		private double GetProfitLossAtDate(DateTime analysisDate)
		{
			if (m_underlying == null)
				return 0;

			double ds = 0;

			lock (m_calculatorLock)
			{
				ds = m_calculator.Price;
			}

			double last = m_underlying.Last;
            // The underlying's last price is bumped by 1%. The copy is repriced there and compared
            // with the shared calculator's price, then scaled by PointValue and LotSize.
            last *= 1.01;

            using (var oc_m = CreateOptionCalcCopy())
			{
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(oc_m, false, '\u02FF', 706);
				ChainSelection.SetUnderlyingPrice(oc_m, last, 853, 805);
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(oc_m, true, '$', 25);

				return (oc_m.Price - ds) * PointValue * LotSize;
			}
		}
	}
}
