/*
 * Builds strategy-wide curves over a price range from xMin to xMax by combining per-security
 * results. ComputeCurve adds one Greek curve from each live security with nonzero quantity, point
 * by point, then converts the total by exchange rate once; the five GetCurve methods only choose
 * the Greek. GetPayoffChartData sums each security's chart data into one chart and keeps each
 * leg's expiry curve. It then fills exposure, converts the curves, adds realized amounts and can
 * sync the at-now curve. Both return null when Securities is null or the step count is below 1.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;
using galdaLio.Analysis;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using galdaLio.Hedging;

namespace galdaLio.Strategies
{
	public partial class StrategyContext : IDisposable
	{
		public double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, bool withInitialExposure = true, bool applyCurrencyConversion = true)
		{
			// Passes null for the argument between selection and withInitialExposure.
			return GetCurvePayoffs(xMin, xMax, numSteps, analysisDate, showDividends, withRealized, selection, null, withInitialExposure, applyCurrencyConversion);
		}
		private double[] ComputeCurve(AnalysisMeasureType antype, double xmin, double xmax, int nsteps, DateTime analysisDate, bool applyCurrencyConversion = true)
		{
			// With no usable securities but nsteps of at least 1, the result is an all-zero array,
			// converted if conversion applies, rather than null.
			if (Securities == null || nsteps < 1)
				return null;
			double[] retval = new double[nsteps];
			foreach (var ss in Securities)
			{
				if (ss == null || ss.IsDisposed || ss.Quantity == 0)
					continue;
				object arr = null;
				double xmin0 = xmin;
				double xmax0 = xmax;
				// Any other measure type leaves arr null, so the length check below skips that
				// security.
				switch (antype)
				{
					case AnalysisMeasureType.Delta:
						arr = ss.GetCurveDelta(xmin0, xmax0, nsteps, analysisDate);
						break;
					case AnalysisMeasureType.Gamma:
						arr = ss.GetCurveGamma(xmin0, xmax0, nsteps, analysisDate);
						break;
					case AnalysisMeasureType.Theta:
						arr = ss.GetCurveTheta(xmin0, xmax0, nsteps, analysisDate);
						break;
					case AnalysisMeasureType.Vega:
						arr = ss.GetCurveVega(xmin0, xmax0, nsteps, analysisDate);
						break;
					case AnalysisMeasureType.Rho:
						arr = ss.GetCurveRho(xmin0, xmax0, nsteps, analysisDate);
						break;
				}
				// Only curves with exactly nsteps points are added, so the indexed sums below
				// never go past either array.
				if (!(arr is double[] && arr != null && nsteps == ((double[])arr).Length))
					continue;
				if (Vector.IsHardwareAccelerated)
				{
					int vsize = Vector<double>.Count;
					int i = 0;
					// The bound stops before the last full block. For example, with nsteps 8 and
					// vsize 4, the vector step adds points 0 to 3 and the loop then exits because
					// 4 < 4 is false. The scalar loop adds points 4 to 7. This keeps each Vector
					// load within i + vsize <= nsteps.
					for (i = 0; i < nsteps - vsize; i += vsize)
					{
						var vc = new Vector<double>(retval, i);
						var vs = new Vector<double>(arr as double[], i);
						var vi = vs + vc;
						vi.CopyTo(retval, i);
					}
					for (; i < nsteps; i++)
					{
						retval[i] += (arr as double[])[i];
					}
				}
				else
				{
					// Both arrays have nsteps elements, so Zip truncates nothing, but each
					// security allocates a new result array.
					retval = retval.Zip(arr as double[], (xt, xc) => xt + xc).ToArray();
				}
			}
			if (applyCurrencyConversion && MonetaryExchangeInfo != null)
				ScaleByExchangeRate(ref retval, xmin, xmax, nsteps);
			return retval;
		}
		public double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
		{
			return ComputeCurve(AnalysisMeasureType.Delta, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
		}
		public double[] GetCurveGamma(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
		{
			return ComputeCurve(AnalysisMeasureType.Gamma, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
		}
		public double[] GetCurveTheta(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
		{
			return ComputeCurve(AnalysisMeasureType.Theta, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
		}
		public double[] GetCurveVega(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
		{
			return ComputeCurve(AnalysisMeasureType.Vega , xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
		}
		public double[] GetCurveRho(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
		{
			return ComputeCurve(AnalysisMeasureType.Rho, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
		}
		public PayoffChartData GetPayoffChartData(double xMin, double xMax , int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, bool applyCurrencyConversion = true, bool calculateSuspended = false, bool syncAtNow = true)
		{
			if (IsDisposed || Securities == null || numSteps < 1)
				return null;
			// Enumerates a copy, so changes to Securities during the loop do not affect this
			// enumeration.
			var ssenumerator = new List<Security>(Securities);
			PayoffChartData retchart = null;
			double totalRealized = 0;

			double xmin = xMin;
			double xmax = xMax;


			lock (simulationParameters.lockHandle)
			{
				if (simulationParameters.displayLayout != null)
				{
					// Net realized is the layout's realized minus its costs, plus the user-defined
					// amount, read under the simulation lock.
					totalRealized = simulationParameters.displayLayout.TotalRealized - simulationParameters.displayLayout.TotalCosts + UserDefinedRealized;
				}
			}
			double spot = double.NaN;
			// Without a main underlying, spot stays NaN and is passed as NaN to every security.
			if (UserDefinedMainUnderlying != null)
				spot = UserDefinedMainUnderlying.GetNetPrice(atnowDate, expiryDate, UserDefinedMainUnderlying.Last);
				
			if ((retchart = new PayoffChartData()) is PayoffChartData)
			{
				retchart.XMin = xmin;
				retchart.XMax = xmax;
				retchart.AtExpiryAnalysisDate = expiryDate;
				retchart.AtNowAnalysisDate = atnowDate;
				retchart.AtMontecarloDate = montecarloDate;
				retchart.SetNumPoints(numSteps);
				// A suspended context skips per-security aggregation unless calculateSuspended is
				// set, but exposure, conversion and realized amounts still apply.
				if (false == Suspended || calculateSuspended)
				{
					foreach (var ss in ssenumerator)
					{
						if (ss == null || ss.IsDisposed)
							continue;
						double xmin0 = xmin;
						double xmax0 = xmax;
						PayoffChartData tmpRet = ss.GetPayoffChartData(xmin0, xmax0, numSteps, ref expiryDate, ref atnowDate, ref montecarloDate, spot);
						if (tmpRet != null)
						{
							// The leg is summed before its own conversion, so the total holds
							// unconverted values and is converted only once, below.
							retchart.SumWith(tmpRet, BaseRealized);
							if (applyCurrencyConversion)
								ScaleByExchangeRate(ref tmpRet.AtExpiry, xmin, xmax, numSteps);
							
							// Legs are keyed by security ID, so a repeated ID replaces the earlier
							// curve.
							retchart.Legs.AddOrUpdate(ss.ID, tmpRet.AtExpiry, (ky, val) => { return tmpRet.AtExpiry; });
						}
					}
				}
				// Exposure is filled before conversion, so it is converted along with the expiry
				// curve.
				FillExposureFromSpline(ref retchart.AtExpiry, xmin, xmax, numSteps);
				if (applyCurrencyConversion)
				{
					ScaleByExchangeRate(ref retchart.AtExpiry, xmin, xmax, numSteps);
					ScaleByExchangeRate(ref retchart.AtNow, xmin, xmax, numSteps);

					ScaleByExchangeRate(ref retchart.AtMontecarlo, xmin, xmax, numSteps);
					// Greek curves are converted only when not suspended, even if
					// calculateSuspended forced their calculation.
					if (Suspended == false)
					{						
						ScaleByExchangeRate(ref retchart.DeltaCurve, xmin, xmax, numSteps);
						ScaleByExchangeRate(ref retchart.GammaCurve, xmin, xmax, numSteps);
						ScaleByExchangeRate(ref retchart.ThetaCurve, xmin, xmax, numSteps);
						ScaleByExchangeRate(ref retchart.VegaCurve, xmin, xmax, numSteps);
						ScaleByExchangeRate(ref retchart.RhoCurve, xmin, xmax, numSteps);

					}
				}

				// The realized amount is added after conversion, so it is not scaled here.
				retchart.AddRealizedAmount(totalRealized);
				if (syncAtNow)
				{
					FillPayoffChart(retchart, spot);
				}

				return retchart;
			}
			return null;
		}
	}
}
