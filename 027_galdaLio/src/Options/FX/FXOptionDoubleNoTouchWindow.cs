/*
 * Models a windowed double-no-touch FX option whose pricing lives in an
 * FXOptionCalcDoubleNoTouchWindow held in m_calculator and guarded by m_calculatorLock. Strike and
 * window dates are forwarded to that calculator. Setting the underlying loads the pair's
 * volatility term into the calculator's Vanna-Volga inputs. Payoff methods size the position as
 * quantity × PointValue × LotSize and start every point at minus the loaded premium. When at least
 * half a day remains they add model prices from per-thread calculator copies, otherwise the expiry
 * payoff. The dynamic property maps expose barrier, payout and window values to the UI both as
 * formatted strings and as raw objects.
 */
using elbeRen.FX.Binary;
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using System.IO;
using System.Threading.Tasks;
using System.Globalization;

using elbeRen;
using elbeRen.FX;
using elbeRen;

using beeUI;

using galdaLio;
using galdaLio.Resources;

using galdaLio.Hedging;
using galdaLio.Strategies;

using galdaLio.WhatIf;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using galdaLio.Trades;


namespace galdaLio.Options.FX
{
	public partial class FXOptionDoubleNoTouchWindow			// DoubleNoTouch Window Binary Options
		: Option
	{
		#region Serialization
		/// <summary>
		/// Fills both property maps once. A non-empty formatted map counts as already initialized,
		/// so later calls return at once.
		/// </summary>
		protected  override void InitDynamicProperties()
		{
			// Either map may still be null at this point, so it is created before anything is read
			// from it.
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Security.Properties, Func<Object>>();

			if (m_formattedPropertiesMap.Count > 0)								// Already initialized
				return;

			// Remove and restore because of the new properties
			base.InitDynamicProperties();

			// The base call may already have registered these keys, and Dictionary.Add throws on a
			// duplicate key. Removing them first lets this class's delegates take their place;
			// Remove on a missing key just returns false.
			m_formattedPropertiesMap.Remove(Properties.BarrierType);
			m_formattedPropertiesMap.Remove(Properties.ExoticPayout);

			m_formattedPropertiesMap.Remove(Properties.LowerBarrier);
			m_formattedPropertiesMap.Remove(Properties.UpperBarrier);

			m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

			m_propertiesMap.Remove(Properties.BarrierType);
			m_propertiesMap.Remove(Properties.ExoticPayout);

			m_propertiesMap.Remove(Properties.LowerBarrier);
			m_propertiesMap.Remove(Properties.UpperBarrier);

			m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

			// A formatted property is a property that has a clear string representation for UI interaction
			// Note that formatted properties are only read-only

			m_formattedPropertiesMap.Add(Properties.BarrierType, Formatted_BarrierType);
			m_formattedPropertiesMap.Add(Properties.ExoticPayout, Formatted_ExoticPayout);

			m_formattedPropertiesMap.Add(Properties.LowerBarrier, Formatted_LowerBarrier);
			m_formattedPropertiesMap.Add(Properties.UpperBarrier, Formatted_UpperBarrier);

			m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, Formatted_ExoticPayoutCurrency);

			// For each of the String Table properties we also add an implementation to get the disparate types (enum, double, complex) for the property

			m_propertiesMap.Add(Properties.BarrierType, Prop_BarrierType);
			m_propertiesMap.Add(Properties.ExoticPayout, Prop_ExoticPayout);

			m_propertiesMap.Add(Properties.LowerBarrier, Prop_LowerBarrier);
			m_propertiesMap.Add(Properties.UpperBarrier, Prop_UpperBarrier);

			m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, Prop_ExoticPayoutCurrency);

			// Barrier Window

			m_formattedPropertiesMap.Remove(Properties.WindowStartDate);
			m_formattedPropertiesMap.Remove(Properties.WindowEndDate);

			m_propertiesMap.Remove(Properties.WindowStartDate);
			m_propertiesMap.Remove(Properties.WindowEndDate);

