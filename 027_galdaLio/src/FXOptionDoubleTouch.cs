/*
 * Models a double-touch FX option position and turns it into profit-and-loss numbers for a single
 * price, for price curves and for a full payoff chart. Every payoff method picks a quantity and an
 * average price and forms factor = quantity × PointValue × LotSize. It seeds the results with the
 * realized term -averagePrice × factor, then adds price × factor. When at least half a day remains
 * to expiry, prices come from disposable calculator copies fed a date, an underlying price and a
 * volatility; otherwise an at-expiry payoff from Calculator is used. Curve work is split into
 * contiguous chunks, with one calculator copy per parallel worker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

using System.IO;

using calneVo;
using renlaVel;
using DataFeed;
using beeHistoricalData;
using elbeRen;
using elbeRen;
using beeTheoreticals;
using beeUI;
using zalneBex;
using Montecarlo;
using App.Trading;

namespace galdaLio
{
	public class FXOptionDoubleTouch : Option
	{
		/// <summary>
		/// Runs its body once per instance: the early return on a non-empty formatted map stops a
		/// second call from adding the entries again. The base call fills the default entries
		/// first, so the overrides below must come after it.
		/// </summary>
		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
			{
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
			}
			if (m_propertiesMap == null)
			{
				m_propertiesMap = new Dictionary<Properties, Func<object>>();
			}
			if (m_formattedPropertiesMap.Count > 0)
			{
				return;
			}

			base.InitDynamicProperties();

			// The five keys are removed before being added again because Dictionary.Add throws
			// when a key is already present, which it would be if the base registered them.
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

			// Each formatted entry has a matching raw-value entry below, so both maps resolve the
			// same five keys to this class's own getters.
			m_formattedPropertiesMap.Add(Properties.BarrierType, new Func<string>(FormatExoticType));
			m_formattedPropertiesMap.Add(Properties.ExoticPayout, new Func<string>(FormatExoticPayout));
			m_formattedPropertiesMap.Add(Properties.LowerBarrier, new Func<string>(FormatLowerBarrier));
			m_formattedPropertiesMap.Add(Properties.UpperBarrier, new Func<string>(FormatUpperBarrier));
			m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, new Func<string>(FormatExoticPayoutAssetCurrency));

			m_propertiesMap.Add(Properties.BarrierType, new Func<object>(GetExoticTypeValue));
			m_propertiesMap.Add(Properties.ExoticPayout, new Func<object>(GetExoticPayoutValue));
			m_propertiesMap.Add(Properties.LowerBarrier, new Func<object>(GetLowerBarrierValue));
			m_propertiesMap.Add(Properties.UpperBarrier, new Func<object>(GetUpperBarrierValue));
			m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, new Func<object>(GetExoticPayoutAssetCurrencyValue));
		}

		/// <summary>
		/// Whatever type and barrier kinds were stored, a deserialized instance ends up with the
		/// same double-touch type and Undefined lower and upper barrier kinds that the constructors
		/// set.
		/// </summary>
		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();
			ExoticType = ExoticType.doubletouch;
			m_lowerBarrierType = BarrierKnockInOutEnum.Undefined;
			m_upperBarrierType = BarrierKnockInOutEnum.Undefined;
		}

		/// <summary>
		/// The three constructors set the same four fields; a change to one of them belongs in all
		/// three and in INT_OnDeserialized.
		/// </summary>
		public FXOptionDoubleTouch()
		{
			m_securityType = DataFeed.SecurityType.ExoticDoubleTouch;
			ExoticType = ExoticType.doubletouch;
			m_lowerBarrierType = BarrierKnockInOutEnum.Undefined;
			m_upperBarrierType = BarrierKnockInOutEnum.Undefined;
			Calculator = new FXOptionCalcDoubleTouch();
		}

		public FXOptionDoubleTouch(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = DataFeed.SecurityType.ExoticDoubleTouch;
			ExoticType = ExoticType.doubletouch;
			m_lowerBarrierType = BarrierKnockInOutEnum.Undefined;
			m_upperBarrierType = BarrierKnockInOutEnum.Undefined;
			Calculator = new FXOptionCalcDoubleTouch();
		}

		public FXOptionDoubleTouch(FXOptionDoubleTouch rhs)
			: base((Option)rhs)
		{
			m_securityType = DataFeed.SecurityType.ExoticDoubleTouch;
			ExoticType = ExoticType.doubletouch;
			m_lowerBarrierType = BarrierKnockInOutEnum.Undefined;
			m_upperBarrierType = BarrierKnockInOutEnum.Undefined;
			// With a source calculator, the new one is derived from rhs.Calculator through
			// FXOptionCallBarrier.GetSymbolSelection; with no source or no calculator, a fresh
			// FXOptionCalcDoubleTouch is used.
			if (rhs != null && rhs.Calculator != null)
			{
				Calculator = FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, '\u01FE', 423);
			}
			else
			{
				Calculator = new FXOptionCalcDoubleTouch();
			}
		}

		/// <summary>
		/// Forwards the strike to the calculator through GammaScalping.SetStrikeAndRate; with a
		/// null Calculator the value is ignored.
		/// </summary>
		protected override void SetStrike(double value)
		{
			if (Calculator != null)
			{
				GammaScalping.SetStrikeAndRate(Calculator, value, 560, 530);
			}
		}

		/// <summary>
		/// Returns the position's profit or loss at one underlying price; any exception is logged
		/// and turns the result into 0.
		/// </summary>
		public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			double result = 0.0;
			try
			{
				if (IsDisposed)
				{
					return 0.0;
				}

				double quantity = 0.0;
				double averagePrice = 0.0;
				// A selection not matched here keeps quantity at 0, so the method returns 0 below.
				switch (selection)
				{
					case TradeSelection.ALL:
						quantity = Quantity;
						averagePrice = AverageLoadPrice;
						break;
					case TradeSelection.PAPER_TRADING:
						quantity = PaperTradingQuantity;
						averagePrice = PaperTradingAverageLoadPrice;
						break;
					case TradeSelection.REAL_MARKET:
						quantity = RealMarketQuantity;
						averagePrice = RealMarketAverageLoadPrice;
						break;
				}

				// Worked example: quantity 2, PointValue 1 and LotSize 1000 give factor 2000; with
				// averagePrice 0.30 and a priced value of 0.50 the result is -600 + 1000 = 400.
				double factor = quantity * PointValue * LotSize;
				if (Math.Abs(quantity) < double.Epsilon)
				{
					return 0.0;
				}
				// An analysisDate that CompareDates matches to DateTime.MinValue also yields 0.
				if (OptionFiniteDiffAmericanCall.CompareDates(analysisDate, DateTime.MinValue, 696, 756))
				{
					return 0.0;
				}

				TimeSpan timeSpan = m_expiryDate - analysisDate;
				// At least half a day before expiry the position is priced with a calculator copy,
				// so the shared Calculator's inputs are left untouched; closer to expiry the
				// at-expiry payoff is used.
				if (timeSpan.TotalDays >= 0.5)
				{
					OptionCalc calc = CreateOptionCalcCopy(true);
					try
					{
						// The copy is switched off with SetCalcEnabled(false) while the date,
						// volatility and underlying price are set, and switched back on before
						// Price is read.
						FXOptionTouchPut.SetCalcEnabled(calc, false, '\u03D0', '\u03C5');
						galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calc, analysisDate, '\u038C', 903);
						// A volatility below double.Epsilon falls back to the underlying's
						// historical volatility when an underlying exists.
						double volatility = PayoffRecalculateVolatility(referencePrice);
						if (volatility < double.Epsilon && m_underlying != null)
						{
							volatility = m_underlying.HistoricalVolatility;
						}
						FXOptionTouchPut.SetVolatility(calc, volatility, 327, 347);
						OptionFutureBinomialCall.SetUnderlyingPrice(calc, xPrice, '\u00EE', 223);
						FXOptionTouchPut.SetCalcEnabled(calc, true, '\u02C5', '\u02D0');
						result = -averagePrice * factor + calc.Price * factor;
					}
					finally
					{
						// The finally block disposes the copy even when pricing throws.
						if (calc != null)
						{
							calc.Dispose();
						}
					}
				}
				else
				{
					result = -averagePrice * factor + Calculator.GetPayoffAtExpiry(xPrice) * factor;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				result = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Returns numSteps P/L values at evenly spaced prices starting at xMin. It returns null
		/// when disposed or when numSteps &lt; 1, and an all-zero array when the selected quantity
		/// is zero.
		/// </summary>
		public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (IsDisposed)
			{
				return null;
			}

			double quantity = 0.0;
			double averagePrice = 0.0;
			switch (selection)
			{
				case TradeSelection.ALL:
					quantity = Quantity;
					averagePrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					quantity = PaperTradingQuantity;
					averagePrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					quantity = RealMarketQuantity;
					averagePrice = RealMarketAverageLoadPrice;
					break;
			}
			double factor = quantity * PointValue * LotSize;

			if (numSteps < 1)
			{
				return null;
			}

			double[] results = new double[numSteps];
			if (Math.Abs(quantity) < double.Epsilon)
			{
				return results;
			}

			// Worked example: xMin 1.00, xMax 1.20 and numSteps 4 give step 0.05 and points 1.00,
			// 1.05, 1.10 and 1.15, so xMax itself is never evaluated.
			double step = (xMax - xMin) / numSteps;
			// Every slot starts with the realized term, so the pricing below adds only price ×
			// factor and each entry ends as (price - averagePrice) × factor.
			double realized = -averagePrice * factor;
			for (int n = 0; n < numSteps; n++)
			{
				results[n] = realized;
			}

			TimeSpan timeSpan = m_expiryDate - analysisDate;
			if (timeSpan.TotalDays >= 0.5)
			{
				// Each parallel worker reads and writes only its own calculator copy, and each
				// index n is written by one worker, so results needs no locking. The array length,
				// the loop counts and the last-chunk check all come from separate GetParallelism
				// calls, and the indexing holds only when they return the same count.
				OptionCalc[] optionCopies = new OptionCalc[PayoffChartData.GetParallelism(974, 924)];
				Parallel.For(0, PayoffChartData.GetParallelism(280, 330), i =>
				{
					optionCopies[i] = CreateOptionCalcCopy(true);
					FXOptionTouchPut.SetCalcEnabled(optionCopies[i], false, '\u01E9', '\u01FC');
				});

				// Integer division, with the remainder going to the last worker. Example: numSteps
				// 100 and 8 workers give chunkSize 12; workers 0–6 cover 0–83 and worker 7 covers
				// 84–99. With numSteps 3 the chunkSize is 0, and only the last worker does any
				// work, over indices 0–2.
				int chunkSize = numSteps / PayoffChartData.GetParallelism(665, 715);
				Parallel.For(0, PayoffChartData.GetParallelism(350, 268), i =>
				{
					int first = i * chunkSize;
					int last = first + chunkSize;
					if (i == PayoffChartData.GetParallelism(278, 324) - 1)
					{
						last = numSteps;
					}
					OptionCalc calc = optionCopies[i];
					for (int n = first; n < last; n++)
					{
						FXOptionTouchPut.SetCalcEnabled(calc, false, '\u01A5', '\u01B0');
						galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calc, analysisDate, '\u032C', 807);
						OptionFutureBinomialCall.SetUnderlyingPrice(calc, xMin + step * n, '\u01C2', 499);
						// Only a near-zero volatility on the copy is replaced by the underlying's
						// historical volatility; a nonzero copied volatility is kept.
						if (calc.Volatility < double.Epsilon && m_underlying != null)
						{
							FXOptionTouchPut.SetVolatility(calc, m_underlying.HistoricalVolatility, 851, 847);
						}
						FXOptionTouchPut.SetCalcEnabled(calc, true, '\u0156', '\u0143');
						results[n] += calc.Price * factor;
					}
				});

				// Copies are disposed and cleared only after the parallel loops finish, since
				// Parallel.For returns only when all its workers are done.
				for (int i = 0; i < optionCopies.Length; i++)
				{
					if (optionCopies[i] != null)
					{
						optionCopies[i].Dispose();
					}
					optionCopies[i] = null;
				}
			}
			else
			{
				// Near expiry the helper adds the at-expiry payoff onto the realized term already
				// stored in results.
				GetAtExpiryPayoffArray_WithoutRealized(ref results, numSteps, xMin, step, averagePrice, factor);
			}
			return results;
		}

		/// <summary>
		/// Same shape as GetCurvePayoff, but every point is priced at one volatility chosen up
		/// front.
		/// </summary>
		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (IsDisposed)
			{
				return null;
			}

			// An invalid or near-zero volatility is replaced by Calculator.Volatility, or by the
			// underlying's historical volatility when Calculator's own is near zero and an
			// underlying exists. If the result is still invalid or near zero, the method returns
			// null.
			if (galdaLio.Underlying.IsInvalidNumber(volatility, 39, 51) || volatility < double.Epsilon)
			{
				if (Calculator.Volatility < double.Epsilon && m_underlying != null)
				{
					volatility = m_underlying.HistoricalVolatility;
				}
				else
				{
					volatility = Calculator.Volatility;
				}
			}
			if (galdaLio.Underlying.IsInvalidNumber(volatility, 465, 453) || volatility < double.Epsilon)
			{
				return null;
			}

			double quantity = 0.0;
			double averagePrice = 0.0;
			switch (selection)
			{
				case TradeSelection.ALL:
					quantity = Quantity;
					averagePrice = AverageLoadPrice;
					break;
				case TradeSelection.PAPER_TRADING:
					quantity = PaperTradingQuantity;
					averagePrice = PaperTradingAverageLoadPrice;
					break;
				case TradeSelection.REAL_MARKET:
					quantity = RealMarketQuantity;
					averagePrice = RealMarketAverageLoadPrice;
					break;
			}
			double factor = quantity * PointValue * LotSize;

			if (numSteps < 1)
			{
				return null;
			}

			double[] results = new double[numSteps];
			if (Math.Abs(quantity) < double.Epsilon)
			{
				return results;
			}

			double step = (xMax - xMin) / numSteps;
			double realized = -averagePrice * factor;
			for (int n = 0; n < numSteps; n++)
			{
				results[n] = realized;
			}

			TimeSpan timeSpan = m_expiryDate - analysisDate;
			if (timeSpan.TotalDays >= 0.5)
			{
				OptionCalc[] optionCopies = new OptionCalc[PayoffChartData.GetParallelism(773, 855)];
				Parallel.For(0, PayoffChartData.GetParallelism(429, 511), i =>
				{
					optionCopies[i] = CreateOptionCalcCopy(true);
					FXOptionTouchPut.SetCalcEnabled(optionCopies[i], false, '\u026C', '\u0279');
				});

				int chunkSize = numSteps / PayoffChartData.GetParallelism(194, 144);
				Parallel.For(0, PayoffChartData.GetParallelism(980, 902), i =>
				{
					int first = i * chunkSize;
					int last = first + chunkSize;
					if (i == PayoffChartData.GetParallelism(245, 167) - 1)
					{
						last = numSteps;
					}
					OptionCalc calc = optionCopies[i];
					for (int n = first; n < last; n++)
					{
						FXOptionTouchPut.SetCalcEnabled(calc, false, '\u0241', '\u0254');
						galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calc, analysisDate, '\u0361', 874);
						OptionFutureBinomialCall.SetUnderlyingPrice(calc, xMin + step * n, '\u00E6', 215);
						// The chosen volatility is set on the copy at every point, overriding
						// whatever volatility the copy carried.
						FXOptionTouchPut.SetVolatility(calc, volatility, 290, 318);
						FXOptionTouchPut.SetCalcEnabled(calc, true, '\u02C0', '\u02D5');
						results[n] += calc.Price * factor;
					}
				});

				for (int i = 0; i < optionCopies.Length; i++)
				{
					if (optionCopies[i] != null)
					{
						optionCopies[i].Dispose();
					}
					optionCopies[i] = null;
				}
			}
			else
			{
				GetAtExpiryPayoffArray_WithoutRealized(ref results, numSteps, xMin, step, averagePrice, factor);
			}
			return results;
		}

		/// <summary>
		/// Fills the AtExpiry, AtNow and AtMontecarlo curves plus the Greek curves for the whole
		/// position, using Quantity and AverageLoadPrice with no trade selection.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			if (IsDisposed)
			{
				return null;
			}
			if (Calculator == null)
			{
				return null;
			}
			if (numSteps < 1)
			{
				return null;
			}

			PayoffChartData chart = new PayoffChartData();
			chart.SetNumPoints(numSteps);
			// An exact zero Quantity returns a chart with numSteps points, but this method writes
			// no values into it.
			if (Quantity == 0.0)
			{
				return chart;
			}

			double averagePrice = AverageLoadPrice;
			double factor = Quantity * PointValue * LotSize;
			double step = (xMax - xMin) / numSteps;
			double realized = -averagePrice * factor;
			PayoffChartData.SetArrayValue(ref chart.AtExpiry, realized);
			PayoffChartData.SetArrayValue(ref chart.AtNow, realized);
			PayoffChartData.SetArrayValue(ref chart.AtMontecarlo, realized);

			// The expiry curve's pricing choice depends on the gap between this option's expiry
			// and the chart's expiryDate, not on the current date.
			TimeSpan timeSpan = m_expiryDate - expiryDate;
			double volatility = PayoffRecalculateVolatility(referencePrice);
			OptionCalc[] optionCopies = new OptionCalc[PayoffChartData.GetParallelism(488, 442)];
			Parallel.For(0, PayoffChartData.GetParallelism(714, 664), i =>
			{
				optionCopies[i] = CreateOptionCalcCopy(true);
				FXOptionTouchPut.SetCalcEnabled(optionCopies[i], false, '\u03A0', '\u03B5');
				// All copies start from the volatility returned by PayoffRecalculateVolatility, so
				// the near-zero fallback in the loops applies only when that value is near zero.
				optionCopies[i].Volatility = volatility;
			});
			int chunkSize = numSteps / PayoffChartData.GetParallelism(226, 176);

			// Lambdas cannot capture ref parameters, so the three dates are copied into locals
			// before the parallel loops use them.
			DateTime expiry = expiryDate;
			DateTime atNow = atnowDate;
			DateTime monteCarlo = montecarloDate;

			if (timeSpan.TotalDays >= 0.5)
			{
				Parallel.For(0, PayoffChartData.GetParallelism(336, 258), i =>
				{
					int first = i * chunkSize;
					int last = first + chunkSize;
					if (i == PayoffChartData.GetParallelism(740, 694) - 1)
					{
						last = numSteps;
					}
					OptionCalc calc = optionCopies[i];
					for (int n = first; n < last; n++)
					{
						FXOptionTouchPut.SetCalcEnabled(calc, false, '\u02B6', '\u02A3');
						galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calc, expiry, '\u0270', 635);
						OptionFutureBinomialCall.SetUnderlyingPrice(calc, xMin + step * n, '\u0117', 294);
						if (calc.Volatility < double.Epsilon && m_underlying != null)
						{
							FXOptionTouchPut.SetVolatility(calc, m_underlying.HistoricalVolatility, 145, 141);
						}
						FXOptionTouchPut.SetCalcEnabled(calc, true, 'U', '@');
						chart.AtExpiry[n] += calc.Price * factor;
					}
				});
			}
			else
			{
				GetAtExpiryPayoffArray_WithoutRealized(ref chart.AtExpiry, numSteps, xMin, step, averagePrice, factor);
			}

			// The AtNow pass always runs and also writes the Greek curves. The Greeks are
			// assigned, not added, so they carry no realized term; each is scaled by factor.
			Parallel.For(0, PayoffChartData.GetParallelism(717, 671), i =>
			{
				int first = i * chunkSize;
				int last = first + chunkSize;
				if (i == PayoffChartData.GetParallelism(690, 736) - 1)
				{
					last = numSteps;
				}
				OptionCalc calc = optionCopies[i];
				for (int n = first; n < last; n++)
				{
					FXOptionTouchPut.SetCalcEnabled(calc, false, '\u016E', '\u017B');
					galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calc, atNow, '\u02BE', 693);
					OptionFutureBinomialCall.SetUnderlyingPrice(calc, xMin + step * n, '\u03B9', 904);
					if (calc.Volatility < double.Epsilon && m_underlying != null)
					{
						FXOptionTouchPut.SetVolatility(calc, m_underlying.HistoricalVolatility, 422, 442);
					}
					FXOptionTouchPut.SetCalcEnabled(calc, true, '\u0121', '\u0134');
					chart.AtNow[n] += calc.Price * factor;
					chart.DeltaCurve[n] = SecurityTypeProperties.ReadOptionMetric(calc, '\u0135', 297) * factor;
					chart.GammaCurve[n] = UnderlyingFuture.CalculateOptionSensitivity(calc, '\u0358', 876) * factor;
					chart.ThetaCurve[n] = OptionFiniteDiffEuropeanCall.SelectGreekValue(calc, 178, 207) * factor;
					chart.VegaCurve[n] = calc.Vega * factor;
					chart.RhoCurve[n] = calc.Rho * factor;
				}
			});

			// The Monte Carlo curve reuses AtExpiry when its date matches expiryDate. It reuses
			// AtNow when the date matches atnowDate, is DateTime.MinValue or MaxValue, or
			// GetDateComponent returns below 1970. Only otherwise is a third pricing pass run.
			if (OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, expiryDate, 923, 983))
			{
				Array.Copy(chart.AtExpiry, chart.AtMontecarlo, chart.NumPoints);
			}
			else if (OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, atnowDate, 575, 627)
				|| OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, DateTime.MinValue, 851, 799)
				|| OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, DateTime.MaxValue, 289, 365)
				|| OptionBinomialAmericanCall.GetDateComponent(ref montecarloDate, '\u0337', '\u0379') < 1970)
			{
				Array.Copy(chart.AtNow, chart.AtMontecarlo, chart.NumPoints);
			}
			else
			{
				Parallel.For(0, PayoffChartData.GetParallelism(717, 671), i =>
				{
					int first = i * chunkSize;
					int last = first + chunkSize;
					if (i == PayoffChartData.GetParallelism(969, 923) - 1)
					{
						last = numSteps;
					}
					OptionCalc calc = optionCopies[i];
					for (int n = first; n < last; n++)
					{
						FXOptionTouchPut.SetCalcEnabled(calc, false, 'B', 'W');
						galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(calc, monteCarlo, '\u03ED', 998);
						OptionFutureBinomialCall.SetUnderlyingPrice(calc, xMin + step * n, '\u00F0', 193);
						if (calc.Volatility < double.Epsilon && m_underlying != null)
						{
							FXOptionTouchPut.SetVolatility(calc, m_underlying.HistoricalVolatility, 178, 174);
						}
						FXOptionTouchPut.SetCalcEnabled(calc, true, '\u031D', '\u0308');
						chart.AtMontecarlo[n] += calc.Price * factor;
					}
				});
			}

			// The copies serve the AtExpiry, AtNow and Monte Carlo passes in turn, so they are
			// disposed only here, after the last pass.
			for (int i = 0; i < optionCopies.Length; i++)
			{
				if (optionCopies[i] != null)
				{
					optionCopies[i].Dispose();
				}
				optionCopies[i] = null;
			}
			return chart;
		}

		/// <summary>
		/// Adds the at-expiry value from Calculator at each price to dstBuffer, leaving the
		/// realized term the caller already stored in place; a null or too-short buffer is left
		/// unchanged.
		/// </summary>
		protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			if (dstBuffer == null || dstBuffer.Length < numSteps)
			{
				return;
			}
			for (int i = 0; i < numSteps; i++)
			{
				dstBuffer[i] += DailyRealizedTrade.CalculatePayoff(Calculator, x, 808, '\u0310') * multiplier;
				// x advances by step, so point i is priced at the starting x plus i × step,
				// matching the spacing used by the parallel pricing.
				x += step;
			}
		}

		/// <summary>
		/// Serialization is handed to SaveBinaryWriter with a fixed integer argument.
		/// </summary>
		internal override void WriteBinary(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 842283876);
		}

		private string FormatExoticType()
		{
			return ExoticType.ToString();
		}

		private string FormatExoticPayout()
		{
			return GetStrategyCurrencyString(ExoticPayout);
		}

		/// <summary>
		/// The format starts from the string returned by TradeTooltip.Ⴃ. When PriceDecimalDigits
		/// &gt; 0, a separator and PriceDecimalDigits + 1 '#' placeholders are appended, so 4
		/// digits give five '#'. InvariantCulture keeps the output independent of the current
		/// culture.
		/// </summary>
		private string FormatLowerBarrier()
		{
			string format = galdaLio.Resources.TradeTooltip.Ⴃ(null, 1573703624, 3);
			if (PriceDecimalDigits > 0)
			{
				format = format + ParameterBuilder.Ⴍ(1550697228, 2, 9L) + new string('#', PriceDecimalDigits + 1);
			}
			return LowerBarrier.ToString(format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Built the same way as FormatLowerBarrier, but for UpperBarrier.
		/// </summary>
		private string FormatUpperBarrier()
		{
			string format = galdaLio.Resources.TradeTooltip.Ⴃ(null, 1573703630, 5);
			if (PriceDecimalDigits > 0)
			{
				format = format + ParameterBuilder.Ⴍ(1550697226, 4, 0L) + new string('#', PriceDecimalDigits + 1);
			}
			return UpperBarrier.ToString(format, CultureInfo.InvariantCulture);
		}

		private string FormatExoticPayoutAssetCurrency()
		{
			return PortfolioSimulationParameters.FormatAmount(ExoticPayout_AssetCurrency, CurrencySymbol, '\u03D1', 1003);
		}

		/// <summary>
		/// The raw-value getters box the properties for m_propertiesMap, while the formatters above
		/// serve m_formattedPropertiesMap.
		/// </summary>
		private object GetExoticTypeValue()
		{
			return ExoticType;
		}

		private object GetExoticPayoutValue()
		{
			return ExoticPayout;
		}

		private object GetLowerBarrierValue()
		{
			return LowerBarrier;
		}

		private object GetUpperBarrierValue()
		{
			return UpperBarrier;
		}

		private object GetExoticPayoutAssetCurrencyValue()
		{
			return ExoticPayout_AssetCurrency;
		}

		internal static double ComputeDividendSum<T0>(T0 dividend, short key1, short key2) where T0 : RealizedDividend
		{
			if (((key2 ^ key1) - 94) == 0)
			{
				return dividend.Quantity;
			}
			return 0.1252697962110251;
		}
	}
}
