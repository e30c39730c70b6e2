/*
 * Describes and values a forex double no-touch option with knock-out barriers on both sides, and
 * builds the payoff curves and chart series for it. Construction and deserialization fix the
 * exotic type and barrier kinds and attach a dedicated calculator, which SetStrike and the pricing
 * methods then use. Every payoff method subtracts the position cost, then adds either a priced
 * value or the expiry payoff, whichever the half-day gap to expiry selects. The curve methods give
 * each processor its own calculator copy and a disjoint slice of points, so copies share no state
 * and each index is written by one thread only.
 */
namespace galdaLio.Options.FX
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Threading.Tasks;
	using DataFeed;
	using zalneBex;
	using elbeRen;
	using galdaLio.Strategies;
	using galdaLio.Trades;
	using galdaLio.WhatIf;
	
	public partial class FXOptionDoubleNoTouch : Option
	{
		/// <summary>
		/// Registers formatted and raw getters for the barrier and payout properties. The early
		/// return on a non-empty formatted map makes the base setup run once. The base entries are
		/// removed before Add, because Dictionary.Add throws on a key that already exists.
		/// </summary>
		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();
			m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
			m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
			m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
			m_formattedPropertiesMap.Remove(Security.Properties.LowerBarrier);
			m_formattedPropertiesMap.Remove(Security.Properties.UpperBarrier);

			m_propertiesMap.Remove(Security.Properties.BarrierType);
			m_propertiesMap.Remove(Security.Properties.ExoticPayout);
			m_propertiesMap.Remove(Security.Properties.LowerBarrier);
			m_propertiesMap.Remove(Security.Properties.UpperBarrier);
			m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

			m_formattedPropertiesMap.Add(Security.Properties.BarrierType, delegate() { return ExoticType.ToString(); });
			m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, () => GetStrategyCurrencyString(ExoticPayout));
			// Barriers show one decimal more than the price, in invariant culture: with
			// PriceDecimalDigits 4 the format is "F5", so 1.2345 shows as "1.23450". With 0 digits
			// the format is "F0".
			m_formattedPropertiesMap.Add(Security.Properties.LowerBarrier, () => LowerBarrier.ToString(@"F" + (PriceDecimalDigits > 0
							? (PriceDecimalDigits + 1) : 0).ToString(), System.Globalization.CultureInfo.InvariantCulture));
			m_formattedPropertiesMap.Add(Security.Properties.UpperBarrier, () => UpperBarrier.ToString(@"F" + (PriceDecimalDigits > 0
							? (PriceDecimalDigits + 1) : 0).ToString(), System.Globalization.CultureInfo.InvariantCulture));
			m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, () => StrategyMonetaryExchangeInfo.ConvertFromUSD(ExoticPayout_AssetCurrency, 
				CurrencySymbol));

			m_propertiesMap.Add(Security.Properties.BarrierType, () => ExoticType);
			m_propertiesMap.Add(Security.Properties.ExoticPayout, () => ExoticPayout);
			m_propertiesMap.Add(Security.Properties.LowerBarrier, () => LowerBarrier);
			m_propertiesMap.Add(Security.Properties.UpperBarrier, () => UpperBarrier);
			m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, () => ExoticPayout_AssetCurrency);
		}

		/// <summary>
		/// Restores the fixed exotic type and knock-out barrier kinds after the base
		/// deserialization, the same values the constructors set.
		/// </summary>
		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();
			ExoticType = ExoticType.TOUCH;
			
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
		}

		/// <summary>
		/// Forwards the strike to the calculator under its lock. If no calculator exists yet, the
		/// value is silently dropped.
		/// </summary>
		protected override void SetStrike(double value)
		{
			lock (m_calculatorLock)
			{
				if (m_calculator != null)
					((FXOptionCalcDoubleNoTouch)m_calculator).Strike = value;
			}
		}

		public FXOptionDoubleNoTouch()
		{
			m_securityType = SecurityType.FX_OPTION_DOUBLE_NO_TOUCH;
			ExoticType = ExoticType.TOUCH;

			m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

			m_calculator = new FXOptionCalcDoubleNoTouch();
		}

		public FXOptionDoubleNoTouch(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.FX_OPTION_DOUBLE_NO_TOUCH;
			ExoticType = ExoticType.TOUCH;

			m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

			m_calculator = new FXOptionCalcDoubleNoTouch();
		}

		/// <summary>
		/// The copy gets its own clone of the source calculator, taken under the source's lock so
		/// the clone reflects one consistent state. Without a source calculator it gets a fresh
		/// one.
		/// </summary>
		public FXOptionDoubleNoTouch(FXOptionDoubleNoTouch rhs) : base(rhs)
		{
			m_securityType = SecurityType.FX_OPTION_DOUBLE_NO_TOUCH;
			ExoticType = ExoticType.TOUCH;

			m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

			if (rhs != null && rhs.m_calculator != null)
			{
				lock (rhs.m_calculatorLock)
					m_calculator = (FXOptionCalcDoubleNoTouch)((FXOptionCalcDoubleNoTouch)(rhs.m_calculator)).Clone();
			}
			else
				m_calculator = new FXOptionCalcDoubleNoTouch();

		}

		/// <summary>
		/// Returns the profit or loss of the selected trades at one underlying price. It returns 0
		/// when disposed, when the quantity is zero, when the analysis date is DateTime.MinValue,
		/// or on any exception, which is logged.
		/// </summary>
		public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			double result = 0;

			try
			{
				if (IsDisposed)
					return 0;

				double quantity = 0, averageLoadPrice = 0;
				switch (selection)
				{
					case TradeSelection.ALL:
						quantity = Quantity;
						averageLoadPrice = AverageLoadPrice;
						break;
					case TradeSelection.PAPER_TRADING:
						quantity = PaperTradingQuantity;
						averageLoadPrice = PaperTradingAverageLoadPrice;
						break;
					case TradeSelection.REAL_MARKET:
						quantity = RealMarketQuantity;
						averageLoadPrice = RealMarketAverageLoadPrice;
						break;
				}
					
				// Scales the contract count to money. For example, quantity 2, PointValue 1 and
				// LotSize 100000 give q = 200000, and an average price of 0.01 then costs 2000.
				double q = quantity * PointValue * LotSize;

				if (Math.Abs(quantity) < double.Epsilon)
					return 0;

				double calculatorPrice;
				if (analysisDate == DateTime.MinValue)
					return 0;

				TimeSpan ts = WhatIfPlan.GetYearsBetween(m_expiryDate, analysisDate);
				// At least half a day from expiry, the option is priced on a disposable calculator
				// copy. Otherwise the expiry payoff from the shared calculator is used.
				if (ts.TotalDays >= 0.5)
				{
						using (var calculator = (FXOptionCalcDoubleNoTouch)(CreateOptionCalcCopy()))
						{
							// CalcEnabled is off while the inputs change and is turned on before
							// Price is read, so the price uses all of the new inputs.
							calculator.CalcEnabled = false;
							calculator.AnalysisDate = analysisDate;

							calculatorPrice = PayoffRecalculateVolatility(referencePrice);
							// A near-zero recalculated volatility falls back to the underlying's
							// historical volatility when an underlying exists.
							if (calculatorPrice < double.Epsilon)
							{
								if (m_underlying != null)
									calculatorPrice = m_underlying.HistoricalVolatility;
							}

							calculator.Volatility = calculatorPrice;
							calculator.UnderlyingPrice = xPrice;
							calculator.CalcEnabled = true;
							result = (-averageLoadPrice * q) + (calculator.Price * q);
						}
				}
				else
				{
					double atOptionDate = 0;

					lock (m_calculatorLock)
					{
						atOptionDate = (-averageLoadPrice * q) + (m_calculator.GetPayoffAtExpiry(xPrice) * q);
					}

					result = atOptionDate;
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				result = 0;
			}

			return result;
		}

		/// <summary>
		/// Returns numSteps points starting at xMin in steps of (xMax - xMin) / numSteps, so xMax
		/// itself is not sampled. For example, 1.0 to 2.0 in 10 steps samples 1.0 through 1.9.
		/// </summary>
		public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (IsDisposed)
				return null;

			if (numSteps < 1)
				return null;

			double[] result = new double[numSteps];
			double quantity = 0, averageLoadPrice = 0;
			double q;

			switch (selection)
			{
				case TradeSelection.ALL:
					quantity = Quantity;
					averageLoadPrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					quantity = PaperTradingQuantity;
					averageLoadPrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					quantity = RealMarketQuantity;
					averageLoadPrice = RealMarketAverageLoadPrice;
					break;
			}

			q = quantity * PointValue * LotSize;

			// With zero quantity the array stays all zeros and is not filled with the cost.
			if (Math.Abs(quantity) < double.Epsilon)
				return result;

			OptionCalc[] calculators = null;
			double step, X, value;

			X = xMin;
			step = (xMax - X) / (numSteps);
			value = -averageLoadPrice * q;

			// Every point starts at the negated cost. The later passes add the value onto it
			// instead of overwriting it.
			for (int i = 0; i < numSteps; i++)
			{
				result[i] = value;
			}

			TimeSpan ts = WhatIfPlan.GetYearsBetween(m_expiryDate, analysisDate);
			if (ts.TotalDays < 0.5)
			{
				GetAtExpiryPayoffArray_WithoutRealized(ref result, numSteps, X, step, averageLoadPrice, q);

				return result;
			}

			// Creates one calculator copy per processor, so parallel pricing never touches the
			// shared calculator or its lock.
			calculators = new OptionCalc[Environment.ProcessorCount];
			Parallel.For(0, Environment.ProcessorCount, a =>
				{
					calculators[a] = CreateOptionCalcCopy();
					calculators[a].CalcEnabled = false;
				}
			);

			// Splits the work by integer division, and the last thread takes the remainder. With 4
			// processors and 10 steps the ranges are [0,2), [2,4), [4,6) and [6,10). With fewer
			// steps than processors, the last thread does all of them.
			var stepsPerThread = numSteps / Environment.ProcessorCount;
			Parallel.For(0, Environment.ProcessorCount, (currentThread) =>
			{
				var pbeg = currentThread * stepsPerThread;
				var pend = pbeg + stepsPerThread;
				if (currentThread == Environment.ProcessorCount - 1)
					pend = numSteps;

				var calculator = calculators[currentThread];
				for (int p = pbeg; p < pend; p++)
				{
					calculator.CalcEnabled = false;
					calculator.AnalysisDate = analysisDate;
					calculator.UnderlyingPrice = xMin + step * p;

					// The copy keeps its own volatility. Historical volatility is used only when
					// that is near zero.
					if (calculator.Volatility < double.Epsilon && m_underlying != null)
						calculator.Volatility = m_underlying.HistoricalVolatility;

					calculator.CalcEnabled = true;
					result[p] += calculator.Price * q;
				}
			});

			// Disposes every copy once the parallel loops have finished.
			for (int i = 0; i < calculators.Length; i++)
			{
				if (calculators[i] != null)
					calculators[i].Dispose();

				calculators[i] = null;
			}

			return result;
		}

		/// <summary>
		/// Works like GetCurvePayoff, but prices every point with one volatility. If the given
		/// value is NaN, infinite or near zero, it is replaced under the calculator lock by the
		/// calculator's volatility, or by historical volatility when that is near zero. If that
		/// still gives no usable value, the method returns null.
		/// </summary>
		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (IsDisposed)
				return null;

			if (numSteps < 1)
				return null;
	
			double quantity = 0, averageLoadPrice = 0;
			double q;

			lock (m_calculatorLock)
			{
				if (double.IsNaN(volatility) || double.IsInfinity(volatility) || volatility < double.Epsilon)
				{
					if (m_calculator.Volatility < double.Epsilon && m_underlying != null)
						volatility = m_underlying.HistoricalVolatility;
					else
						volatility = m_calculator.Volatility;
				}
			}

			if (double.IsNaN(volatility) || double.IsInfinity(volatility) || volatility < double.Epsilon)
				return null;

			switch (selection)
			{
				case TradeSelection.ALL:
					quantity = Quantity;
					averageLoadPrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					quantity = PaperTradingQuantity;
					averageLoadPrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					quantity = RealMarketQuantity;
					averageLoadPrice = RealMarketAverageLoadPrice;
					break;
			}

			q = quantity * PointValue * LotSize;

			double[] result = new double[numSteps];

			if (Math.Abs(quantity) < double.Epsilon)
				return result;

			OptionCalc[] calculators = null;
			double step, X, value;

			X = xMin;
			step = (xMax - X) / (numSteps);
			value = -averageLoadPrice * q;

			for (int i = 0; i < numSteps; i++)
			{
				result[i] = value;
			}

			TimeSpan ts = WhatIfPlan.GetYearsBetween(m_expiryDate, analysisDate);
			if (ts.TotalDays < 0.5)
			{
				GetAtExpiryPayoffArray_WithoutRealized(ref result, numSteps, X, step, averageLoadPrice, q);

				return result;
			}

			calculators = new OptionCalc[Environment.ProcessorCount];
			Parallel.For(0, Environment.ProcessorCount, a =>
			{
				calculators[a] = CreateOptionCalcCopy();
				calculators[a].CalcEnabled = false;
			});

			var stepsPerThread = numSteps / Environment.ProcessorCount;
			Parallel.For(0, Environment.ProcessorCount, (currentThread) =>
			{
				var pbeg = currentThread * stepsPerThread;
				var pend = pbeg + stepsPerThread;
				if (currentThread == Environment.ProcessorCount - 1)
					pend = numSteps;

				var calculator = calculators[currentThread];
				for (int p = pbeg; p < pend; p++)
				{
					calculator.CalcEnabled = false;
					calculator.AnalysisDate = analysisDate;
					calculator.UnderlyingPrice = xMin + step * p;
					calculator.Volatility = volatility;
					calculator.CalcEnabled = true;

					result[p] += calculator.Price * q;
				}
			});

			for (int i = 0; i < calculators.Length; i++)
			{
				if (calculators[i] != null)
					calculators[i].Dispose();

				calculators[i] = null;
			}

			return result;
		}

		/// <summary>
		/// Fills the expiry, now and Monte Carlo series and the Greek curves for the whole
		/// position, with no trade selection. Zero quantity returns an empty chart sized to
		/// numSteps.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			if (IsDisposed)
				return null;

			if (m_calculator == null)
				return null;

			if (numSteps < 1)
				return null;

			var payoffChartData = new PayoffChartData();
			payoffChartData.SetNumPoints(numSteps);

			if (Quantity == 0)
				return payoffChartData;
	
			double averageLoadPrice = AverageLoadPrice;
			double quantity = Quantity * PointValue * LotSize;
	
			var step = (xMax - xMin) / (numSteps);
			var X = xMin;
			double value = -averageLoadPrice * quantity;
			PayoffChartData.SetArrayValue(ref payoffChartData.AtExpiry, value);
			PayoffChartData.SetArrayValue(ref payoffChartData.AtNow, value);
			PayoffChartData.SetArrayValue(ref payoffChartData.AtMontecarlo, value);

			// Whether the expiry series is priced or taken from the expiry payoff depends on the
			// gap between the option's expiry and the requested expiry date, not on the analysis
			// date.
			var elapsedTime = WhatIfPlan.GetYearsBetween(m_expiryDate, expiryDate);

			var calculationVolatility = PayoffRecalculateVolatility(referencePrice);

			// The ref parameters are copied to locals because lambdas cannot capture ref
			// parameters.
			var expiryDateValue = expiryDate;
			var atnowDateValue = atnowDate;
			// Volatility is set once per copy and reused by all three passes, so the historical
			// fallback in one pass carries into the later passes on that copy.
			var calculators = new OptionCalc[Environment.ProcessorCount];
			Parallel.For(0, Environment.ProcessorCount, a =>
				{
					calculators[a] = CreateOptionCalcCopy();
					calculators[a].CalcEnabled = false;
					calculators[a].Volatility = calculationVolatility;
				}
			);

			var stepsPerThread = numSteps / Environment.ProcessorCount;

			if (elapsedTime.TotalDays >= 0.5)
			{
				Parallel.For(0, Environment.ProcessorCount, (currentThread) =>
					{
						var pbeg = currentThread * stepsPerThread;
						var pend = pbeg + stepsPerThread;
						if (currentThread == Environment.ProcessorCount - 1)
							pend = numSteps;

						var calculator = calculators[currentThread];
						for (int p = pbeg; p < pend; p++)
						{
							calculator.CalcEnabled = false;
							calculator.AnalysisDate = expiryDateValue;
							calculator.UnderlyingPrice = xMin + step * p;

							if (calculator.Volatility < double.Epsilon && m_underlying != null)
								calculator.Volatility = m_underlying.HistoricalVolatility;

							calculator.CalcEnabled = true;
							payoffChartData.AtExpiry[p] += calculator.Price * quantity;
						}
					}
				);
			}
			else
				GetAtExpiryPayoffArray_WithoutRealized(ref payoffChartData.AtExpiry, numSteps, X, step, averageLoadPrice, quantity);

			Parallel.For(0, Environment.ProcessorCount, (currentThread) =>
				{
					var pbeg = currentThread * stepsPerThread;
					var pend = pbeg + stepsPerThread;
					if (currentThread == Environment.ProcessorCount - 1)
						pend = numSteps;

					var calculator = calculators[currentThread];
					for (int p = pbeg; p < pend; p++)
					{
						calculator.CalcEnabled = false;
						calculator.AnalysisDate = atnowDateValue;
						calculator.UnderlyingPrice = xMin + step * p;

						if (calculator.Volatility < double.Epsilon && m_underlying != null)
							calculator.Volatility = m_underlying.HistoricalVolatility;

						calculator.CalcEnabled = true;

						payoffChartData.AtNow[p] += calculator.Price * quantity;

						// The Greeks are assigned, not added, and are scaled by the position size
						// with no cost offset.
						payoffChartData.DeltaCurve[p] = calculator.Delta * quantity;
						payoffChartData.GammaCurve[p] = calculator.Gamma * quantity;
						payoffChartData.ThetaCurve[p] = calculator.Theta * quantity;
						payoffChartData.VegaCurve[p] = calculator.Vega * quantity;
						payoffChartData.RhoCurve[p] = calculator.Rho * quantity;
					}
				}
			);

			// The Monte Carlo series reuses an already computed series when its date equals the
			// expiry or now date. It also copies the now series when the date is a sentinel such
			// as MinValue or MaxValue, or has a year before 1970. Only a distinct real date is
			// priced again.
			if (montecarloDate == expiryDate)
			{
				Array.Copy(payoffChartData.AtExpiry, payoffChartData.AtMontecarlo, payoffChartData.NumPoints);
			}
			else if (montecarloDate == atnowDate || montecarloDate == DateTime.MinValue || montecarloDate == DateTime.MaxValue || montecarloDate.Year < 1970)
			{
				Array.Copy(payoffChartData.AtNow, payoffChartData.AtMontecarlo, payoffChartData.NumPoints);
			}
			else
			{
				var montecarloDateValue = montecarloDate;

				Action<int> actionAtMontecarlo = delegate(int currentThread)
				{
					var pbeg = currentThread * stepsPerThread;
					var pend = pbeg + stepsPerThread;
					if (currentThread == Environment.ProcessorCount - 1)
						pend = numSteps;

					var calculator = calculators[currentThread];
					for (int p = pbeg; p < pend; p++)
					{
						calculator.CalcEnabled = false;
						calculator.AnalysisDate = montecarloDateValue;
						calculator.UnderlyingPrice = xMin + step * p;

						if (calculator.Volatility < double.Epsilon && m_underlying != null)
							calculator.Volatility = m_underlying.HistoricalVolatility;

						calculator.CalcEnabled = true;
						payoffChartData.AtMontecarlo[p] += calculator.Price * quantity;
					}
				};

				Parallel.For(0, Environment.ProcessorCount, actionAtMontecarlo);
			}

			for (int i = 0; i < calculators.Length; i++)
			{
				if (calculators[i] != null)
					calculators[i].Dispose();

				calculators[i] = null;
			}

			return payoffChartData;
		}

		/// <summary>
		/// Adds the expiry payoff times multiplier to each cell, starting at x and moving by step,
		/// on top of what the caller stored there, which is the negated cost in every caller here.
		/// It leaves the buffer untouched if the buffer is null, is shorter than numSteps, or no
		/// calculator copy can be made.
		/// </summary>
		protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			if (dstBuffer == null)
				return;

			if (dstBuffer.Length < numSteps)
				return;

			var up = (FXOptionCalcDoubleNoTouch)CreateOptionCalcCopy();
			if (up == null)
				return;

			for (int p = 0; p < numSteps; p++)
			{
				dstBuffer[p] += up.GetPayoffAtExpiry(x) * multiplier;
				x += step;
			}
		}

		/// <summary>
		/// All binary output is handed to SaveBinaryWriter; this override only supplies the writer
		/// and a fixed integer argument.
		/// </summary>
		internal override void WriteBinaryState(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 364257236);
		}
	}
}
