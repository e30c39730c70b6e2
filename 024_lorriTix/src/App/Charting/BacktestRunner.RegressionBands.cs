/*
 * Computes rolling indicators over a series of doubles: a least-squares line fit per window with
 * its fit quality, a slow-minus-fast moving-average difference with a smoothed signal and
 * histogram, a gain/loss strength index on a 0 to 100 scale, and rolling lows and highs. When the
 * input is null or shorter than the period, the outputs are null. Otherwise each method allocates
 * arrays the length of the input, pre-filled with NaN, so positions without a full or valid window
 * stay NaN. Every method catches and logs exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using calneVo;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms.MainForm;

namespace App.Charting
{
	internal static partial class BacktestRunner
	{
		/// <summary>
		/// If an exception occurs after allocation, the output arrays keep the entries written
		/// before it; the threshold depends only on period, not on the data.
		/// </summary>
		public static void ComputeRegressionBands(double[] values, int period, out double[] slopes, out double[] intercepts, out double[] regressionValues, out double[] rSquared, out double threshold)
		{
			slopes = null;
			intercepts = null;
			regressionValues = null;
			rSquared = null;
			threshold = 0.0;
			try
			{
				if (values == null)
				{
					return;
				}
				if (values.Length < period)
				{
					return;
				}
				int count = values.Length;
				slopes = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				intercepts = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				regressionValues = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				rSquared = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				var spline = new Spline();
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 5.0, 0.77, 'ō', 367);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 10.0, 0.4, 'æ', 196);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 14.0, 0.27, 'Ċ', 296);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 20.0, 0.2, 'Ȥ', 518);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 25.0, 0.16, 'ɏ', 621);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 30.0, 0.13, 'ǚ', 504);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 50.0, 0.08, '̀', 866);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 60.0, 0.06, '˜', 766);
				ctlSpreadViewTechnical_it.AddSplinePoint(spline, 120.0, 0.03, '˄', 742);
				// The threshold is the spline through the nine points above, read at x equal to
				// period.
				threshold = TradeOrder.GetSplineValue(spline, period, 546, 589);
				double fitQuality = 0.0;
				// The first filled index is period, not period minus one: with 10 values and
				// period 4, indices 4 to 9 are filled, index 4 uses values 1 to 4, and indices 0
				// to 3 stay NaN.
				for (int index = period; index < count; index++)
				{
					int size = period;
					// The list has one slot more than the window, but only the first period slots
					// are written and read, with x taken as the position 0 to period minus one.
					var window = new List<double>(new double[size + 1]);
					int source = index - period + 1;
					for (int i = 0; i < period; i++)
					{
						window[i] = values[source];
						source++;
					}
					double sumX = 0.0;
					double sumY = 0.0;
					double sumXX = 0.0;
					double sumYY = 0.0;
					double sumXY = 0.0;
					for (int i = 0; i < size; i++)
					{
						sumX += i;
						sumY += window[i];
						sumXX += i * i;
						sumYY += window[i] * window[i];
						sumXY += window[i] * i;
					}
					int n = size;
					// These are centered sums, so slope is the least-squares gradient per step of
					// x.
					double sxy = sumXY - sumX * sumY / n;
					double sxx = sumXX - sumX * sumX / n;
					double syy = sumYY - sumY * sumY / n;
					double slope = sxy / sxx;
					// Intercept is the mean minus slope times the mean x: period 4 gives mean minus
					// 1.5 times slope.
					double intercept = 1.0 / n * sumY - 1.0 / n * sumX * slope;
					// This projects the line one step past the window: the last point sits at x =
					// n - 1, so for period 4 this is the fitted value at x = 4.
					double regression = n * slope + intercept;
					// When the window is flat the fit quality is 0 for this window.
					fitQuality = 0.0;
					// The guard skips the division when sxx times syy is effectively zero;
					// otherwise the ratio is the squared correlation between position and value.
					if (Scanner_it.ComputeAbsoluteValue(sxx * syy, 'ɥ', 'Ȋ') > double.Epsilon)
					{
						fitQuality = sxy * sxy / (sxx * syy);
					}
					if (index >= period)
					{
						slopes[index] = slope;
						intercepts[index] = intercept;
						regressionValues[index] = regression;
						rSquared[index] = fitQuality;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Only a values length shorter than slowPeriod is rejected; the other periods go to
		/// MovingAverage as given.
		/// </summary>
		public static void ComputeDeviations(double[] values, int fastPeriod, int slowPeriod, int signalPeriod, out double[] difference, out double[] signal, out double[] histogram)
		{
			histogram = null;
			signal = null;
			difference = null;
			try
			{
				if (values == null)
				{
					return;
				}
				if (values.Length < slowPeriod)
				{
					return;
				}
				int count = values.Length;
				difference = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				histogram = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				// A signal period equal to the fast period is raised by one, so periods 12, 26, 12
				// use a signal period of 13.
				if (signalPeriod == fastPeriod)
				{
					signalPeriod++;
				}
				double[] fastAverage = MovingAverage(values, fastPeriod);
				double[] slowAverage = MovingAverage(values, slowPeriod);
				for (int i = 0; i < count; i++)
				{
					if (frmOverspreadNotification.IsNotNumber(fastAverage[i], 76, '8'))
					{
						continue;
					}
					if (frmOverspreadNotification.IsNotNumber(slowAverage[i], 867, '̗'))
					{
						continue;
					}
					// The difference is slow minus fast, so it is positive when the slow average
					// lies above the fast one.
					difference[i] = slowAverage[i] - fastAverage[i];
				}
				// The signal is taken over difference including its leading NaN entries; histogram
				// stays NaN wherever either input fails the check below.
				signal = MovingAverage(difference, signalPeriod);
				for (int i = 0; i < count; i++)
				{
					if (frmOverspreadNotification.IsNotNumber(difference[i], 367, 'ě'))
					{
						continue;
					}
					if (frmOverspreadNotification.IsNotNumber(signal[i], 131, '÷'))
					{
						continue;
					}
					histogram[i] = difference[i] - signal[i];
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		public static double[] ComputeRelativeStrength(double[] values, int period)
		{
			double[] result;
			try
			{
				if (values == null)
				{
					return null;
				}
				if (values.Length < period)
				{
					return null;
				}
				int count = values.Length;
				double[] array = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				double averageGain = 0.0;
				double averageLoss = 0.0;
				// The seed uses the first period changes, across values 0 to period; skipped pairs
				// add nothing, but the sums are still divided by the full period.
				for (int i = 1; i < period + 1; i++)
				{
					if (frmOverspreadNotification.IsNotNumber(values[i - 1], 683, '˟'))
					{
						continue;
					}
					if (frmOverspreadNotification.IsNotNumber(values[i], 70, '2'))
					{
						continue;
					}
					double previous = values[i - 1];
					double current = values[i];
					if (current > previous)
					{
						averageGain += current - previous;
					}
					else if (current < previous)
					{
						averageLoss += previous - current;
					}
				}
				averageGain /= period;
				averageLoss /= period;
				// Output starts at period plus one, so index period stays NaN even though the seed
				// covers it.
				for (int i = period + 1; i < count; i++)
				{
					if (frmOverspreadNotification.IsNotNumber(values[i - 1], 790, '͢'))
					{
						continue;
					}
					if (frmOverspreadNotification.IsNotNumber(values[i], 335, 'Ļ'))
					{
						continue;
					}
					double previous = values[i - 1];
					double current = values[i];
					// New average = (old × (period − 1) + change) / period; with period 14, an
					// average gain of 1.0 and a rise of 2.8 gives (13 + 2.8) / 14 ≈ 1.13. A
					// skipped pair leaves both averages unchanged.
					averageGain *= period - 1;
					averageLoss *= period - 1;
					if (current > previous)
					{
						averageGain += current - previous;
					}
					else if (current < previous)
					{
						averageLoss += previous - current;
					}
					averageGain /= period;
					averageLoss /= period;
					// With the average loss effectively zero the entry stays NaN; otherwise a gain
					// of 2 over a loss of 1 gives 100 − 100 / 3 ≈ 66.7.
					if (Scanner_it.ComputeAbsoluteValue(averageLoss, 'ʩ', 'ˆ') > double.Epsilon)
					{
						double relativeStrength = averageGain / averageLoss;
						array[i] = 100.0 - 100.0 / (1.0 + relativeStrength);
					}
				}
				result = array;
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
				result = null;
			}
			return result;
		}

		public static void ComputeExtremes(double[] values, int period, out double[] lows, out double[] highs)
		{
			highs = null;
			lows = null;
			try
			{
				if (values == null)
				{
					return;
				}
				if (values.Length < period)
				{
					return;
				}
				int count = values.Length;
				lows = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				highs = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				// Each index looks back over values[index − period + 1] through values[index]; one
				// value failing the check stops the scan and leaves both entries NaN.
				for (int index = period - 1; index < count; index++)
				{
					double lowest = double.PositiveInfinity;
					double highest = double.NegativeInfinity;
					bool hasMissing = false;
					for (int offset = 0; offset < period; offset++)
					{
						double value = values[index - offset];
						if (frmOverspreadNotification.IsNotNumber(value, 269, 'Ź'))
						{
							hasMissing = true;
							break;
						}
						if (value < lowest)
						{
							lowest = value;
						}
						if (value > highest)
						{
							highest = value;
						}
					}
					if (hasMissing)
					{
						continue;
					}
					lows[index] = lowest;
					highs[index] = highest;
				}
			}
			catch (Exception ex)
			{
				CointegrationMonitorForm.GetOverspreadLogger(417, 442).Error(ex);
			}
		}
	}
}
