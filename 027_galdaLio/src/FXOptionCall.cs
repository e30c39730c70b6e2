/*
 * Specialises the option-call base for foreign-exchange options. Its greek, exposure and
 * commitment properties rescale the base class's values into asset-currency units. Its break-even
 * methods add the premium paid to the strike. Its payoff methods turn position size and option
 * prices into profit and loss, all following one pattern: pick a quantity and average load price,
 * derive notional = quantity × PointValue × LotSize, start every point at the premium cost
 * -avgLoadPrice × notional, then add the option value × notional. With at least half a day left to
 * expiry they price a disposable copy of the calculator from CreateOptionCalcCopy and dispose it
 * in a finally block; closer to expiry they use the calculator's at-expiry payoff, and array work
 * runs in System.Numerics vector blocks with a scalar tail when hardware acceleration is
 * available.
 */
using System;
using System.Collections.Generic;
using elbeRen;

namespace galdaLio
{
	/// <summary>
	/// Abstract, so only concrete subclasses are created. The constructors are internal, which
	/// keeps construction inside this assembly. Behaviour comes from the OptionCall base class; the
	/// overrides here only convert units and assemble payoffs from the inherited calculator.
	/// </summary>
	public abstract class FXOptionCall : OptionCall
	{
		#region Position Greeks
		/// <summary>
		/// PositionDelta
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought if the underlying price increases by one unit|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionDelta_AssetCurrency
		{
			get
			{
				// When the notional mode is asset currency and the underlying price is positive,
				// the base value is divided by the underlying price. Otherwise it is passed
				// through unchanged, so a zero or negative price never causes a division. Example:
				// a base value of 125000 at a price of 1.25 gives 100000. Each property override
				// in this file applies this same conditional division to its own base value.
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionDelta_AssetCurrency / UnderlyingPrice : base.PositionDelta_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionGamma
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought if the underlying price increases by one unit|TYPE||UNIT|Asset currency^2|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionGamma_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionGamma_AssetCurrency / UnderlyingPrice : base.PositionGamma_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionRho
		/// </summary>
		/// |DESCRIPTION|Amount of currency lost if interest rates increase by 1%|TYPE||UNIT|Asset currency^2|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionRho_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionRho_AssetCurrency / UnderlyingPrice : base.PositionRho_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionVanna
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought if the underlying price increases by one unit and volatility decreases by one unit (it means, by 1%)|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionVanna_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionVanna_AssetCurrency / UnderlyingPrice : base.PositionVanna_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionVomma
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought if the volatility increases by one unit (it means, by 1%)|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionVomma_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionVomma_AssetCurrency / UnderlyingPrice : base.PositionVomma_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionCharm
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionCharm_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionCharm_AssetCurrency / UnderlyingPrice : base.PositionCharm_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionVeta
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionVeta_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionVeta_AssetCurrency / UnderlyingPrice : base.PositionVeta_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionColor
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionColor_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionColor_AssetCurrency / UnderlyingPrice : base.PositionColor_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionSpeed
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionSpeed_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionSpeed_AssetCurrency / UnderlyingPrice : base.PositionSpeed_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionUltima
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionUltima_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionUltima_AssetCurrency / UnderlyingPrice : base.PositionUltima_AssetCurrency;
			}
		}
		/// <summary>
		/// PositionZomma
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double PositionZomma_AssetCurrency
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.PositionZomma_AssetCurrency / UnderlyingPrice : base.PositionZomma_AssetCurrency;
			}
		}
		#endregion
		#region Exposure Greeks
		/// <summary>
		/// DeltaPercent
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought if the underlying price increases by 1%|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double DeltaPercent
		{
			get
			{
				// The percent exposures use the same conversion as the position greeks above. The
				// 1% move described in their documentation is already inside the base value; only
				// the division by price is added here.
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.DeltaPercent / UnderlyingPrice : base.DeltaPercent;
			}
		}
		/// <summary>
		/// GammaPercent
		/// </summary>
		/// |DESCRIPTION|Variation in underlying delta if the underlying price incrases by 1%|TYPE||UNIT|Asset currency^2|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double GammaPercent
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.GammaPercent / UnderlyingPrice : base.GammaPercent;
			}
		}
		/// <summary>
		/// ThetaPercent
		/// </summary>
		/// |DESCRIPTION|Amount of currency bought or lost by the passing of time|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double ThetaPercent
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.ThetaPercent / UnderlyingPrice : base.ThetaPercent;
			}
		}
		/// <summary>
		/// VegaPercent
		/// </summary>
		/// |DESCRIPTION|Amount of currency lost if market volalities decreases by 1%|TYPE||UNIT|Asset currency^2|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double VegaPercent
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.VegaPercent / UnderlyingPrice : base.VegaPercent;
			}
		}
		/// <summary>
		/// RhoPercent
		/// </summary>
		/// |DESCRIPTION|Amount of currency lost if interest rates increase by 1%|TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double RhoPercent
		{
			get
			{
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.RhoPercent / UnderlyingPrice : base.RhoPercent;
			}
		}
		/// <summary>
		/// Commitment
		/// </summary>
		/// |DESCRIPTION|Account amount required to take the position (margin requirement)|TYPE||UNIT|Account currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/DESCRIPTION|
		public override double Commitment_AssetCurrency
		{
			get
			{
				// The commitment is rescaled by the same rule, so switching the notional mode
				// changes it together with the greeks.
				return (NotionalMode == DataFeed.NotionalMode.ASSET_CURRENCY && UnderlyingPrice > 0) ? base.Commitment_AssetCurrency / UnderlyingPrice : base.Commitment_AssetCurrency;
			}
		}
		#endregion
		/// <summary>
		/// The parameterless constructor does no setup of its own. The next two pass a data feed
		/// and symbol, or an existing instance to copy, straight to the matching OptionCall base
		/// constructors.
		/// </summary>
		internal FXOptionCall()
		{
		}
		internal FXOptionCall(DataFeed.IDataFeed dataFeed, DataFeed.SymbolSelection symbol) : base(dataFeed, symbol) {}
		internal FXOptionCall(FXOptionCall option) : base(option) {}
		#region BreakEven Methods
		/// <summary>
		/// Break-even for the position is the strike plus the average price paid per unit,
		/// converted by the average exchange rate when one is set. Example: strike 1.10, average
		/// price 0.02 and rate 1.5 give 1.10 + 0.03 = 1.13.
		/// </summary>
		protected override double GetBreakEvenPoint()
		{
			double referencePrice = Strike;
			double averagePrice = AverageLoadPrice;
			// A missing or non-positive average load price, as for a position with no fills, falls
			// back to the last profit-and-loss price so the break-even still has a premium to add.
			if(averagePrice <= 0)
				averagePrice = GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST);
			if( AverageExchangeRate > 0)
				averagePrice = averagePrice * AverageExchangeRate;
			return referencePrice + averagePrice;
		}
		/// <summary>
		/// Contract-level break-even: it uses the calculator's strike rather than the Strike
		/// property, and the caller may supply the premium through avgPrice. It returns 0.0 when
		/// there is no calculator, and it never returns a negative value.
		/// </summary>
		protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
		{
			double breakeven;
			if( Calculator == null)
				return 0.0;
			breakeven = Calculator.Strike;
			// The premium is resolved in three steps. An unsupplied NaN becomes the last price; a
			// price at or below zero then becomes the theoretical quote's ask, if that quote
			// exists. If neither step gives a positive price, the value is kept as it is.
			if(Underlying.ISNAN(avgPrice))
				avgPrice = GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST);
			if(avgPrice < double.Epsilon)
				avgPrice = ((theoreticalQuote != null) ? theoreticalQuote.Ask : avgPrice);
			if( AverageExchangeRate > 0)
				avgPrice = avgPrice * AverageExchangeRate;
			breakeven = breakeven + avgPrice;
			// Clamp at zero, so a negative premium larger than the strike cannot produce a
			// negative break-even price.
			if(breakeven < 0)
				breakeven = 0.0;
			return breakeven;
		}
		#endregion
		#region Payoff Methods
		/// <summary>
		/// Calculates the payoff of the current option instance at any given time and price
		/// </summary>
		/// <param name="xPrice">Price at which the option value will be estimated</param>
		/// <param name="analysisDate">Date and time at which the option value will be estimated</param>
		/// <param name="showDividends">When true, it adds dividends effect</param>
		/// <param name="selection">Type of quantity mark-to-market</param>
		/// <returns>Option payoff at the specified moment in time</returns>
		public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL )
		{
			// Returns the profit and loss of the selected quantity at one underlying price and
			// date: (option value − avgLoadPrice) × notional. Any exception is logged and turned
			// into 0, so callers cannot tell a failure from a flat result.
			double pValue = 0;
			double avgLoadPrice = 0.0, qty = 0.0;
			try
			{
				if(IsDisposed)
					return 0.0;
				// Each trade selection pairs its own quantity with its own average load price. An
				// unknown value is treated like ALL.
				switch(selection)
				{
					case TradeSelection.ALL:
						qty = Quantity;
						avgLoadPrice = AverageLoadPrice;
						break;
					case TradeSelection.PAPER_TRADING:
						qty = (double)PaperTradingQuantity;
						avgLoadPrice = PaperTradingAverageLoadPrice;
						break;
					case TradeSelection.REAL_MARKET:
						qty = (double)RealMarketQuantity;
						avgLoadPrice = RealMarketAverageLoadPrice;
						break;
					default:
						qty = Quantity;
						avgLoadPrice = AverageLoadPrice;
						break;
				}
				// Notional turns a per-unit price into money. Example: quantity 2, PointValue 1
				// and LotSize 100000 give a notional of 200000, so a price move of 0.001 is worth
				// 200.
				double notional = qty * PointValue * LotSize;
				if(qty == 0)
					return 0.0;
				// A default analysis date means no date was chosen, and the result is 0 rather
				// than a value for year one.
				if(analysisDate == DateTime.MinValue)
					return 0.0;
				
				// With less than half a day left, the option is valued at its at-expiry payoff
				// instead of by the pricing model. Example: expiry at 12:00 and analysis at 06:00
				// on the same day give 0.25 days, so the expiry branch is taken.
				if(m_expiryDate.Subtract(analysisDate).TotalDays < 0.5)
					return -avgLoadPrice * notional + Calculator.GetPayoffAtExpiry(xPrice) * notional;
				
				// The calculator is copied so that changing its date, volatility and price for
				// this one estimate leaves the live instance's settings untouched. The copy is
				// disposed in the finally block below.
				System.Object copyObject = CreateOptionCalcCopy(true);
				try
				{
					OptionCalc calc = copyObject as OptionCalc;
					// Commitment display is switched off while the inputs are changed and switched
					// back on before OptionPrice is read. The price is therefore taken with the
					// copy in its normal display state.
					calc.ShowCommitment = false;
					calc.AnalysisDate = analysisDate;
					double historicalVol = PayoffRecalculateVolatility(referencePrice);
					// A volatility at or below zero from PayoffRecalculateVolatility falls back to
					// the underlying's historical volatility. When there is no underlying, the
					// non-positive value is kept.
					if(historicalVol < double.Epsilon)
					{
						if(m_underlying != null)
							historicalVol = m_underlying.HistoricalVolatility;
					}
					calc.Volatility = historicalVol;
					calc.UnderlyingPrice = xPrice;
					calc.ShowCommitment = true;
					// Example: option price 0.015, average load price 0.01 and notional 200000
					// give (0.015 − 0.01) × 200000 = 1000.
					pValue = calc.OptionPrice * notional - avgLoadPrice * notional;
				}
				finally
				{
					if(copyObject as OptionCalc != null)
					{
						(copyObject as OptionCalc).Dispose();
					}
				}
			}
			catch(Exception e)
			{
				zalneBex.Logger.Iceberg.Error(e);
				pValue = 0;
			}
			return pValue;
		}
		/// <summary>
		/// CurvePayoff
		/// </summary>
		/// <param name="xMin">Underlying price range lower limit</param>
		/// /// |TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="xMax">Underlying price range upper limit</param>
		/// /// |TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="numSteps">Number of steps to divide the underlying price range</param>
		/// /// |TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="analysisDate">Datetime of the evaluation</param>
		/// <param name="showDividends">True to include dividends cashflow in the estimation</param>
		/// <returns>Array of doubles</returns>
		public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			// Fills one profit-and-loss value per step across the price range [xMin, xMax) for the
			// selected trades, using the calculator copy's own volatility. It returns null when
			// disposed or when numSteps is not positive, and an all-zero array when the quantity
			// is zero.
			double avgLoadPrice = 0.0, qty = 0.0, notional;

			if(IsDisposed)
				return null;
			
			#region SELECT POSITIONS
			switch(selection)
			{
				case TradeSelection.ALL:
					qty = Quantity;
					avgLoadPrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					qty = (double)PaperTradingQuantity;
					avgLoadPrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					qty = (double)RealMarketQuantity;
					avgLoadPrice = RealMarketAverageLoadPrice;
					break;
				default:
					qty = Quantity;
					avgLoadPrice = AverageLoadPrice;
					break;
			}
			#endregion
			
			notional = qty * PointValue * LotSize;
			
			#region Basic checks
			if(numSteps <= 0)
				return null;
			
			double[] valuesArray = new double[numSteps];
			
			if(qty == 0)
				return valuesArray;
			#endregion
			
			// Every point starts as the premium cost, which is negative for a long position and
			// positive for a short one. The option value per point is then added on top.
			double constantAllArraysValue = -avgLoadPrice * notional;
			
			#region Initialize with constant array value
			// The vector loop writes whole blocks of Vector<double>.Count values, and the scalar
			// loop finishes the remainder. Example: with a count of 4 and numSteps 10, two blocks
			// fill indexes 0–7 and the tail fills 8 and 9.
			if(System.Numerics.Vector.IsHardwareAccelerated)
			{
				System.Numerics.Vector<double> constantBlockVector = new System.Numerics.Vector<double>(constantAllArraysValue);
				int vectorSizeInElements = System.Numerics.Vector<double>.Count;
				int fillVectorIdx = 0;

				while(fillVectorIdx <= numSteps - vectorSizeInElements)
				{
					constantBlockVector.CopyTo(valuesArray, fillVectorIdx);
					fillVectorIdx += vectorSizeInElements;
				}

				while(fillVectorIdx < numSteps)
				{
					valuesArray[fillVectorIdx] = constantAllArraysValue;
					++fillVectorIdx;
				}
			}
			else
			{
				int i = 0;
				
				while( i < numSteps)
				{
					valuesArray[i] = constantAllArraysValue;
					++i;
				}
			}
			#endregion
			
			#region Check At Expiry Arrays
			// This is the mirror of the half-day test in GetPayoffAt: at least half a day to
			// expiry uses the model curve, anything less uses the at-expiry payoff.
			if (m_expiryDate.Subtract(analysisDate).TotalDays >= 0.5)
			{ 
				#region CALCULATE REAL OPTION VALUE
				System.Object copyObject = CreateOptionCalcCopy(true);
				try {
					object returnArray = (copyObject as OptionCalc).GetCurvePayoff(xMin, xMax, numSteps, analysisDate);

					// If the copy returns something other than a double array, or one shorter than
					// numSteps, the method returns the premium-only baseline. It does not fail in
					// that case.
					if(!(returnArray is double[]))
						return valuesArray;

					if(((double[])returnArray).Length < numSteps)
						return valuesArray;

					if(System.Numerics.Vector.IsHardwareAccelerated)
					{
						System.Numerics.Vector<double> returnVector;
						System.Numerics.Vector<double> valuesVector;
						int vectorSizeInElements = System.Numerics.Vector<double>.Count;
						System.Numerics.Vector<double> notionalMultiplier = new System.Numerics.Vector<double>(notional);
						int fillVectorIdx = 0;

						while(fillVectorIdx <= numSteps - vectorSizeInElements)
						{
							// Each vector reads Count consecutive values starting at
							// fillVectorIdx. The loop condition keeps that read inside both
							// arrays.
							returnVector = new System.Numerics.Vector<double>((double[])returnArray, fillVectorIdx) * notionalMultiplier;
							valuesVector = new System.Numerics.Vector<double>(valuesArray, fillVectorIdx);
							
							valuesVector += returnVector;
							
							valuesVector.CopyTo(valuesArray, fillVectorIdx);
							fillVectorIdx += vectorSizeInElements;
						}

						while(fillVectorIdx < numSteps)
						{
							valuesArray[fillVectorIdx] = valuesArray[fillVectorIdx] + ((double[])returnArray)[fillVectorIdx] * notional;
							++fillVectorIdx;
						}
					}
					else
					{
						int fillVectorIdx = 0;

						while(fillVectorIdx < numSteps)
						{
							valuesArray[fillVectorIdx] = valuesArray[fillVectorIdx] + ((double[])returnArray)[fillVectorIdx] * notional;
							++fillVectorIdx;
						}
					}
				} finally {
					if(copyObject as OptionCalc != null)
					{
						(copyObject as OptionCalc).Dispose();
					}
				}
				
				// return results
				return valuesArray;
				#endregion
			} else {
				#region CALCULATE EXPIRED AREA VALUE
				// The step is (xMax − xMin) / numSteps, and the sample x advances numSteps times
				// from xMin. Example: xMin 1.00, xMax 1.20 and 10 steps give a step of 0.02 and
				// samples 1.00 to 1.18.
				GetAtExpiryPayoffArray_WithoutRealized(ref valuesArray, numSteps, xMin, (xMax - xMin) / (numSteps), avgLoadPrice, notional);
				
				// return results
				return valuesArray;
				#endregion
			}
			#endregion
		}
		/// <summary>
		/// CurvePayoff
		/// </summary>
		/// <param name="volatility">Volatility of the underlying used in Black-Scholes formula for price estimation</param>
		/// /// |TYPE||UNIT|%|/UNIT|PRECISION|2|/PRECISION||MIN|1|/MIN||MAX|0|/MAX||MIN_EXCLUDED|False|/MIN_EXCLUDED||MAX_EXCLUDED|False|/MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="xMin">Underlying price range lower limit</param>
		/// /// |TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="xMax">Underlying price range upper limit</param>
		/// /// |TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="numSteps">Number of steps to divide the underlying price range</param>
		/// /// |TYPE||UNIT|Asset currency|/UNIT|PRECISION|2|/PRECISION||MIN||MAX||MIN_EXCLUDED||MAX_EXCLUDED||/TYPE||/DESCRIPTION|
		/// <param name="analysisDate">Datetime of the evaluation</param>
		/// <param name="showDividends">True to include dividends cashflow in the estimation</param>
		/// <returns>Array of doubles</returns>
		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			// Works like GetCurvePayoff, but prices the model curve at a caller-chosen volatility
			// that is forced onto the calculator copy before the curve is requested.
			double avgLoadPrice = 0.0, qty = 0.0, notional;

			if(IsDisposed)
				return null;

			// A NaN or non-positive volatility is replaced. The calculator's volatility is used
			// when positive; otherwise the underlying's historical volatility is used, or the
			// calculator's value again if there is no underlying.
			if(Underlying.ISNAN(volatility) || volatility < double.Epsilon)
			{
				if( Calculator.Volatility < double.Epsilon)
				{
					if(m_underlying != null)
						volatility = m_underlying.HistoricalVolatility;
					else
						volatility = Calculator.Volatility;
				}
				else
				{
					volatility = Calculator.Volatility;
				}
			}
			
			// If no usable volatility is found after the fallbacks, the method returns null rather
			// than an array priced at zero volatility.
			if(Underlying.ISNAN(volatility))
				return null;

			if( volatility < double.Epsilon)
			{
				return null;
			}

			#region SELECT POSITIONS
			switch(selection)
			{
				case TradeSelection.ALL:
					qty = Quantity;
					avgLoadPrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					qty = (double)PaperTradingQuantity;
					avgLoadPrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					qty = (double)RealMarketQuantity;
					avgLoadPrice = RealMarketAverageLoadPrice;
					break;
				default:
					qty = Quantity;
					avgLoadPrice = AverageLoadPrice;
					break;
			}
			#endregion
			
			notional = qty * PointValue * LotSize;
			
			#region Basic checks
			if(numSteps <= 0)
				return null;
			
			double[] valuesArray = new double[numSteps];
			
			if(qty == 0)
				return valuesArray;
			#endregion
			
			double constantAllArraysValue = -avgLoadPrice * notional;

			#region Initialize with constant array value
			if(System.Numerics.Vector.IsHardwareAccelerated)
			{
				System.Numerics.Vector<double> constantBlockVector = new System.Numerics.Vector<double>(constantAllArraysValue);
				int vectorSizeInElements = System.Numerics.Vector<double>.Count;
				int fillVectorIdx = 0;

				while(fillVectorIdx <= numSteps - vectorSizeInElements)
				{
					constantBlockVector.CopyTo(valuesArray, fillVectorIdx);
					fillVectorIdx += vectorSizeInElements;
				}

				while(fillVectorIdx < numSteps)
				{
					valuesArray[fillVectorIdx] = constantAllArraysValue;
					++fillVectorIdx;
				}
			}
			else
			{
				int i = 0;

				while( i < numSteps)
				{
					valuesArray[i] = constantAllArraysValue;
					++i;
				}
			}
			#endregion
			
			#region Check At Expiry Arrays
			if (m_expiryDate.Subtract(analysisDate).TotalDays >= 0.5)
			{ 
				#region CALCULATE REAL OPTION VALUE
				System.Object copyObject = CreateOptionCalcCopy(true);
				try {
					(copyObject as OptionCalc).ShowCommitment = false;
					(copyObject as OptionCalc).Volatility = volatility;
					object returnArray = (copyObject as OptionCalc).GetCurvePayoff(xMin, xMax, numSteps, analysisDate);

					// A null curve from the copy leaves the premium-only baseline as the result.
					if((double[])returnArray == null)
						return valuesArray;

					if(((double[])returnArray).Length < numSteps)
						return valuesArray;

					if(System.Numerics.Vector.IsHardwareAccelerated)
					{
						System.Numerics.Vector<double> returnVector;
						System.Numerics.Vector<double> valuesVector;
						int vectorSizeInElements = System.Numerics.Vector<double>.Count;
						// The multiplier is -notional and it is subtracted, which adds returned
						// value × notional, the same sum as GetCurvePayoff. Example: 0.02 with
						// notional 1000 gives −(0.02 × −1000) = +20.
						System.Numerics.Vector<double> notionalMultiplier = new System.Numerics.Vector<double>(-notional);
						int fillVectorIdx = 0;

						while(fillVectorIdx <= numSteps - vectorSizeInElements)
						{
							returnVector = new System.Numerics.Vector<double>(returnArray as double[], fillVectorIdx) * notionalMultiplier;
							valuesVector = new System.Numerics.Vector<double>(valuesArray, fillVectorIdx);
							
							valuesVector -= returnVector;
							
							valuesVector.CopyTo(valuesArray, fillVectorIdx);
							fillVectorIdx += vectorSizeInElements;
						}

						while(fillVectorIdx < numSteps)
						{
							valuesArray[fillVectorIdx] = valuesArray[fillVectorIdx] - ((double[])returnArray)[fillVectorIdx] * -notional;
							++fillVectorIdx;
						}
					}
					else
					{
						int fillVectorIdx = 0;

						while(fillVectorIdx < numSteps)
						{
							valuesArray[fillVectorIdx] = valuesArray[fillVectorIdx] - ((double[])returnArray)[fillVectorIdx] * -notional;
							++fillVectorIdx;
						}
					}
				} finally {
					if(copyObject as OptionCalc != null)
					{
						(copyObject as OptionCalc).Dispose();
					}
				}
				
				// return results
				return valuesArray;
				#endregion
			}
			else
			{
				#region CALCULATE EXPIRED AREA VALUE
				GetAtExpiryPayoffArray_WithoutRealized(ref valuesArray, numSteps, xMin, (xMax - xMin) / (numSteps), avgLoadPrice, notional);
				
				// return results
				return valuesArray;
				#endregion
			}
			#endregion
		}
		/// <summary>
		/// Builds the expiry, current-date and Monte Carlo payoff curves in one call. Unlike the
		/// other payoff methods it always uses the total Quantity and AverageLoadPrice, with no
		/// trade selection. The three dates are only passed on to the copy; this method does not
		/// assign them.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			PayoffChartData featuresToShow;
			double avgLoadPrice = 0.0, qty = 0.0, notional;

			if(IsDisposed)
			{
				return null;
			}

			if(Calculator == null)
			{
				return null;
			}
			
			// Returns null when numSteps is below one, so SetNumPoints is never called with an
			// empty size.
			if(numSteps >= 1 == false)
			{
				return null;
			}

			featuresToShow = new PayoffChartData();
			((PayoffChartData) featuresToShow).SetNumPoints(numSteps);

			qty = Quantity;
			avgLoadPrice = AverageLoadPrice;
			
			// A zero quantity returns chart data that has been sized but not filled.
			if(qty == 0)
			{
				return featuresToShow as PayoffChartData;
			}

			notional = qty * PointValue * LotSize;
			
			double constantAllArraysValue = -avgLoadPrice * notional;
			
			// All three curves start from the same premium cost, because the same position is
			// valued under each scenario.
			PayoffChartData.SetArrayValue(ref featuresToShow.AtExpiry, constantAllArraysValue);
			PayoffChartData.SetArrayValue(ref featuresToShow.AtNow, constantAllArraysValue);
			PayoffChartData.SetArrayValue(ref featuresToShow.AtMontecarlo, constantAllArraysValue);

			double historicalVol = PayoffRecalculateVolatility(referencePrice);

			System.Object copyObject = CreateOptionCalcCopy(true);
			try {
				(copyObject as OptionCalc).ShowCommitment = false;
				(copyObject as OptionCalc).Volatility = historicalVol;
				
				// The recalculated volatility is replaced by the underlying's historical
				// volatility when it is not positive and an underlying exists.
				if((copyObject as OptionCalc).Volatility < double.Epsilon && m_underlying != null)
				{
					(copyObject as OptionCalc).Volatility = m_underlying.HistoricalVolatility;
				}
				
				object featuresToShowTemp = (copyObject as OptionCalc).GetPayoffChartData(xMin, xMax, numSteps, expiryDate, atnowDate, montecarloDate);
				
				// Only a PayoffData result is merged; it is scaled by notional and added onto the
				// premium baseline. Any other result leaves the premium-only curves.
				if(featuresToShowTemp is elbeRen.PayoffData)
				{
					featuresToShow.SumWithSingleOption(featuresToShowTemp as elbeRen.PayoffData, notional);
				}
			} finally {
				if(copyObject as OptionCalc != null)
				{
					(copyObject as OptionCalc).Dispose();
				}
			}

			return featuresToShow as PayoffChartData;
		}
		
		/// <summary>
		/// Adds multiplier × at-expiry payoff at each sample point xMin, xMin + step, and so on
		/// into dstBuffer, which must already hold the baseline. It does nothing when the buffer is
		/// null or shorter than numSteps, or when numSteps is below one.
		/// </summary>
		protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			if(dstBuffer == null)
				return;
			
			if(dstBuffer.Length < numSteps)
				return;

			if(numSteps < 1)
				return;

			// The payoffs are computed into a separate array first, so the accumulation below can
			// run as vector blocks over two aligned arrays.
			object generic4Data = new double[numSteps];
			int stepBlockIdx;

			for(stepBlockIdx = 0; stepBlockIdx < numSteps; stepBlockIdx++)
			{
				((double[])generic4Data)[stepBlockIdx] = Calculator.GetPayoffAtExpiry(x);
				// x advances by repeated addition, so any rounding error in step builds up across
				// the samples.
				x += step;
			}

			#region USE VECTOR MATH
			if(System.Numerics.Vector.IsHardwareAccelerated)
			{
				System.Numerics.Vector<double> generic4VectorInstance = new System.Numerics.Vector<double>(multiplier);
				int generic4VectorSize = System.Numerics.Vector<double>.Count;

				int generic4WorkIdx = 0;
				
				while(generic4WorkIdx <= numSteps - generic4VectorSize)
				{
					System.Numerics.Vector<double> generic4ResultVector = new System.Numerics.Vector<double>((double[])generic4Data, generic4WorkIdx) * generic4VectorInstance;
					System.Numerics.Vector<double> atExpiryVector = new System.Numerics.Vector<double>(dstBuffer, generic4WorkIdx);

					atExpiryVector += generic4ResultVector;

					atExpiryVector.CopyTo(dstBuffer, generic4WorkIdx);

					generic4WorkIdx += generic4VectorSize;
				}

				while(generic4WorkIdx < numSteps)
				{
					dstBuffer[generic4WorkIdx] = dstBuffer[generic4WorkIdx] + ((double[])generic4Data)[generic4WorkIdx] * multiplier;
					++generic4WorkIdx;
				}

				// The early return after the vector path is what keeps the scalar loop below from
				// adding the payoff a second time.
				return;
			}
			#endregion

			#region USE SCALAR MATH
			int stepArrayIdx = 0;
			while(stepArrayIdx < numSteps)
			{
				dstBuffer[stepArrayIdx] = dstBuffer[stepArrayIdx] + ((double[])generic4Data)[stepArrayIdx] * multiplier;
				++stepArrayIdx;
			}
			#endregion
		}
		#endregion

		/// <summary>
		/// A field-only holder for gamma-scalping settings and status. It has no logic of its own,
		/// and its constructor leaves every field at its default of zero, false or null.
		/// </summary>
		internal sealed class GammaScalpingState
		{
			internal double LowerBound;
			internal double UpperBound;
			internal double StepSize;
			internal bool IsActive;
			internal bool IsEnabled;
			internal GammaScalpingLevelsMultiplier LevelsMultiplier;
			internal Underlying Underlying;
			internal string Label;
			internal bool IsPaused;
			internal GammaScalpingStartStatus StartStatus;
			internal GammaScalpingCall Call;
			internal double Spacing;
			internal double Offset;
			/// <summary>
			/// The handler is a plain field rather than an event, so any code with access to this
			/// class can both invoke it and replace it.
			/// </summary>
			internal EventHandler<string> StatusChanged;

			internal GammaScalpingState()
			{
			}
		}
	}
}
