using elbeRen;
using beeTheoreticals;
using System;
using System.Collections.Generic;

namespace galdaLio
{
	/// <summary>
	/// Option security class extending <see cref="Security"/>.
	/// </summary>
	public partial class Option : Security
	{
		/// <summary>
		/// Returns a new list on every call, so a caller can change its copy without affecting
		/// other callers. The order is not sorted and is kept as written.
		/// </summary>
		internal static List<int> GetSelectedIndices()
		{
			return new List<int> { 3, 4, 0, 6, 10, 5, 9, 18, 19, 20, 21, 22, 23, 26, 25, 27, 28, 2, 29, 1, 30, 31, 32, 60, 33, 61, 35, 34, 36, 37, 39, 40, 41, 42, 43, 44, 53, 57, 51, 56, 62, 58, 59 };
		}

		#region curvedata methods
		/// <summary>
		/// Function to retrieve points to calculate color curve.
		/// </summary>
		/// <param name="xMin">Minimum price point.</param>
		/// <param name="xMax">Maximum price point.</param>
		/// <param name="numSteps">Number of intermediate steps between minimum and maximum.</param>
		/// <param name="analysisDate">Date of the analysis.</param>
		/// <returns>A double array with all color values.</returns>
		public override double[] GetCurveColor(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			// Returns null rather than an empty array when the object is disposed or no steps are
			// requested, so callers must check for null.
			if (IsDisposed || numSteps < 1)
				return null;
			Array resprice = new double[numSteps];
			// Prices are sampled only when trades exist and the quantity is nonzero. Otherwise the
			// whole array goes through the else branch below.
			if ((m_trades != null) && (m_trades.Quantity != 0))
			{
				// The step divides the range into numSteps parts and the loop starts at xMin, so
				// the last sample is xMax - step, not xMax. For example, xMin 90, xMax 110 and
				// numSteps 4 give a step of 5 and samples at 90, 95, 100 and 105.
				double stepMinMax = (xMax - xMin) / numSteps;
				int stepCount = 0;
				// Each price is built by repeated addition, so later points can differ slightly
				// from xMin + i * step.
				double stepPrice = xMin;
				// Works on a copy of the calculator, so the price and date changes never reach the
				// position's own calculator. The copy is disposed when the block ends.
				using (OptionCalc tmpOpzCalc = CreateOptionCalcCopy(true))
				{
					// Calculation stays off while the analysis date is set. The date is set once,
					// because only the price changes per step.
					FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u023A', '\u022F');
					galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(tmpOpzCalc, analysisDate, '\u03E0', 1003);
					while (stepCount < numSteps)
					{
						// For each step, calculation is turned off, the price is changed, and
						// calculation is turned back on before the value is read. The read always
						// comes after re-enabling.
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u0352', '\u0347');
						OptionFutureBinomialCall.SetUnderlyingPrice(tmpOpzCalc, stepPrice, '\u02BB', 650);
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, true, '\u0123', '\u0136');
						((double[])resprice)[stepCount] = OptionFiniteDiffEuropeanCall.SelectGreekValue(tmpOpzCalc, 625, 526) * prop_PositionMultiplier;
						stepPrice += stepMinMax;
						stepCount++;
					}
				}
			}
			else
				Resources.GammaScalping.ZeroOrInfinityConcentrate<Array>((double[])resprice, 0, numSteps, 667, '\u02F1');
			return (double[])resprice;
		}

