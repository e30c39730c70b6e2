/*
 * Works out whether an option is currently in a market session and builds curves of
 * position-scaled values across a range of underlying prices. Each curve method takes a private
 * copy of the shared calculator from CreateOptionCalcCopy under a lock, fixes the analysis date,
 * then moves the copy's underlying price step by step and reads one value per step. The copy
 * belongs to the caller and is disposed when the curve is built, so the shared m_calculator is
 * never repriced. UpdateOpenInterest reads open interest from the underlying's option chain.
 */
using System;
using renlaVel;
using elbeRen;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DataFeed;
using Loader;

namespace galdaLio.Options
{
	public partial class Option : Security
	{
		/// <summary>
		/// The strategy's session mode decides the result, and it falls back to SYMBOL_MANAGER when
		/// there is no live strategy with settings. ALWAYS_ON reports in session. CUSTOM reports in
		/// session when no custom sessions are defined, or when any non-null session contains the
		/// analysis time of day. SYMBOL_MANAGER goes on to the underlying's own sessions below the
		/// switch, and any other mode returns false.
		/// </summary>
		protected override bool CalculateIsInSession(DateTime analysisDate, out bool? inSessionForCharts)
		{
			inSessionForCharts = null;
			StrategyMarketSessionTimesMode strategyMarketSessionTimesMode = StrategyMarketSessionTimesMode.SYMBOL_MANAGER;
			if (m_strategy != null && !m_strategy.IsDisposed && m_strategy.Settings != null)
			{
				strategyMarketSessionTimesMode = m_strategy.Settings.MarketSessionTimesMode;
			}
			switch (strategyMarketSessionTimesMode)
			{
			case StrategyMarketSessionTimesMode.ALWAYS_ON:
				inSessionForCharts = new bool?(true);
				return true;
			case StrategyMarketSessionTimesMode.SYMBOL_MANAGER:
				break;
			case StrategyMarketSessionTimesMode.CUSTOM:
			{
				inSessionForCharts = new bool?(false);
				if (m_strategy.Settings.CustomSessions == null || m_strategy.Settings.CustomSessions.Count < 1)
				{
					inSessionForCharts = new bool?(true);
					return true;
				}
				TimeSpan time = FXOptionEuropeanVanillaCall.GetTimeOfDay(ref analysisDate, 435, 491);
				foreach (CustomMarketSessionTimes session in m_strategy.Settings.CustomSessions)
				{
					if (session != null && session.IsInSession(time))
					{
						inSessionForCharts = new bool?(true);
						return true;
					}
				}
				return false;
			}
			default:
				return false;
			}

			// With no underlying, both results stay false. The chart flag comes from the check
			// called with 10d, and only when that check fails is the returned value rechecked with
			// 0d, so a true chart flag always means a true result.
			bool inSession = false;
			inSessionForCharts = new bool?(false);
			if (m_underlying != null)
			{
				// A symbol that fails this comparison, or one without options market IDs, is
				// treated as always in session.
				if (!GreeksSnapshot.SymbolSelectionsEqual<SymbolSelection, SymbolSelection>(m_underlying.Symbol, null, 439, 506)
					|| m_underlying.Symbol.OptionsMarketIDs == null
					|| m_underlying.Symbol.OptionsMarketIDs.Count < 1)
				{
					inSessionForCharts = new bool?(true);
					inSession = true;
				}
				else
				{
					inSessionForCharts = new bool?(WhatIfPlanItem.IsSymbolInSession<SymbolSelection>(m_underlying.Symbol, analysisDate, 10d, true, 'ϰ', 1014));
					if (!inSessionForCharts.Value)
					{
						inSession = WhatIfPlanItem.IsSymbolInSession<SymbolSelection>(m_underlying.Symbol, analysisDate, 0d, true, 'E', 67);
					}
					else
					{
						inSession = true;
					}
				}
			}
			return inSession;
		}

		/// <summary>
		/// The copy is taken while holding m_calculatorLock, and the lock is released in finally
		/// only if it was actually taken. It returns null when there is no calculator. The copy
		/// comes back disabled and carries the underlying's dividends for its own expiry date, or
		/// null dividends when there is no underlying.
		/// </summary>
		protected OptionCalc CreateOptionCalcCopy()
		{
			object obj = null;
			object lockObject = m_calculatorLock;
			bool lockTaken = false;
			try
			{
				FXOptionBinaryPut.EnterLock<object>(lockObject, ref lockTaken, 'Ȑ', 547);
				OptionCalc calculator = m_calculator;
				OptionCalc copy;
				if (calculator == null)
				{
					copy = null;
				}
				else
				{
					copy = OptionFutureBlackScholesPut.CopyOptionCalc<OptionCalc>(calculator, 845, 891);
				}
				obj = copy;
			}
			finally
			{
				if (lockTaken)
				{
					FXOptionTouchCallWindow.ReleaseMonitor<object>(lockObject, 386, 'ǽ');
				}
			}
			OptionCalc optionCalc = obj as OptionCalc;
			if (optionCalc == null)
			{
				return null;
			}
			FXOptionCallWindowBarrierUpIn.SetCalcEnabled(optionCalc, false, '\n', 55);
			Underlying underlying = m_underlying;
			Dividends dividends = null;
			if (underlying != null)
			{
				dividends = underlying.GetDividendsForDate(optionCalc.ExpiryDate);
			}
			optionCalc.Dividends = dividends;
			return optionCalc;
		}

