/*
 * Derives rolling indicators from a series: least-squares line fits over a trailing window, a
 * difference of two rolling means with its smoothed signal and residual, a smoothed gain/loss
 * strength index, trailing minimum and maximum, and that index rescaled within its own trailing
 * range. ComputeNormalizedSpread chains ComputeRelativeStrength into ComputeRunningRange. The
 * other methods rely only on CreateFilled and RollingMean. Each output array has the input's
 * length and starts as NaN, so indices without a full window stay NaN. Each method logs any
 * exception it catches, and a null or too-short input leaves the outputs null.
 */
using calneVo;
using zalneBex;
using System;
using System.Collections.Generic;

namespace Cointegration
{
	internal static partial class AngleMath
	{
		public static void ComputeRollingRegression(double[] values, int period, out double[] slopes, out double[] intercepts, out double[] fittedValues, out double[] rSquared, out double splineFactor)
		{
			// Set before any check so an early return leaves nulls; an exception after allocation
			// instead leaves partly filled arrays.
			slopes = null;
			intercepts = null;
			fittedValues = null;
			rSquared = null;
			splineFactor = 0;

			try
			{
				var sxy = 0d;
				var sxx = 0d;
				var syy = 0d;
				var sumX = 0d;
				var sumY = 0d;

				var sumXX = 0d;
				var sumYY = 0d;
				var sumXY = 0d;
				var slope = 0d;
				var intercept = 0d;

				var fitted = 0d;
				var r2 = 0d;
				if (values == null) { return; }

				if (values.Length < period) { return; }

				var length = values.Length;

				slopes = CreateFilled(length, double.NaN);
				intercepts = CreateFilled(length, double.NaN);

				fittedValues = CreateFilled(length, double.NaN);
				rSquared = CreateFilled(length, double.NaN);

				// The factor comes from a spline over nine period/factor knots from 5 to 120, so
				// it depends only on period, never on the data.
				var spline = new Spline();

				spline.Add(5, 0.77);
				spline.Add(10, 0.40);
				spline.Add(14, 0.270);
				spline.Add(20, 0.20);
				spline.Add(25, 0.16);

				spline.Add(30, 0.13);
				spline.Add(50, 0.08);

				spline.Add(60, 0.060);
				spline.Add(120, 0.030);

				splineFactor = spline.Get(period);

				var value = 0d;
				var offset = 0;
				var source = 0;
				var index = 0;

				var window = new List<double>(new double[period + 1]);

				// The first filled slot is index period, and each pass copies
				// values[index-period+1..index] into the window; for period 14 at index 20 that is
				// values 7 through 20.
				for (index = period; index < length; index++)
				{
					source = index - period + 1;
					for (offset = 0; offset < period; offset++)
					{
						value = values[source];
						window[offset] = value;
						source++;
					}

					sumX = 0;
					sumY = 0;
					sumXX = 0;
					sumYY = 0;
					sumXY = 0;
					for (offset = 0; offset < period; offset++)
					{
						sumX += offset;
						sumY += window[offset];
					}

					for (offset = 0; offset < period; offset++)
					{
						sumXX += (offset * offset);
						sumYY += (window[offset] * window[offset]);
					}

					for (offset = 0; offset < period; offset++)
					{
						sumXY += (window[offset] * offset);
					}

					var count = period;
					// These are the centered sums, each scaled by count: sxy is the x/y
					// covariance, sxx the spread of x and syy the spread of y.
					sxy = sumXY - sumX * sumY / count;
					sxx = sumXX - sumX * sumX / count;
					syy = sumYY - sumY * sumY / count;

					slope = sxy / sxx;
					// The x positions are 0..count-1, so this is mean(y) minus slope times the mean
					// x: for count 14 the intercept is mean(y) - 6.5 * slope.
					intercept = 1d / count * sumY - 1d / count * sumX * slope;

					// The x of count is one step past the window's last x of count-1, so fitted
					// projects the line one bar ahead; count 14, slope 0.5 and intercept 10 give
					// 17.
					fitted = count * slope + intercept;

					// When sxx * syy is effectively zero, r2 is 0 for this window.
					r2 = 0d;
					// Otherwise r2 is the squared correlation, which lies between 0 and 1.
					if (Math.Abs(sxx * syy) > double.Epsilon) { r2 = (sxy * sxy) / (sxx * syy); }

					slopes[index] = slope;
					intercepts[index] = intercept;

					fittedValues[index] = fitted;
					rSquared[index] = r2;
				}
			}
			catch (Exception erri)
			{
				Logger.Overspread.Error(erri);
			}
		}

		public static void ComputeResiduals(double[] values, int fastPeriod, int slowPeriod, int signalPeriod, out double[] differences, out double[] signal, out double[] residuals)
		{
			double[] fastMean = null, slowMean = null;
			differences = null;
			signal = null;
			residuals = null;

			try
			{
				if (values == null) { return; }

				if (values.Length < slowPeriod) { return; }

				var length = values.Length;
				differences = CreateFilled(length, double.NaN);
				residuals = CreateFilled(length, double.NaN);

				// A signal period equal to the fast period is raised by one, so 9 and 9 become 9
				// and 10.
				if (signalPeriod == fastPeriod) { signalPeriod++; }

				fastMean = RollingMean(values, fastPeriod);
				slowMean = RollingMean(values, slowPeriod);

				for (var index = 0; index < length; index++)
				{
					if (double.IsNaN(fastMean[index])) { continue; }

					if (double.IsNaN(slowMean[index])) { continue; }

					// A difference stays NaN wherever either mean lacks a full window, so the
					// signal mean below also starts late.
					differences[index] = (slowMean[index] - fastMean[index]);
				}

				signal = RollingMean(differences, signalPeriod);
				for (var index = 0; index < length; index++)
				{
					if (double.IsNaN(differences[index])) { continue; }

					if (double.IsNaN(signal[index])) { continue; }

					residuals[index] = differences[index] - signal[index];
				}
			}
			catch (Exception erri)
			{
				Logger.Overspread.Error(erri);
			}
		}