			// These delegates read the overridden window properties, so the values come from the
			// calculator under its lock.
			m_formattedPropertiesMap.Add(Properties.WindowStartDate, Formatted_WindowStartDate);
			m_formattedPropertiesMap.Add(Properties.WindowEndDate, Formatted_WindowEndDate);

			m_propertiesMap.Add(Properties.WindowStartDate, Prop_WindowStartDate);
			m_propertiesMap.Add(Properties.WindowEndDate, Prop_WindowEndDate);
		}

		/// <summary>
		/// The base restore runs first, so the TOUCH and KnockIn defaults set here win over any
		/// values it produced, matching what the constructors set.
		/// </summary>
		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();

			ExoticType = ExoticType.TOUCH;							// Default
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default
		}
		#endregion

		#region Setters
		/// <summary>
		/// The base implementation is not called, so the strike is kept only in the calculator;
		/// with no calculator the value is dropped.
		/// </summary>
		protected override void SetStrike(double value)
		{
			lock (m_calculatorLock)
			{
				if (m_calculator != null)
					m_calculator.Strike = value;
			}
		}
		#endregion

		#region Public Attributes
		/// <summary>
		/// The window start is stored in the calculator. Reads give DateTime.MinValue when there is
		/// no calculator, which Formatted_WindowStartDate shows as an empty string. Writes are
		/// ignored in that case.
		/// </summary>
		public override DateTime WindowStartDate
		{
			get
			{
				lock (m_calculatorLock)
				{
					var tmp = m_calculator;
					return tmp == null ? DateTime.MinValue : tmp.WindowStartDate;
				}
			}

			set
			{
				lock (m_calculatorLock)
				{
					if (m_calculator != null)
						m_calculator.WindowStartDate = value;
				}
			}
		}
		/// <summary>
		/// Mirrors WindowStartDate for the end of the window, with the same MinValue result and
		/// ignored writes when there is no calculator.
		/// </summary>
		public override DateTime WindowEndDate
		{
			get
			{
				lock (m_calculatorLock)
				{
					var tmp = m_calculator;
					return tmp == null ? DateTime.MinValue : tmp.WindowEndDate;
				}
			}

			set
			{
				lock (m_calculatorLock)
				{
					if (m_calculator != null)
						m_calculator.WindowEndDate = value;
				}
			}
		}
		#endregion

		#region Underlying

		/// <summary>
		/// After the base setter runs, the calculator's Vanna-Volga inputs are seeded from this
		/// pair's FX volatility term structure at the option's time to expiry. Nothing changes if
		/// the value or the calculator is null, or if no structure or term is found.
		/// </summary>
		public override Underlying Underlying
		{
			get { return base.Underlying; }
			set
			{
				base.Underlying = value;
				if (value != null && m_calculator != null)
				{
					Object volTs = FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true);
					if (volTs is FXVolatilityTermStructure)
					{
						// Time to expiry is measured from the last calculation analysis date. When
						// none is recorded (MinValue), it is measured from now.
						DateTime dt = m_lastCalcAnalysisDate;
						if (dt == DateTime.MinValue)
							dt = DateTime.Now;

						TimeSpan ts = ExpiryDate - dt;
						// Uses a 365-day year: 73 days to expiry gives 73 / 365 = 0.2.
						double ttE = ts.TotalDays / 365.0;

						object interpolation = (volTs as FXVolatilityTermStructure).GetVolatilityTermByExpiry(ttE);
						if (interpolation is VolatilityTerm)
						{
							lock (m_calculatorLock)
							{
								// Only the mid quotes of ATM, RR25 and BF25 are used. All three
								// are set under one lock, so code that takes the lock sees them
								// updated together.
								m_calculator.VannaVolgaATMVolatility = (interpolation as VolatilityTerm).ATM.Mid;
								m_calculator.VannaVolgaRiskReversal25Volatility = (interpolation as VolatilityTerm).RR25.Mid;
								m_calculator.VannaVolgaButterfly25Volatility = (interpolation as VolatilityTerm).BF25.Mid;
							}
						}

					}
				}
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Each constructor sets the security type and the TOUCH / KnockIn defaults, and gives the
		/// option its own calculator.
		/// </summary>
		public FXOptionDoubleNoTouchWindow()
			: base()
		{
			m_securityType = SecurityType.FX_OPTION_DOUBLE_NO_TOUCH_WINDOW;
			ExoticType = ExoticType.TOUCH;							// Default
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default

			this.m_calculator = new FXOptionCalcDoubleNoTouchWindow();
		}


		public FXOptionDoubleNoTouchWindow(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.FX_OPTION_DOUBLE_NO_TOUCH_WINDOW;
			ExoticType = ExoticType.TOUCH;							// Default
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default

			this.m_calculator = new FXOptionCalcDoubleNoTouchWindow();
		}

		/// <summary>
		/// After the base copy, the defaults are applied again. The source's calculator is cloned
		/// while its lock is held; if the source or its calculator is null, a new calculator is
		/// created.
		/// </summary>
		public FXOptionDoubleNoTouchWindow(FXOptionDoubleNoTouchWindow rhs)
			: base(rhs)
		{
			// this class copy constructor
			m_securityType = SecurityType.FX_OPTION_DOUBLE_NO_TOUCH_WINDOW;

			ExoticType = ExoticType.TOUCH;							// Default
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;	// Default


			if (rhs != null && rhs.m_calculator != null)
			{
				lock (rhs.m_calculatorLock)
					m_calculator = rhs.m_calculator.Clone() as FXOptionCalcDoubleNoTouchWindow;
			}
			else
				this.m_calculator = new FXOptionCalcDoubleNoTouchWindow();
		}
		#endregion

		

		#region Payoff Functions

		/// <summary>
		/// Returns the selected position's P&amp;L at xPrice on analysisDate, gross of fees. With
		/// at least half a day left this is (model price − loaded price) × size, otherwise (expiry
		/// payoff − loaded price) × size. Example: quantity 10, PointValue 1, LotSize 1000 give
		/// size 10000; loaded 0.30 and model 0.45 give 0.15 × 10000 = 1500. Returns 0 when
		/// disposed, when the position is flat, when analysisDate is MinValue, or after a logged
		/// exception.
		/// </summary>
		public override double GetPayoffAt(Double xPrice, DateTime analysisDate, Double referencePrice, Boolean showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			Double grossPayoff = 0;

			try
			{
				// Payoff between ATM Expiry date and xPrice (unit = 1 contract) GROSS of Premium
				if (IsDisposed)
					return 0.0;

				Double refQuantity = 0, refLoadedPrice = 0, strPayoff = 0;

				// First step = find correct size of the Trade in this security
				switch (selection)
				{
					case TradeSelection.ALL:
						refQuantity = Quantity;
						refLoadedPrice = AverageLoadPrice;
						break;
					case TradeSelection.PAPER_TRADING:
						refQuantity = PaperTradingQuantity;
						refLoadedPrice = PaperTradingAverageLoadPrice;
						break;
					case TradeSelection.REAL_MARKET:
						refQuantity = RealMarketQuantity;
						refLoadedPrice = RealMarketAverageLoadPrice;
						break;
					// Any other selection leaves refQuantity at 0, so the zero-quantity check
					// below returns 0.
					default:
						break;
				}

				// The quantity keeps its sign, so a short position gives a negative size and flips
				// every payoff term.
				double size = refQuantity * PointValue * LotSize;		// ...TIMES the PointValue (1.0 normally) to ensure consistency with other derivatives

				// Skip the calculation if the quantity is zero...
				if (Math.Abs(refQuantity) < Double.Epsilon)
					return 0;

				if (analysisDate == DateTime.MinValue)
					return 0;

				// Before expiry the option is evaluated with a copy of its calculator
				TimeSpan ttE = m_expiryDate - analysisDate;
				// The half-day threshold picks the method: 12 hours or more left means model
				// pricing on a copy, less means the terminal payoff.
				if (ttE.TotalDays >= 0.5)
				{
					// Get an FenmeNix with correct settings...
					using (OptionCalc tmpCalculator = CreateOptionCalcCopy())	// Thread-safe copy of option's calculator to be used...
					{
						// Inputs are changed with calculation disabled, and Price is read only
						// after it is enabled again, so the price reflects the whole new set of
						// inputs.
						tmpCalculator.CalcEnabled = false;
						tmpCalculator.AnalysisDate = analysisDate;

						// Volatility is recalculated at referencePrice. A zero or negative result
						// falls back to the underlying's historical volatility.
						double volatility = PayoffRecalculateVolatility(referencePrice);
						if (volatility < Double.Epsilon && m_underlying != null)
							volatility = m_underlying.HistoricalVolatility;

						tmpCalculator.Volatility = volatility;
						tmpCalculator.UnderlyingPrice = xPrice;
						tmpCalculator.CalcEnabled = true;

						// Algebraically this is (tmpCalculator.Price − refLoadedPrice) × size.
						return -refLoadedPrice * size - (-tmpCalculator.Price) * size;
					}
				}

				// Near or past expiry, the method starts from the premium paid and adds the shared
				// calculator's terminal payoff at xPrice, taken under its lock instead of on a
				// copy.
				strPayoff = -refLoadedPrice * size;

				// Payoff at Expiry calculation
				lock (m_calculatorLock)
					strPayoff += m_calculator.GetPayoffAtExpiry(xPrice) * size;

				grossPayoff = strPayoff;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error (ex);
				grossPayoff = 0;
			}

			return grossPayoff;
		}

		/// <summary>
		/// Samples numSteps points from xMin in steps of (xMax − xMin) / numSteps, so xMax itself
		/// is never sampled: 1.00 to 1.10 in 5 steps gives 1.00, 1.02 … 1.08. Each entry starts at
		/// −loaded × size and then adds price × size. Returns null when disposed or when numSteps
		/// &lt; 1, and an all-zero array for a flat position.
		/// </summary>
		public override Double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (IsDisposed)
				return null;

			double refQuantity = 0, refLoadedPrice = 0;

			// First step = find correct size of the Trade in this security
			switch (selection)
			{
				case TradeSelection.ALL:
					refQuantity = Quantity;
					refLoadedPrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					refQuantity = PaperTradingQuantity;
					refLoadedPrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					refQuantity = RealMarketQuantity;
					refLoadedPrice = RealMarketAverageLoadPrice;
					break;
				default:
					break;
			}
			
			double size = refQuantity * PointValue * LotSize;		// ...TIMES the PointValue (1.0 normally) to ensure consistency with other derivatives

			if (numSteps < 1)
				return null;

			double[] strPayoffsArr = new double[numSteps];

			// Skip the calculation if the quantity is zero...
			if (Math.Abs(refQuantity) < double.Epsilon)
				return strPayoffsArr;

			double step = (xMax - xMin) / numSteps;
			double x = xMin;													// Cycles thru points
			double multiplier = -refLoadedPrice * size;

			for (int i = 0; i < numSteps; i++)
				strPayoffsArr[i] = multiplier;

			TimeSpan ttE = m_expiryDate - analysisDate;
			if (ttE.TotalDays >= 0.5)
			{
				// One calculator copy is made per processor, so each worker prices its chunk
				// without taking the shared calculator's lock.
				int numThreads = Environment.ProcessorCount;
				OptionCalc[] calculators = new OptionCalc[numThreads];

				Parallel.For(0, numThreads, thread =>
				{
					calculators[thread] = CreateOptionCalcCopy();
					calculators[thread].CalcEnabled = false;
				});

				// Integer division, and the last worker also takes the remainder. With 10 steps on
				// 4 processors, chunkSize is 2 and the workers cover 0–1, 2–3, 4–5 and 6–9. If
				// numSteps is below the processor count, chunkSize is 0 and the last worker prices
				// every point.
				int chunkSize = numSteps / numThreads;

				// Cycle the price points, one chunk per thread...
				Parallel.For(0, numThreads, thread =>
				{
					int first = thread * chunkSize;
					int last = first + chunkSize;
					if (thread == numThreads - 1)
						last = numSteps;

					OptionCalc calc = calculators[thread];
					for (int k = first; k < last; k++)
					{
						calc.CalcEnabled = false;
						calc.AnalysisDate = analysisDate;
						calc.UnderlyingPrice = xMin + step * k;

						// Volatility here is the one copied from the option's calculator.
						// Historical volatility replaces it only when it is zero.
						if (calc.Volatility < double.Epsilon && m_underlying != null)
							calc.Volatility = m_underlying.HistoricalVolatility;

						calc.CalcEnabled = true;
						strPayoffsArr[k] += calc.Price * size;
					}
				});

				// Parallel.For returns only after all its iterations finish, so the copies are no
				// longer in use when they are disposed here.
				for (int c = 0; c < calculators.Length; c++)
				{
					if (calculators[c] != null)
						calculators[c].Dispose();
					calculators[c] = null;
				}

				return strPayoffsArr;
			}

			// Within half a day of expiry, the terminal payoff is added serially on the same grid,
			// starting at xMin.
			GetAtExpiryPayoffArray_WithoutRealized(ref strPayoffsArr, numSteps, x, step, refLoadedPrice, size);

			return strPayoffsArr;
		}

		/// <summary>
		/// Uses the same grid, chunking and disposal as GetCurvePayoff, but prices every point with
		/// one volatility.
		/// </summary>
		public override Double[] GetCurvePayoffFixedVolatility(Double volatility, Double xMin, Double xMax, int numSteps, DateTime analysisDate, Boolean showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (IsDisposed)
				return null;

			// Check for volatility input...
			if (Double.IsNaN(volatility) || Double.IsInfinity(volatility) || volatility < Double.Epsilon)
			{
				lock (m_calculatorLock)
				{
					// Take volatility from underlying
					if (m_calculator.Volatility < Double.Epsilon && m_underlying != null)
						volatility = m_underlying.HistoricalVolatility;
					else
						volatility = m_calculator.Volatility;	// Use volatility imputed in option...
				}
			}

			// An input that is NaN, infinite or not positive was replaced above by the
			// calculator's volatility, or by historical volatility when that is zero. If it is
			// still invalid, for example zero calculator volatility and no underlying, null is
			// returned.
			if (Double.IsNaN(volatility) || Double.IsInfinity(volatility) || volatility < Double.Epsilon)
				return null;

			double refQuantity = 0, refLoadedPrice = 0;

			// First step = find correct size of the Trade in this security
			switch (selection)
			{
				case TradeSelection.ALL:
					refQuantity = Quantity;
					refLoadedPrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					refQuantity = PaperTradingQuantity;
					refLoadedPrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					refQuantity = RealMarketQuantity;
					refLoadedPrice = RealMarketAverageLoadPrice;
					break;
				default:
					break;
			}

			double size = refQuantity * PointValue * LotSize;		// ...TIMES the PointValue (1.0 normally) to ensure consistency with other derivatives

			if (numSteps < 1)
				return null;

			double[] strPayoffsArr = new double[numSteps];

			// Skip the calculation if the quantity is zero...
			if (Math.Abs(refQuantity) < double.Epsilon)
				return strPayoffsArr;

			double step = (xMax - xMin) / numSteps;
			double x = xMin;													// Cycles thru points
			double multiplier = -refLoadedPrice * size;

			for (int i = 0; i < numSteps; i++)
				strPayoffsArr[i] = multiplier;

			TimeSpan ttE = m_expiryDate - analysisDate;
			if (ttE.TotalDays >= 0.5)
			{
				int numThreads = Environment.ProcessorCount;
				OptionCalc[] calculators = new OptionCalc[numThreads];

				Parallel.For(0, numThreads, thread =>
				{
					calculators[thread] = CreateOptionCalcCopy();
					calculators[thread].CalcEnabled = false;
				});

				int chunkSize = numSteps / numThreads;

				// Cycle the price points, one chunk per thread...
				Parallel.For(0, numThreads, thread =>
				{
					int first = thread * chunkSize;
					int last = first + chunkSize;
					if (thread == numThreads - 1)
						last = numSteps;

					OptionCalc calc = calculators[thread];
					for (int k = first; k < last; k++)
					{
						calc.CalcEnabled = false;
						calc.AnalysisDate = analysisDate;
						calc.UnderlyingPrice = xMin + step * k;
						// The fixed volatility overrides each copy's own value at every point.
						calc.Volatility = volatility;
						calc.CalcEnabled = true;
						strPayoffsArr[k] += calc.Price * size;
					}
				});

				for (int c = 0; c < calculators.Length; c++)
				{
					if (calculators[c] != null)
						calculators[c].Dispose();
					calculators[c] = null;
				}

				return strPayoffsArr;
			}

			GetAtExpiryPayoffArray_WithoutRealized(ref strPayoffsArr, numSteps, x, step, refLoadedPrice, size);

			return strPayoffsArr;
		}

		/// <summary>
		/// Builds the AtExpiry, AtNow and AtMontecarlo payoff curves and the greek curves, sized by
		/// the total Quantity with no trade selection applied. All passes share one calculator copy
		/// per processor. The ref dates are only read. Returns null when disposed, when there is no
		/// calculator, or when numSteps &lt; 1. For zero quantity it returns the chart data without
		/// pricing.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			if (IsDisposed || m_calculator == null)
				return null;

			if (numSteps < 1)
				return null;

			PayoffChartData chartData = new PayoffChartData();
			chartData.SetNumPoints(numSteps);

			if (Quantity == 0)
				return chartData;

			double loadedPrice = AverageLoadPrice;
			double size = Quantity * PointValue * LotSize;

			double step = (xMax - xMin) / numSteps;
			double x = xMin;													// Cycles thru points
			double payoff = -loadedPrice * size;

			// All three curves start at the premium paid, so each later pass only adds the
			// position's value.
			PayoffChartData.SetArrayValue(ref chartData.AtExpiry, payoff);
			PayoffChartData.SetArrayValue(ref chartData.AtNow, payoff);
			PayoffChartData.SetArrayValue(ref chartData.AtMontecarlo, payoff);

			// Measured from the chart's expiry date: with the option expiring in 10 days and the
			// chart date 3 days away, 7 days remain, so AtExpiry is model-priced.
			TimeSpan ttE = m_expiryDate - expiryDate;

			// One volatility is given to every copy. A zero value falls back to historical
			// volatility inside each loop.
			double volatility = PayoffRecalculateVolatility(referencePrice);
			DateTime atExpiryDate = expiryDate;
			DateTime atNowDate = atnowDate;

			int numThreads = Environment.ProcessorCount;
			OptionCalc[] calculators = new OptionCalc[numThreads];

			Parallel.For(0, numThreads, thread =>
			{
				calculators[thread] = CreateOptionCalcCopy();
				calculators[thread].CalcEnabled = false;
				calculators[thread].Volatility = volatility;
			});

			int chunkSize = numSteps / numThreads;

			// Payoff at Expiry calculation
			if (ttE.TotalDays >= 0.5)
			{
				Parallel.For(0, numThreads, thread =>
				{
					int first = thread * chunkSize;
					int last = first + chunkSize;
					if (thread == numThreads - 1)
						last = numSteps;

					OptionCalc calc = calculators[thread];
					for (int k = first; k < last; k++)
					{
						calc.CalcEnabled = false;
						calc.AnalysisDate = atExpiryDate;
						calc.UnderlyingPrice = xMin + step * k;

						if (calc.Volatility < double.Epsilon && m_underlying != null)
							calc.Volatility = m_underlying.HistoricalVolatility;

						calc.CalcEnabled = true;
						chartData.AtExpiry[k] += calc.Price * size;
					}
				});
			}
			else
				GetAtExpiryPayoffArray_WithoutRealized(ref chartData.AtExpiry, numSteps, x, step, loadedPrice, size);

			// Payoff and greeks at now
			Parallel.For(0, numThreads, thread =>
			{
				int first = thread * chunkSize;
				int last = first + chunkSize;
				if (thread == numThreads - 1)
					last = numSteps;

				OptionCalc calc = calculators[thread];
				for (int k = first; k < last; k++)
				{
					calc.CalcEnabled = false;
					calc.AnalysisDate = atNowDate;
					calc.UnderlyingPrice = xMin + step * k;

					if (calc.Volatility < double.Epsilon && m_underlying != null)
						calc.Volatility = m_underlying.HistoricalVolatility;

					calc.CalcEnabled = true;
					chartData.AtNow[k] += calc.Price * size;

					// Greeks are overwritten rather than accumulated and are scaled by size, so
					// they describe the whole position at atnowDate.
					chartData.DeltaCurve[k] = calc.Delta * size;
					chartData.GammaCurve[k] = calc.Gamma * size;
					chartData.ThetaCurve[k] = calc.Theta * size;
					chartData.VegaCurve[k] = calc.Vega * size;
					chartData.RhoCurve[k] = calc.Rho * size;
				}
			});

			// MonteCarlo simulations
			if (montecarloDate == expiryDate)
				Array.Copy(chartData.AtExpiry, chartData.AtMontecarlo, chartData.NumPoints);
			else if (montecarloDate == atnowDate || montecarloDate == DateTime.MinValue || montecarloDate == DateTime.MaxValue || montecarloDate.Year < 1970)
				Array.Copy(chartData.AtNow, chartData.AtMontecarlo, chartData.NumPoints);		// do not use montecarlo at all...
			else
			{
				// Only a distinct, usable date gets its own pass. A date equal to expiryDate or
				// atnowDate, MinValue, MaxValue or a year before 1970 reuses the AtExpiry or AtNow
				// curve above.
				DateTime atMontecarloDate = montecarloDate;

				// Runs ProcessorCount workers, the same as numThreads, so each worker uses its own
				// copy and the last one takes the remainder.
				Parallel.For(0, Environment.ProcessorCount, thread =>
				{
					int first = thread * chunkSize;
					int last = first + chunkSize;
					if (thread == numThreads - 1)
						last = numSteps;

					OptionCalc calc = calculators[thread];
					for (int k = first; k < last; k++)
					{
						calc.CalcEnabled = false;
						calc.AnalysisDate = atMontecarloDate;
						calc.UnderlyingPrice = xMin + step * k;

						if (calc.Volatility < double.Epsilon && m_underlying != null)
							calc.Volatility = m_underlying.HistoricalVolatility;

						calc.CalcEnabled = true;
						chartData.AtMontecarlo[k] += calc.Price * size;
					}
				});
			}

			// Copies are disposed only after every pass that uses them has completed.
			for (int c = 0; c < calculators.Length; c++)
			{
				if (calculators[c] != null)
					calculators[c].Dispose();
				calculators[c] = null;
			}

			return chartData;
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Adds the terminal payoff × multiplier to each of the first numSteps entries at x, x +
		/// step, …; with x = 1.00 and step = 0.02, entry 3 uses 1.06. A buffer that is null or too
		/// short is left unchanged. A calculator copy is used, so the option's lock is not held.
		/// </summary>
		protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			if (dstBuffer == null || dstBuffer.Length < numSteps)
				return;

			Object tmpCalculator = CreateOptionCalcCopy();	// Thread-safe copy of option's calculator to be used...
			if (tmpCalculator is OptionCalc)
			{
				for (int i = 0; i < numSteps; x += step, i++)
					dstBuffer[i] += (tmpCalculator as OptionCalc).GetPayoffAtExpiry(x) * multiplier;
			}
		}

		#endregion

		#region Serialization
		internal override void WriteBinaryState(BinaryWriter bwriter)
		{
			SaveBinaryWriter(bwriter, 0x0BFCF1C2);
		}
		#endregion

		#region Dynamic Properties

		#region Formatted Properties
		/// <summary>
		/// Shows the ExoticType enum name.
		/// </summary>
		private String Formatted_BarrierType()
		{
			return ExoticType.ToString();
		}

		/// <summary>
		/// Formats the payout in the strategy currency.
		/// </summary>
		private String Formatted_ExoticPayout()
		{
			return GetStrategyCurrencyString(ExoticPayout);
		}
		
		/// <summary>
		/// Uses PriceDecimalDigits as the decimal count, or two when it is not positive. The "n"
		/// format adds group separators, and invariant culture keeps '.' as the decimal point: 3
		/// digits turn 1234.5678 into "1,234.568".
		/// </summary>
		private String Formatted_LowerBarrier()
		{
			var value = LowerBarrier;
			String decimals;

			// Decide number of significant decimals to display
			if (PriceDecimalDigits > 0)
				decimals = "n" + PriceDecimalDigits;
			else
				decimals = "N2";

			return value.ToString(decimals, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Formatted the same way as Formatted_LowerBarrier.
		/// </summary>
		private String Formatted_UpperBarrier()
		{
			var value = UpperBarrier;
			String decimals;

			// Decide number of significant decimals to display
			if (PriceDecimalDigits > 0)
				decimals = "n" + PriceDecimalDigits;
			else
				decimals = "N2";

			return value.ToString(decimals, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Formats the asset-currency payout with the option's CurrencySymbol.
		/// </summary>
		private String Formatted_ExoticPayoutCurrency()
		{
			return calneVo.Extensions.ToCurrencyString(ExoticPayout_AssetCurrency, CurrencySymbol);
		}
		#endregion

		#region Setters & Getters

		
		#region BarrierType

		/// <summary>
		/// The raw getters return boxed values for m_propertiesMap, which callers read as object.
		/// </summary>
		private Object Prop_BarrierType()
		{
			return ExoticType;
		}		
		#endregion

		#region ExoticPayout

		private Object Prop_ExoticPayout()
		{
			return ExoticPayout;
		}
		#endregion

		#region LowerBarrier
		private Object Prop_LowerBarrier()
		{
			return LowerBarrier;
		}
		#endregion

		#region UpperBarrier

		private Object Prop_UpperBarrier()
		{
			return UpperBarrier;
		}
		#endregion

		#region ExoticPayoutCurrency
		private Object Prop_ExoticPayoutCurrency()
		{
			return ExoticPayout_AssetCurrency;
		}
		#endregion

		#endregion

		#region Barrier Window

		/// <summary>
		/// An unset start date, including the case with no calculator, is shown as an empty string.
		/// </summary>
		private String Formatted_WindowStartDate()
		{
			DateTime x = WindowStartDate;

			if (x > DateTime.MinValue)
				return x.FormatIcebergString();
			else
				return String.Empty;
		}

		private String Formatted_WindowEndDate()
		{
			DateTime x = WindowEndDate;

			if (x > DateTime.MinValue)
				return x.FormatIcebergString();
			else
				return String.Empty;
		}

		/// <summary>
		/// Returns the boxed date, MinValue included, unlike the formatted version.
		/// </summary>
		private Object Prop_WindowStartDate()
		{
			return WindowStartDate;
		}

		private Object Prop_WindowEndDate()
		{
			return WindowEndDate;
		}
		#endregion

		#endregion
	}

}