		/// <summary>
		/// Function to retrieve points to calculate veta curve.
		/// </summary>
		/// <param name="xMin">Minimum price point.</param>
		/// <param name="xMax">Maximum price point.</param>
		/// <param name="numSteps">Number of intermediate steps between minimum and maximum.</param>
		/// <param name="analysisDate">Date of the analysis.</param>
		/// <returns>A double array with all veta values.</returns>
		public override double[] GetCurveVeta(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			// Same sampling scheme as GetCurveColor. Returns null when disposed or when numSteps
			// is below 1.
			if (IsDisposed || numSteps < 1)
				return null;
			Array resprice = new double[numSteps];
			if ((m_trades != null) && (m_trades.Quantity != 0))
			{
				double stepMinMax = (xMax - xMin) / numSteps;
				int stepCount = 0;
				double stepPrice = xMin;
				using (OptionCalc tmpOpzCalc = CreateOptionCalcCopy(true))
				{
					FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u02A5', '\u02B0');
					galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(tmpOpzCalc, analysisDate, '\u02F4', 767);
					while (stepCount < numSteps)
					{
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u00DD', '\u00C8');
						OptionFutureBinomialCall.SetUnderlyingPrice(tmpOpzCalc, stepPrice, '\u026A', 603);
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, true, '\u0377', '\u0362');
						((double[])resprice)[stepCount] = SecurityTypeProperties.ReadOptionRisk(tmpOpzCalc, 3, 'I') * prop_PositionMultiplier;
						stepPrice += stepMinMax;
						stepCount++;
					}
				}
			}
			else
				Resources.GammaScalping.ZeroOrInfinityConcentrate<Array>((double[])resprice, 0, numSteps, 361, '\u0103');
			return (double[])resprice;
		}

		/// <summary>
		/// Function to retrieve points to calculate vomma curve.
		/// </summary>
		/// <param name="xMin">Minimum price point.</param>
		/// <param name="xMax">Maximum price point.</param>
		/// <param name="numSteps">Number of intermediate steps between minimum and maximum.</param>
		/// <param name="analysisDate">Date of the analysis.</param>
		/// <returns>A double array with all vomma values.</returns>
		public override double[] GetCurveVomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			// Same sampling scheme as GetCurveColor. Returns null when disposed or when numSteps
			// is below 1.
			if (IsDisposed || numSteps < 1)
				return null;
			Array resprice = new double[numSteps];
			if ((m_trades != null) && (m_trades.Quantity != 0))
			{
				double stepMinMax = (xMax - xMin) / numSteps;
				int stepCount = 0;
				double stepPrice = xMin;
				using (OptionCalc tmpOpzCalc = CreateOptionCalcCopy(true))
				{
					FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u023F', '\u022A');
					galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(tmpOpzCalc, analysisDate, '\u02D3', 728);
					while (stepCount < numSteps)
					{
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u03EF', '\u03FA');
						OptionFutureBinomialCall.SetUnderlyingPrice(tmpOpzCalc, stepPrice, '\u022A', 539);
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, true, '\u034E', '\u035B');
						((double[])resprice)[stepCount] = OptionFutureBinomialCall.GetGreek(tmpOpzCalc, '\u024E', '\u022E') * prop_PositionMultiplier;
						stepPrice += stepMinMax;
						stepCount++;
					}
				}
			}
			else
				Resources.GammaScalping.ZeroOrInfinityConcentrate<Array>((double[])resprice, 0, numSteps, 429, '\u01C7');
			return (double[])resprice;
		}

		/// <summary>
		/// Function to retrieve points to calculate ultima curve.
		/// </summary>
		/// <param name="xMin">Minimum price point.</param>
		/// <param name="xMax">Maximum price point.</param>
		/// <param name="numSteps">Number of intermediate steps between minimum and maximum.</param>
		/// <param name="analysisDate">Date of the analysis.</param>
		/// <returns>A double array with all ultima values.</returns>
		public override double[] GetCurveUltima(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			// Same sampling scheme as GetCurveColor. Returns null when disposed or when numSteps
			// is below 1.
			if (IsDisposed || numSteps < 1)
				return null;
			Array resprice = new double[numSteps];
			if ((m_trades != null) && (m_trades.Quantity != 0))
			{
				double stepMinMax = (xMax - xMin) / numSteps;
				int stepCount = 0;
				double stepPrice = xMin;
				using (OptionCalc tmpOpzCalc = CreateOptionCalcCopy(true))
				{
					FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u00CB', '\u00DE');
					galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(tmpOpzCalc, analysisDate, '\u034B', 832);
					while (stepCount < numSteps)
					{
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u03EB', '\u03FE');
						OptionFutureBinomialCall.SetUnderlyingPrice(tmpOpzCalc, stepPrice, '\u0018', 41);
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, true, '4', '!');
						((double[])resprice)[stepCount] = OptionFutureBinomialCall.GetGreek(tmpOpzCalc, '\u0286', '\u02E7') * prop_PositionMultiplier;
						stepPrice += stepMinMax;
						stepCount++;
					}
				}
			}
			else
				Resources.GammaScalping.ZeroOrInfinityConcentrate<Array>((double[])resprice, 0, numSteps, 749, '\u0287');
			return (double[])resprice;
		}

		/// <summary>
		/// Function to retrieve points to calculate time value curve.
		/// </summary>
		/// <param name="xMin">Minimum price point.</param>
		/// <param name="xMax">Maximum price point.</param>
		/// <param name="numSteps">Number of intermediate steps between minimum and maximum.</param>
		/// <param name="analysisDate">Date of the analysis.</param>
		/// <returns>A double array with all time value values.</returns>
		public override double[] GetCurveTimeValue(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			// Same sampling scheme as GetCurveColor. Returns null when disposed or when numSteps
			// is below 1.
			if (IsDisposed || numSteps < 1)
				return null;
			Array resprice = new double[numSteps];
			if ((m_trades != null) && (m_trades.Quantity != 0))
			{
				double stepMinMax = (xMax - xMin) / numSteps;
				int stepCount = 0;
				double stepPrice = xMin;
				using (OptionCalc tmpOpzCalc = CreateOptionCalcCopy(true))
				{
					FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u021B', '\u020E');
					galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate(tmpOpzCalc, analysisDate, '\u03B9', 946);
					while (stepCount < numSteps)
					{
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, false, '\u02A1', '\u02B4');
						OptionFutureBinomialCall.SetUnderlyingPrice(tmpOpzCalc, stepPrice, '\u0115', 292);
						FXOptionTouchPut.SetCalcEnabled(tmpOpzCalc, true, '\u022F', '\u023A');
						((double[])resprice)[stepCount] = AutoHedgeNormal.ReadOptionMetric(tmpOpzCalc, '\u011B', '\u0173') * prop_PositionMultiplier;
						stepPrice += stepMinMax;
						stepCount++;
					}
				}
			}
			else
				Resources.GammaScalping.ZeroOrInfinityConcentrate<Array>((double[])resprice, 0, numSteps, 128, '\u00EA');
			return (double[])resprice;
		}

		/// <summary>
		/// Proposes the volatility for the option: the calculator's value when a calculator is attached,
		/// otherwise the historical volatility of the underlying, or 20 without an underlying.
		/// </summary>
		/// <param name="referencePrice">Reference price of the graph.</param>
		/// <returns>The volatility based on the parameters.</returns>
		protected virtual double PayoffRecalculateVolatility(double referencePrice)
		{
			// An attached calculator takes precedence, even when an underlying is also present.
			if (Calculator != null)
				return Calculator.Volatility;
			return (m_underlying == null)                       ? 20
			                                                    : m_underlying.HistoricalVolatility;
		}
		#endregion curvedata methods

		#region Option Threshold Methods

		/// <summary>
		/// Signals to the Security Trade Monitor that the alert generated during the option trading time has finished.
		/// </summary>
		/// <param name="active">True if the latest check generated the alert, false otherwise.</param>
		public void SetThresholdActiveStatus(bool active)
		{
			// Repeating the current state changes nothing, so the counters keep counting for that
			// state.
			if (active == lastThresholdValue)
				return;
			isActive = active;
			lastThresholdValue = active;
			// On a state change, both counters restart from zero for the new state.
			m_numTimesThresholdOff = 0;
			m_numTimesThresholdOn = 0;
		}

		#endregion
	}
}