		public static double[] ComputeRelativeStrength(double[] values, int period)
		{
			double[] result = null;
			try
			{
				if (values == null) { return null; }

				if (values.Length < period) { return null; }

				var length = values.Length;
				result = CreateFilled(length, double.NaN);

				var gains = 0d;
				var losses = 0d;

				// The averages are seeded from the first period changes, at indices 1 through
				// period, so values needs period+1 entries; with exactly period entries
				// values[period] throws and the catch returns null. A pair touching NaN adds
				// nothing, but the divisor stays period.
				for (var index = 1; index < period + 1; index++)
				{
					if (double.IsNaN(values[index - 1]) || double.IsNaN(values[index])) { continue; }

					var previous = values[index - 1];
					var current = values[index];

					if (current > previous)
					{
						gains += current - previous;
					}
					else if (current < previous)
					{
						losses += previous - current;
					}
				}

				gains /= period;
				losses /= period;

				// result[period] stays NaN; the first output is at period+1.
				var position = period + 1;
				for (; position < length; position++)
				{
					if (double.IsNaN(values[position - 1]) || double.IsNaN(values[position])) { continue; }

					var previous = values[position - 1];
					var current = values[position];

					// Wilder-style smoothing: average = (average * (period-1) + change) / period,
					// and a NaN pair skips this update entirely.
					gains *= period - 1;
					losses *= period - 1;

					if (current > previous) { gains += (current - previous); }
					else if (current < previous)
					{
						losses += (previous - current);
					}

					gains /= period;
					losses /= period;

					// A zero average loss leaves NaN here rather than 100.
					if (Math.Abs(losses) <= double.Epsilon) { continue; }

					var ratio = gains / losses;
					// Average gain 1 and loss 0.5 give ratio 2 and 100 - 100/3, about 66.67; the
					// result always lies between 0 and 100.
					result[position] = 100 - (100 / (1 + ratio));
				}
			}
			catch (Exception erri)
			{
				Logger.Overspread.Error(erri);

				result = null;
			}

			return result;
		}

		public static void ComputeRunningRange(double[] values, int period, out double[] minimums, out double[] maximums)
		{
			minimums = null;
			maximums = null;
			try
			{
				if (values == null) { return; }

				if (values.Length < period) { return; }

				var length = values.Length;
				minimums = CreateFilled(length, double.NaN);
				maximums = CreateFilled(length, double.NaN);

				// Index period-1 is the first full window; a NaN anywhere in
				// values[index-period+1..index] leaves both outputs NaN at that index.
				var index = period - 1;
				for (; index < length; index++)
				{
					var minimum = double.PositiveInfinity;
					var maximum = double.NegativeInfinity;
					var hasNaN = false;
					for (var offset = 0; offset < period; offset++)
					{
						var value = values[index - offset];
						if (double.IsNaN(value))
						{
							hasNaN = true;
							break;
						}

						if (value < minimum) { minimum = value; }

						if (value > maximum) { maximum = value; }
					}

					if (hasNaN) { continue; }

					minimums[index] = minimum;
					maximums[index] = maximum;
				}
			}
			catch (Exception erri)
			{
				Logger.Overspread.Error(erri);
			}
		}

		public static double[] ComputeNormalizedSpread(double[] values, int period)
		{
			try
			{
				if (values == null) { return null; }

				if (values.Length < period) { return null; }

				var length = values.Length;
				var result = CreateFilled(length, double.NaN);

				var strength = ComputeRelativeStrength(values, period);
				// Strength is NaN before index period+1, and the range needs period defined
				// strengths, so for period 14 the first result lands at index 28.
				ComputeRunningRange(strength, period, out var minimums, out var maximums);
				var ranges = CreateFilled(length, double.NaN);
				for (var index = period - 1; index < length; index++)
				{
					if (double.IsNaN(minimums[index])) { continue; }

					if (double.IsNaN(maximums[index])) { continue; }

					ranges[index] = maximums[index] - minimums[index];
					// Strength 60 within a minimum of 40 and a maximum of 80 gives (60-40)/40*100
					// = 50.
					if (Math.Abs(ranges[index]) > double.Epsilon) { result[index] = (strength[index] - minimums[index]) / ranges[index] * 100; }
					else
					{
						// A flat window copies the previous result, which is NaN when that one was
						// undefined.
						result[index] = result[index - 1];
					}
				}

				return result;
			}
			catch (Exception erri)
			{
				// A null strength leaves minimums null, so indexing it throws into this catch and
				// the method returns null.
				Logger.Overspread.Error(erri);

				return null;
			}
		}
	}
}
