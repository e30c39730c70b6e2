/*
 * Turns the call-option layer into an FX call by rescaling its asset-currency position greeks,
 * percent greeks and commitment by the spot price whenever the notional mode is NOTIONAL_NORMAL.
 * Calculate runs the base calculation and then, if a target position theta or vega is set, picks
 * whichever notional mode brings that greek closer to the target. The payoff methods all start
 * from a constant -loadPrice × quantity × PointValue × LotSize and add the option value weighted
 * by the same factor. That value is a theoretical price from a disposable calculator copy when at
 * least half a year remains to expiry, and the payoff at expiry otherwise. The shared m_calculator
 * is only touched under m_calculatorLock. The static helpers at the end act only when their check
 * and key arguments combine to an expected value.
 */
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Resources;
using calneVo;
using elbeRen;
using beeTheoreticals;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Portfolio;
using galdaLio.WhatIf;
using zalneBex;
using DataFeed;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Checks the interface abstraction of OptionCall
    /// </summary>
    public abstract partial class FXOptionCall : OptionCall
    {
        #region Position's properties


		#region Position's properties (Underlying currency)
		
		/// <summary>
		/// Underlying quantity of the option position
		/// </summary>
		override public double PositionDelta_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;

				// Same rule as the other asset-currency greeks, written in inverted form: any mode
				// other than NOTIONAL_NORMAL, or a spot that ToInt64Value rejects, returns the
				// base value unscaled.
				if (NotionalMode != NotionalMode.NOTIONAL_NORMAL)
					return base.PositionDelta_AssetCurrency;
				else if (!FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'Ė', 366))
					return base.PositionDelta_AssetCurrency;
				// Worked example: a base position delta of 150000 with spot 1.5 is reported as
				// 100000 in NOTIONAL_NORMAL mode.
				return base.PositionDelta_AssetCurrency / spot;
			}
		}

		/// <summary>
		/// Underlying quantity of the option position
		/// </summary>
		override public double PositionGamma_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				// The base gamma is divided by spot only in NOTIONAL_NORMAL mode and only when
				// ToInt64Value accepts the spot, so the division is never attempted on a rejected
				// spot. Each greek below follows this pattern and differs only in the arguments
				// passed to ToInt64Value.
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ɶ', 526))
					return base.PositionGamma_AssetCurrency / spot;
				
				return base.PositionGamma_AssetCurrency;
			}
		}

		/// <summary>
		/// Underlying quantity of the option position
		/// </summary>
		override public double PositionTheta_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;

				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '˥', 669))
					return base.PositionTheta_AssetCurrency / spot;

				return base.PositionTheta_AssetCurrency;
			}
		}

		/// <summary>
		/// Underlying quantity of the option position
		/// </summary>
		override public double PositionVega_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ȣ', 603))
					return base.PositionVega_AssetCurrency/spot;

				return base.PositionVega_AssetCurrency;
			}
		}

		/// <summary>
		/// Underlying quantity of the option position
		/// </summary>
		override public double PositionRho_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;

				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '\u0087', 255))
					return base.PositionRho_AssetCurrency/spot;

				return base.PositionRho_AssetCurrency;
			}
		}

		/// <summary>
		/// Position's sigma sensitivity
		/// </summary>
		override public double PositionVanna_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'Ǎ', 437))
					return base.PositionVanna_AssetCurrency / spot;

				return base.PositionVanna_AssetCurrency;
			}
		}

		/// <summary>
		/// Position's vomma
		/// </summary>
		override public double PositionVomma_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'Ϧ', 926))
					return base.PositionVomma_AssetCurrency / spot;

				return base.PositionVomma_AssetCurrency;
			}
		}

		/// <summary>
		/// Position's charm
		/// </summary>
		override public double PositionCharm_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ɵ', 525))
					return base.PositionCharm_AssetCurrency / spot;

				return base.PositionCharm_AssetCurrency;
			}
		}

		/// <summary>
		/// Position's veta
		/// </summary>
		override public double PositionVeta_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;

				// Veta, color and zomma use the inverted early-return form, but the outcome
				// matches the other greeks.
				if (NotionalMode != NotionalMode.NOTIONAL_NORMAL)
					return base.PositionVeta_AssetCurrency;
				else if (!FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ǒ', 426))
					return base.PositionVeta_AssetCurrency;
				return base.PositionVeta_AssetCurrency / spot;

			}
		}

		/// <summary>
		/// Position's color
		/// </summary>
		override public double PositionColor_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;

				if (NotionalMode != NotionalMode.NOTIONAL_NORMAL)
					return base.PositionColor_AssetCurrency;
				else if (!FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ť', 285))
					return base.PositionColor_AssetCurrency;
				return base.PositionColor_AssetCurrency / spot;

			}
		}

		/// <summary>
		/// Position's speed
		/// </summary>
		override public double PositionSpeed_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '˚', 674))
					return base.PositionSpeed_AssetCurrency / spot;

				return base.PositionSpeed_AssetCurrency;
			}
		}

		/// <summary>
		/// Position's ultima
		/// </summary>
		override public double PositionUltima_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'Ĝ', 356))
					return base.PositionUltima_AssetCurrency / spot;

				return base.PositionUltima_AssetCurrency;
			}
		}

		/// <summary>
		/// Position's zomma
		/// </summary>
		override public double PositionZomma_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;

				if (NotionalMode != NotionalMode.NOTIONAL_NORMAL)
					return base.PositionZomma_AssetCurrency;
				else if (!FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ğ', 359))
					return base.PositionZomma_AssetCurrency;
				return base.PositionZomma_AssetCurrency / spot;

			}
		}

		#endregion

		#region Greeks in percent

		/// <summary>
		/// Delta in percent
		/// </summary>
		override public double DeltaPercent
		{
			get
			{
				double spot = UnderlyingPrice;
				// The percent greeks get the same spot scaling as the position greeks, so both
				// views stay in the same units for a given notional mode.
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '+', 83))
					return base.DeltaPercent/spot;

				return base.DeltaPercent;
			}
		}

		/// <summary>
		/// Gamma in percent
		/// </summary>
		override public double GammaPercent
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '̊', 882))
					return base.GammaPercent/spot;

				return base.GammaPercent;
			}
		}

		/// <summary>
		/// Theta in percent
		/// </summary>
		override public double ThetaPercent
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '̡', 857))
					return base.ThetaPercent/spot;

				return base.ThetaPercent;
			}
		}

		/// <summary>
		/// Vega in percent
		/// </summary>
		override public double VegaPercent
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'ť', 285))
					return base.VegaPercent/spot;

				return base.VegaPercent;
			}
		}

		/// <summary>
		/// Rho in percent
		/// </summary>
		override public double RhoPercent
		{
			get
			{
				double spot = UnderlyingPrice;
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, '!', 89))
					return base.RhoPercent/spot;

				return base.RhoPercent;
			}
		}

		#endregion

		#region Commitment

		/// <summary>
		/// Price of the option
		/// </summary>
		override public double Commitment_AssetCurrency
		{
			get
			{
				double spot = UnderlyingPrice;
				
				// Commitment is scaled like the greeks, so in NOTIONAL_NORMAL mode a base
				// commitment of 3000 with spot 1.2 is reported as 2500.
				if (NotionalMode == NotionalMode.NOTIONAL_NORMAL && FXOptionEuropeanVanillaPut.ToInt64Value(spot, 'Ǉ', 447))
					return base.Commitment_AssetCurrency/spot;
				
				return base.Commitment_AssetCurrency;
			}
		}
		
		#endregion

		#endregion

		internal FXOptionCall() : base()
		{}

		internal FXOptionCall(IDataFeed feed, SymbolSelection symbol) : base(feed,symbol)
		{}

		/// <summary>
		/// Copy constructor; all copying of state is left to the base class.
		/// </summary>
		internal FXOptionCall(FXOptionCall c) : base(c)
		{}

		#region Position related methods

		/// <summary>
		/// Calculate the option 
		/// use internally and do not notify user
		/// it is useful to re-calculate positions before
		/// showing or restoring them without user 
		/// notification if something goes wrong
		/// </summary>
		/// <param name="analysisDate">current analysis date</param>
		override public void Calculate(  DateTime analysisDate, bool fastCalculations = false)
		{
			// The base calculation has to run first, so that the Theta and Vega read below are
			// current for this analysis date.
			base.Calculate(analysisDate,fastCalculations);

			double spot = UnderlyingPrice;

			// When the spot is rejected, the targets are left untouched and the notional mode is
			// not changed.
			if (!FXOptionEuropeanVanillaPut.ToInt64Value(spot, '¯', 215))
				return;

			// A theta target takes priority over a vega target. The current theta in strategy
			// currency is compared as-is and divided by spot, and the mode whose figure lands
			// closer to the target is chosen.
			if (TargetPositionTheta.HasValue && FXOptionEuropeanVanillaPut.ToInt64Value(TargetPositionTheta.Value, 'Ŏ', 310))
			{
				double theta = Theta * PositionMultiplier;

				double absTheta = ConvertToStrategyCurrency(theta);
				double percTheta = ConvertToStrategyCurrency(theta / spot);

				// Worked example, with a conversion that leaves values unchanged: theta ×
				// multiplier = -500, spot 1.25 gives percTheta -400, and a target of -410 gives
				// distances 90 and 10, so NOTIONAL_NORMAL is chosen.
				if ((Math.Abs(absTheta - TargetPositionTheta.Value) < Math.Abs(percTheta - TargetPositionTheta.Value)))
				{
					NotionalMode = NotionalMode.NOTIONAL_STRIKE;
				}
				else
				{
					NotionalMode = NotionalMode.NOTIONAL_NORMAL;
				}

				// reset targets
				TargetPositionTheta = null;
				TargetPositionVega = null;
				// Both targets are cleared after a theta match, so a pending vega target is
				// dropped rather than handled on the next call.
				return;
			}

			if (TargetPositionVega.HasValue)
			{
				// A vega target that ToInt64Value rejects returns at once and leaves both targets
				// set.
				if (!FXOptionEuropeanVanillaPut.ToInt64Value(TargetPositionVega.Value, 'ǳ', 395))
					return;

				double vega = Vega * PositionMultiplier;

				double absVega = ConvertToStrategyCurrency(vega);
				double percVega = ConvertToStrategyCurrency(vega / spot);

				// Same closest-match rule as for theta. Ties go to NOTIONAL_NORMAL because the
				// comparison is strict.
				if ((Math.Abs(absVega - TargetPositionVega.Value) < Math.Abs(percVega - TargetPositionVega.Value)))
				{
					NotionalMode = NotionalMode.NOTIONAL_STRIKE;
				}
				else
				{
					NotionalMode = NotionalMode.NOTIONAL_NORMAL;
				}
			}

			// reset targets
			TargetPositionTheta = null;
			TargetPositionVega = null;
		}

		/// <summary>
		/// Break-even is strike plus the premium paid. The theoretical price stands in when the
		/// average load price is rejected.
		/// </summary>
		override protected double GetBreakEvenPoint()
		{

			double strike = Strike;
			double avgPrice = AverageLoadPrice;

			if (!FXOptionEuropeanVanillaPut.ToInt64Value(avgPrice, 'ɬ', 532))
				avgPrice = this.GetProfitLossPrice(ProfitLossPrice.THEORETICAL);

			// Worked example: strike 1.10 and average price 0.02 give 1.12, or 1.14 when an
			// accepted AverageExchangeRate of 2 doubles the premium.
			if (FXOptionEuropeanVanillaPut.ToInt64Value(AverageExchangeRate, 'α', 969))
				avgPrice *= AverageExchangeRate;
		
			return strike + avgPrice;
		}

		/// <summary>
		/// Uses the value the shared calculator returns, instead of the strike, as the base of the
		/// break-even. Returns 0 when no calculator exists.
		/// </summary>
		override protected double GetContractBreakEvenPoint(double avgPrice = double.NaN)
		{
			double be = 0;

			double amount;

			// The calculator is shared with other methods, so it is read under m_calculatorLock
			// and only the resulting value is used after the lock is released.
			lock(m_calculatorLock) 
			{
				if (m_calculator == null)
					return 0;

				amount = Loader.OptionVolatilitySnapshot.GetOptionValue(m_calculator, 587, 'ɗ');
			}

			// The default NaN argument takes this path, so callers that omit avgPrice get the
			// theoretical profit/loss price.
			if (CustomMarketSessionTimes.IsInfinite(avgPrice, 'Α', 996))
                avgPrice = GetProfitLossPrice(ProfitLossPrice.THEORETICAL);

			// A still non-positive price falls back to the stored theoretical quote when one
			// exists.
			if (avgPrice < double.Epsilon && theoreticalQuote != null)
				avgPrice = FXOptionBinaryPut.GetQuotationPrice(theoreticalQuote, 460, 469);

			if (FXOptionEuropeanVanillaPut.ToInt64Value(AverageExchangeRate, 'Ď', 374))
				avgPrice *= AverageExchangeRate;


			be = amount + avgPrice;

			// The result is clamped, so a negative sum such as amount -0.05 with avgPrice 0.02
			// returns 0.
			if (be < 0)
				be = 0;

			return be;
		}


        /// <summary>
        /// Returns the profit or loss at underlying price xPrice for the selected trades. A
        /// disposed option, a zero quantity, an analysis date equal to DateTime.MinValue, or any
        /// exception gives 0.
        /// </summary>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double p = 0;

            if (!IsDisposed)
            {
                double q = 0;
                double a = 0;

                try
                {

                    // Any selection outside these three cases leaves q at zero, so the payoff is
                    // 0.
                    switch (selection)
                    { 
                        case TradeSelection.PAPER_TRADING:

						q = PaperTradingQuantity;
						a = PaperTradingAverageLoadPrice;
						break; 
					case TradeSelection.REAL_MARKET:
						q = RealMarketQuantity;
						a = RealMarketAverageLoadPrice;
						break; 
					case TradeSelection.ALL:
						q = Quantity;
						a = AverageLoadPrice;
						break;
				}

				// The payoff of the option already realized at analysis date t (rt) is independent
				// from the strike price:
				// 
				// rt = (pt(bid/ask) - Q(bid/ask))*m
				// 
				// In the present value there is a multiplier of e^-rt, but this multiplier is only
				// a function of the date and hence it does not affect the optimization of the strike
				// 
				// (it is applied after when farming the results of the optimization)
				double realized = q * PointValue * LotSize;

				if (Math.Abs(q) < double.Epsilon)
				{ 
					p=0;
				} 
				else if (galdaLio.Resources.Security.IsSameDate(analysisDate, DateTime.MinValue, 130, 'Ñ'))
				{ 
					p = 0;
				}	
                else
                {
                    // With at least half a year to expiry, a theoretical price from a calculator
                    // copy is used. Closer to expiry, the shared calculator's payoff at expiry is
                    // used.
                    TimeSpan x = WhatIfPlan.SubtractDateTime(m_expiryDate, analysisDate, 757, '˘');

                    if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref x, 909, 'ο') >= 0.5)
					{
						using (OptionCalc coc = CreateOptionCalcCopy())
                        {
                            // Calculation is switched off on the copy while the analysis date,
                            // volatility and underlying price are set, and switched back on before
                            // the price is read.
                            FXOptionCallWindowBarrierUpIn.SetCalcEnabled(coc, false, 'ȃ', 574);
                            FXOptionDoubleTouchWindow.SetAnalysisDate(coc, analysisDate, 167, 169);

							// A non-positive recalculated volatility is replaced by the
							// underlying's historical volatility when an underlying exists.
							// Otherwise it is passed on as-is.
							double volatility = PayoffRecalculateVolatility(referencePrice);
							if (volatility < double.Epsilon)
							{ 

								if (m_underlying != null)
								{ volatility = m_underlying.HistoricalVolatility; }

							} 

							FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(coc, volatility, 586, 554);
							ChainSelection.SetUnderlyingPrice(coc, xPrice, 530, 610);
							FXOptionCallWindowBarrierUpIn.SetCalcEnabled(coc, true, '͙', 868);


							// Worked example: q = 2, PointValue 1, LotSize 100000 give realized
							// 200000, so a = 0.02 and a theoretical price of 0.035 give -4000 +
							// 7000 = 3000.
							p = -a * realized + WhatIfPlanItem.GetTheoreticalPrice(coc, 841, '̢') * realized;
							return p;
						}
					}
                    else
                    {
                        // Unlike the far-expiry branch, this path uses the shared calculator
                        // directly, so it holds the lock for the call.
                        lock (m_calculatorLock)
							p = -a * realized + realized * m_calculator.GetPayoffAtExpiry(xPrice);

                    }
                }

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers get a flat 0 instead of an
                // exception.
                Logger.Iceberg.Error(e);
                p = 0;
			}
            }

			return p;
        }

        /// <summary>
        /// Fills numSteps payoff points between xMin and xMax. Returns null when disposed or when
        /// numSteps &lt; 1, and all zeros when the quantity is zero.
        /// </summary>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            double q = 0;
            double a = 0;
            double realized = 0;

            switch (selection)
            {
                case TradeSelection.PAPER_TRADING:

						q = PaperTradingQuantity;
						a = PaperTradingAverageLoadPrice;
						break; 
					case TradeSelection.REAL_MARKET:
						q = RealMarketQuantity;
						a = RealMarketAverageLoadPrice;
						break; 
					case TradeSelection.ALL:
						q = Quantity;
						a = AverageLoadPrice;
						break;
				}

				// The payoff of the option already realized at analysis date t (rt) is independent
				// from the strike price:
				// 
				// rt = (pt(bid/ask) - Q(bid/ask))*m
				// 
				// In the present value there is a multiplier of e^-rt, but this multiplier is only
				// a function of the date and hence it does not affect the optimization of the strike
				// 
				// (it is applied after when farming the results of the optimization)
				realized = q * PointValue * LotSize;

                if (numSteps < 1)
                    return null;

                double[] buffer = new double[numSteps];

                if (Math.Abs(q) < double.Epsilon)
					return buffer;

                // The payoff of the option minus the options already realized does not
                // depend on xPrice

                double payoffPoint = -a * realized;

                // SIMD fill: with 4 lanes and numSteps 10, the vector loop writes indices 0–7 and
                // the scalar loop writes 8 and 9.
                if (OptionBAWPut.HasHardwareAcceleration(84, 48))
                {
                    Vector<double> pointVector = new Vector<double>(payoffPoint);
                    int length = Vector<double>.Count;
                    int i = 0;

                    for (; i <= numSteps - length; i += length)
                        pointVector.CopyTo(buffer, i);

                    for (; i < numSteps; i++)
                        buffer[i] = payoffPoint;
                }
                else
                {
                    for (int i = 0; i < numSteps; i++)
                        buffer[i] = payoffPoint;
                }

                TimeSpan x = WhatIfPlan.SubtractDateTime(m_expiryDate, analysisDate, 978, 'Ͽ');

                // Here the copy is not given a volatility or analysis date before the curve is
                // asked for. The analysis date goes only to GetPayoffCurve.
                if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref x, 209, 'ã') >= 0.5)
				{
					using (OptionCalc coc = CreateOptionCalcCopy())
                    {
						double[] v = PortfolioViewCashFlowSettings.GetPayoffCurve(coc, xMin, xMax, numSteps, analysisDate, 770, '̇') as double[];
						// A missing or short curve leaves only the constant cost term in every
						// point.
						if (v == null || v.Length < numSteps)
							return buffer;

						if (OptionBAWPut.HasHardwareAcceleration(939, 975))
						{
							int length = Vector<double>.Count;
							Vector<double> nt = new Vector<double>(realized);
							int i = 0;

							for (; i <= numSteps - length; i += length)
							{
								// Each lane adds v × realized to the constant already in buffer,
								// matching the scalar tail loop.
								Vector<double> vector1 = new Vector<double>(v, i) * nt;
								Vector<double> vector2 = new Vector<double>(buffer, i);
								vector2 += vector1;
								vector2.CopyTo(buffer, i);
							}
							for(; i < numSteps; i++)
							{
								buffer[i] = buffer[i] + v[i] * realized;
							}
						}
						else
						{
							for (int i = 0; i < numSteps; i++)
							{
								buffer[i] = buffer[i] + v[i] * realized;
							}
						}
					}
				}
                else
                {
                    // The step excludes xMax: xMin 1.0, xMax 1.2, numSteps 4 give points 1.00,
                    // 1.05, 1.10, 1.15.
                    GetAtExpiryPayoffArray_WithoutRealized(ref buffer, numSteps, xMin, (xMax - xMin) / numSteps, a, realized);

                }

                return buffer;

        }

		/// <summary>
		/// Same as GetCurvePayoff, but a given volatility is applied to the calculator copy.
		/// Returns null when no usable volatility can be found.
		/// </summary>
		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{

			lock(m_calculatorLock) 
			{
				if (IsDisposed || m_calculator == null)
					return null;

				// A volatility that IsInfinite flags, or one below epsilon, is replaced first by
				// the shared calculator's volatility, then by the underlying's historical
				// volatility.
				if (CustomMarketSessionTimes.IsInfinite(volatility, '\n', 127) || volatility < double.Epsilon)
				{
					double calculatorVolatility = Loader.ChartState.ReadVolatility(m_calculator, 'Ǫ', 497);

					if (calculatorVolatility < double.Epsilon)
					{
						if (m_underlying != null)
							volatility = m_underlying.HistoricalVolatility; 
					}
					else
						volatility = calculatorVolatility;
				}
			}

			// If every fallback failed, no curve is produced rather than one priced at zero
			// volatility.
			if (CustomMarketSessionTimes.IsInfinite(volatility, 'Ÿ', 269) || volatility < double.Epsilon)
				return null;

			double q = 0;
			double a = 0;
			double realized=0;

			switch(selection)
			{ 
				case TradeSelection.PAPER_TRADING:

					q = PaperTradingQuantity;
					a = PaperTradingAverageLoadPrice;
					break; 
				case TradeSelection.REAL_MARKET:
					q = RealMarketQuantity;
					a = RealMarketAverageLoadPrice;
					break; 
				case TradeSelection.ALL:
					q = Quantity;
					a = AverageLoadPrice;
					break;
			}

			// The payoff of the option already realized at analysis date t (rt) is independent
			// from the strike price:
			// 
			// rt = (pt(bid/ask) - Q(bid/ask))*m
			// 
			// In the present value there is a multiplier of e^-rt, but this multiplier is only
			// a function of the date and hence it does not affect the optimization of the strike
			// 
			// (it is applied after when farming the results of the optimization)
			realized = q * PointValue * LotSize;

			if (numSteps < 1)
				return null;

			double[] buffer = new double[numSteps];

			if (Math.Abs(q) < double.Epsilon)
				return buffer;

			// The payoff of the option minus the options already realized does not
			// depend on xPrice

			double payoffPoint = -a * realized;

			if (OptionBAWPut.HasHardwareAcceleration(773, 865))
			{
				Vector<double> pointVector = new Vector<double>(payoffPoint);
				int length = Vector<double>.Count;
				int i = 0;

				for (; i <= numSteps - length; i += length)
					pointVector.CopyTo(buffer, i);

				for (; i < numSteps; i++)
					buffer[i] = payoffPoint;
			}
			else
			{
				for (int i = 0; i < numSteps; i++)
					buffer[i] = payoffPoint;
			}

            TimeSpan x = WhatIfPlan.SubtractDateTime(m_expiryDate, analysisDate, 52, '\u0019');

            if (FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref x, 812, '̞') >= 0.5)
			{
				using (OptionCalc coc = CreateOptionCalcCopy())
                {
                    // Calculation stays switched off on this copy after the volatility is applied.
                    // GetPayoffCurve is handed the copy in that state.
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(coc, false, '͇', 890);
					FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(coc, volatility, 268, 364);

					double[] v = PortfolioViewCashFlowSettings.GetPayoffCurve(coc, xMin, xMax, numSteps, analysisDate, 358, 'ţ') as double[];
					if (v == null || v.Length < numSteps)
						return buffer;

					if (OptionBAWPut.HasHardwareAcceleration(494, 394))
					{
						int length = Vector<double>.Count;
						Vector<double> nt = new Vector<double>(realized);
						int i = 0;

						for (; i <= numSteps - length; i += length)
						{
							Vector<double> vector1 = new Vector<double>(v, i) * nt;
							Vector<double> vector2 = new Vector<double>(buffer, i);
							vector2 += vector1;
							vector2.CopyTo(buffer, i);
						}
						for(; i < numSteps; i++)
						{
							buffer[i] = buffer[i] + v[i] * realized;
						}
					}
					else
					{
						for (int i = 0; i < numSteps; i++)
						{
							buffer[i] = buffer[i] + v[i] * realized;
						}
					}
				}
            }
            else
			{
				GetAtExpiryPayoffArray_WithoutRealized(ref buffer, numSteps, xMin, (xMax-xMin)/numSteps , a, realized);

			}

			return buffer;
		}

		/// <summary>
		/// Builds the at-expiry, at-now and Monte Carlo payoff series for the whole position; the
		/// trade selection is not used here. An empty result with numSteps points comes back for a
		/// zero quantity.
		/// </summary>
		override public PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			if (IsDisposed)
				return null;

			if (numSteps < 1)
				return null;

			// get calculation data
			double qty;
			double loadPrice;
			double realized;

			PayoffChartData resData = new PayoffChartData();
			resData.SetNumPoints(numSteps);
			
			if (this.Quantity == 0) return resData;
				
			qty = Quantity;
			loadPrice = AverageLoadPrice;
				
			// The payoff of the option already realized at analysis date t (rt) is independent
			// from the strike price:
			// 
			// rt = (pt(bid/ask) - Q(bid/ask))*m
			// 
			// In the present value there is a multiplier of e^-rt, but this multiplier is only
			// a function of the date and hence it does not affect the optimization of the strike
			// 
			// (it is applied after when farming the results of the optimization)
			realized = qty * PointValue * LotSize;

			// The payoff of the option minus the options already realized does not
			// depend on xPrice

			double payoffPoint =  -loadPrice * realized;

			// All three series start at the constant cost term, and the option values are added
			// onto it by SumWithSingleOption.
			PayoffChartData.SetArrayValue(ref resData.AtExpiry, payoffPoint);
			PayoffChartData.SetArrayValue(ref resData.AtNow, payoffPoint);
			PayoffChartData.SetArrayValue(ref resData.AtMontecarlo, payoffPoint);

			WhatIfPlan.SubtractDateTime(m_expiryDate, expiryDate, 841, 'ͤ');

			double volatility= PayoffRecalculateVolatility(referencePrice);

			using (OptionCalc coc = CreateOptionCalcCopy())
			{
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(coc, false, '̡', 796);

				FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(coc, volatility, 167, 199);

				// When the applied volatility reads back below epsilon, the underlying's
				// historical volatility is applied instead, if an underlying exists.
				if (Loader.ChartState.ReadVolatility(coc, 'ʞ', 645) < double.Epsilon)
				{
					if (m_underlying != null)
					{ FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(coc, m_underlying.HistoricalVolatility, 624, 528); }
				}

				// A result that is not an elbeRen.PayoffData is ignored, leaving only the constant
				// cost term.
				elbeRen.PayoffData t = WhatIfPlan.GetPayoffData(coc, xMin, xMax, numSteps, expiryDate, atnowDate, montecarloDate, 97, 7) as elbeRen.PayoffData;
                if (t != null)
					resData.SumWithSingleOption(t, realized);

			}

			return resData;
		}
			
		#endregion

		#region methods related to payoff calculations
		
		/// <summary>
		/// Adds multiplier × payoff-at-expiry to each of the first numSteps entries of dstBuffer,
		/// pricing points x, x+step, x+2·step and so on. A null or short buffer, or numSteps &lt;
		/// 1, leaves it unchanged.
		/// </summary>
		override protected void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			if (dstBuffer == null)
				return;
			
			if (dstBuffer.Length < numSteps)
				return;

            if (numSteps < 1) return;

            double[] arrPayoff = new double[numSteps];

            // A calculator copy is used, so pricing the whole range never takes m_calculatorLock.
            // The copy is disposed once all points are priced.
            OptionCalc exercised = CreateOptionCalcCopy();
			for (int i = 0; i < numSteps; i++)
			{
                arrPayoff[i] = FXOptionBinaryPutWindow.ComputePayoffAtExpiry(exercised, x, 982, 905);
				x += step;
			}
            exercised?.Dispose();

            int j = 0;

            // Both branches compute the same sums. The vector path handles whole blocks of
            // Vector<double>.Count entries, and the scalar loop finishes the rest.
            if (OptionBAWPut.HasHardwareAcceleration(108, 8))
            {
                // this loop is vectorized if possible
                {
                    var multiplierVector = new Vector<double>(multiplier);
                    var stepSize = Vector<double>.Count;
                    var i = 0;

                    for (; i <= numSteps - stepSize; i += stepSize)
                    {
                        var dstVector = new Vector<double>(arrPayoff, i) * multiplierVector;
                        var payoffVector = new Vector<double>(dstBuffer, i);

                        payoffVector += dstVector;

                        payoffVector.CopyTo(dstBuffer, i);
                    }

                    // j continues from the first index that did not fit a full vector, so no entry
                    // is added twice.
                    j = i;
                }
                // and possibly the remaining items if any
                for (; j < numSteps; j++)
                {
                    dstBuffer[j] = dstBuffer[j] + arrPayoff[j] * multiplier;
                }
            }
            else
            {
                for (; j < numSteps; j++)
                {
                    dstBuffer[j] = dstBuffer[j] + arrPayoff[j] * multiplier;
                }
            }


            return;
            
		}
		#endregion methods related to payoff calculations

		/// <summary>
		/// Sets the lower barrier only when check XOR key is 113. Any other pair leaves the
		/// calculator unchanged.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetLowerBarrier<T0>(T0 calculator, double value, short check, short key) where T0 : OptionCalc
		{
			if ((check ^ key) != 113)
				return;

			calculator.LowerBarrier = value;
		}

		/// <summary>
		/// Returns null without touching the reader unless check XOR key is 2, so the stream
		/// position only advances on a match.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static TheoreticalQuotation ReadQuotationFrom<T0>(T0 reader, char check, int key) where T0 : BinaryReader
		{
			if ((check ^ key) != 2)
				return null;

			return reader.ReadTheoreticalQuotation();
		}

		/// <summary>
		/// Changes the watcher's event raising only when check XOR key is 51.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetRaisingEvents<T0>(T0 watcher, bool enabled, short check, char key) where T0 : FileSystemWatcher
		{
			if ((check ^ key) != 51)
				return;

			watcher.EnableRaisingEvents = enabled;
		}

		/// <summary>
		/// Returns null unless key XOR check is 100. A name that is not a string reaches GetString
		/// as null through the as cast.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static string GetLocalizedString<T0, T1, T2>(T0 resources, T1 name, T2 culture, char check, int key) where T0 : ResourceManager where T1 : class where T2 : CultureInfo
		{
			if ((key ^ check) != 100)
				return null;

			return resources.GetString(name as string, culture);
		}

    }
}