		/// <summary>
		/// Looks the chain element up by trading class, expiry, strike and series. When there is no
		/// underlying, no chain or no match, m_OpenInterest keeps its previous value.
		/// </summary>
		internal virtual void UpdateOpenInterest()
		{
			Underlying underlying = m_underlying;
			OptionChainElement element;
			if (underlying == null)
			{
				element = null;
			}
			else
			{
				OptionChain chain = underlying.OptionsChain;
				if (chain == null)
				{
					element = null;
				}
				else
				{
					element = PortfolioSimulationParameters.GetOptionChainElement<OptionChain, string>(chain, TradingClass, ExpiryDate, Strike, Series, 315, 300);
				}
			}
			if (element is OptionChainElement)
			{
				m_OpenInterest = element.OpenInterest;
			}
		}

		/// <summary>
		/// Returns null when disposed or when numSteps is below 1, and a cleared array when there
		/// is no position. The price grid starts at xMin and goes up by (xMax - xMin) / numSteps.
		/// For example, 100 to 110 in 5 steps samples 100, 102, 104, 106 and 108, so xMax itself is
		/// never sampled.
		/// </summary>
		public override double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if (IsDisposed)
			{
				return null;
			}
			if (numSteps < 1)
			{
				return null;
			}
			double[] curve = new double[numSteps];
			if (m_trades == null || m_trades.Quantity == 0d)
			{
				FXOptionDoubleTouch.ClearArray<Array>(curve, 0, numSteps, 'Ī', 352);
				return curve;
			}
			double step = (xMax - xMin) / numSteps;
			double price = xMin;
			OptionCalc calc = CreateOptionCalcCopy();
			try
			{
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ȿ', 514);
				FXOptionDoubleTouchWindow.SetAnalysisDate<OptionCalc>(calc, analysisDate, 960, 974);
				for (int i = 0; i < numSteps; i++)
				{
					// The calculator is disabled while the price changes and re-enabled before the
					// value is read, so each reading follows the new price.
					FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, '\u0006', 59);
					ChainSelection.SetUnderlyingPrice<OptionCalc>(calc, price, 796, 876);
					FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, 'ξ', 899);
					// The value is scaled by prop_PositionMultiplier so that it reflects the
					// position rather than a single contract.
					curve[i] = calc.Delta * prop_PositionMultiplier;
					price += step;
				}
			}
			finally
			{
				if (calc != null)
				{
					((IDisposable)calc).Dispose();
				}
			}
			return curve;
		}

		/// <summary>
		/// Follows the same guards, price grid and disable, set price, enable sequence as
		/// GetCurveDelta, but reads GetOptionValue at each step.
		/// </summary>
		public override double[] GetCurveGamma(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if (IsDisposed)
			{
				return null;
			}
			if (numSteps < 1)
			{
				return null;
			}
			double[] curve = new double[numSteps];
			if (m_trades == null || m_trades.Quantity == 0d)
			{
				FXOptionDoubleTouch.ClearArray<Array>(curve, 0, numSteps, 'ū', 289);
				return curve;
			}
			double step = (xMax - xMin) / numSteps;
			double price = xMin;
			OptionCalc calc = CreateOptionCalcCopy();
			try
			{
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ȳ', 526);
				FXOptionDoubleTouchWindow.SetAnalysisDate<OptionCalc>(calc, analysisDate, 826, 820);
				for (int i = 0; i < numSteps; i++)
				{
					FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ǃ', 510);
					ChainSelection.SetUnderlyingPrice<OptionCalc>(calc, price, 325, 309);
					FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, 'Τ', 921);
					curve[i] = OptionVolatilitySnapshot.GetOptionValue<OptionCalc>(calc, 248, 'å') * prop_PositionMultiplier;
					price += step;
				}
			}
			finally
			{
				if (calc is OptionCalc)
				{
					((IDisposable)calc).Dispose();
				}
			}
			return curve;
		}

		/// <summary>
		/// Follows the same guards, price grid and disable, set price, enable sequence as
		/// GetCurveDelta, but reads CalculateGreek at each step.
		/// </summary>
		public override double[] GetCurveTheta(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if (IsDisposed)
			{
				return null;
			}
			if (numSteps < 1)
			{
				return null;
			}
			double[] curve = new double[numSteps];
			if (m_trades == null || m_trades.Quantity == 0d)
			{
				FXOptionDoubleTouch.ClearArray<Array>(curve, 0, numSteps, '\u008F', 197);
				return curve;
			}
			double step = (xMax - xMin) / numSteps;
			double price = xMin;
			OptionCalc calc = CreateOptionCalcCopy();
			try
			{
				FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'Ē', 303);
				FXOptionDoubleTouchWindow.SetAnalysisDate<OptionCalc>(calc, analysisDate, 746, 740);
				for (int i = 0; i < numSteps; i++)
				{
					FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, '̱', 780);
					ChainSelection.SetUnderlyingPrice<OptionCalc>(calc, price, 867, 787);
					FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, '\r', 48);
					curve[i] = WarrantPut.CalculateGreek<OptionCalc>(calc, 130, 194) * prop_PositionMultiplier;
					price += step;
				}
			}
			finally
			{
				if (calc != null)
				{
					((IDisposable)calc).Dispose();
				}
			}
			return curve;
		}
	}
}
