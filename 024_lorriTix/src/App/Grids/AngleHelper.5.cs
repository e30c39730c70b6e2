/*
 * Computes rolling series over an array of doubles: least-squares line fits per window, the gap
 * between two moving averages with a signal line and histogram, a smoothed gain/loss strength
 * index, rolling minimum and maximum, and a stochastic rescaling of that strength index. Each
 * output has the input's length. Positions lacking a full window or touching NaN keep their
 * initial value. Every method logs exceptions through Logger.Overspread and leaves outputs null or
 * partly filled.
 */
using System;
using System.Collections.Generic;
using calneVo;
using zalneBex;

namespace App.Grids {
	internal static partial class AngleHelper {
		/// <summary>
		/// Fits y = intercept + slope * x to each window of period values ending at index, with x
		/// from 0 to period - 1, and stores the fitted value at x = period as the projection. If
		/// values is null or shorter than period, all outputs stay null and threshold stays 0.
		/// Results start at index period.
		/// </summary>
		public static void ComputeRegressionBands(double[] values, int period, out double[] slopes, out double[] intercepts, out double[] projections, out double[] rSquared, out double threshold) {
			slopes = intercepts = null;
			projections = rSquared = null;
			threshold = 0d;
			try {
				if (values != null && values.Length >= period) {
					int length = values.Length;
					slopes = CreateFilledArray(length, double.NaN);
					intercepts = CreateFilledArray(length, double.NaN);
					projections = CreateFilledArray(length, double.NaN);
					rSquared = CreateFilledArray(length, double.NaN);
					Spline spline = new Spline();
					spline.Add(5d, 0.77);
					spline.Add(10d, 0.4);
					spline.Add(14d, 0.27);
					spline.Add(20d, 0.2);
					spline.Add(25d, 0.16);
					spline.Add(30d, 0.13);
					spline.Add(50d, 0.08);
					spline.Add(60d, 0.06);
					spline.Add(120d, 0.03);
					// threshold depends only on period, read from the spline through the nine
					// points above; the loop never uses it.
					threshold = spline.Interpolate(period);
					double determination = 0d;
					for (int index = period; index < length; index++) {
						// Only the first period slots are filled.
						List<double> window = new List<double>(new double[period + 1]);
						int source = index - period + 1;
						for (int k = 0; k < period; k++) {
							window[k] = values[source];
							source++;
						}
						double sumX = 0d;
						double sumY = 0d;
						double sumXX = 0d;
						double sumYY = 0d;
						double sumXY = 0d;
						for (int k = 0; k < period; k++) {
							sumX += k;
							sumY += window[k];
							sumXX += k * k;
							sumYY += window[k] * window[k];
							sumXY += window[k] * k;
						}
						// Example, period 3 and window 2, 4, 6: sumX 3, sumY 12, sumXX 5, sumXY
						// 16, so covariance 16 - 12 = 4, varianceX 5 - 3 = 2 and slope 2.
						double covariance = sumXY - sumX * sumY / period;
						double varianceX = sumXX - sumX * sumX / period;
						double varianceY = sumYY - sumY * sumY / period;
						double slope = covariance / varianceX;
						// The intercept is the mean minus slope times the centre x, (period - 1) / 2.
						// With period 5, mean 10 and slope 1,
						// the intercept is 10 - 2 = 8.
						double intercept = 1d / period * sumY - (period - 1) / 2d * slope;
						// In that example the intercept is 4 - 1 * 2 = 2 and the projection is 3 *
						// 2 + 2 = 8, the next point on the line.
						double projection = period * slope + intercept;
						// When either variance is zero, the determination is 0 for this window.
						determination = 0d;
						if (Math.Abs(varianceX * varianceY) > double.Epsilon)
							determination = covariance * covariance / (varianceX * varianceY);
						if (index >= period) {
							slopes[index] = slope;
							intercepts[index] = intercept;
							projections[index] = projection;
							rSquared[index] = determination;
						}
					}
				}
			} catch (Exception ex) {
				Logger.Overspread.Error(ex);
			}
		}
		/// <summary>
		/// Stores slow minus fast moving average where both exist, averages those differences over
		/// signalPeriod into signal, and sets histogram to differences minus signal. With fewer
		/// than slowPeriod values all outputs stay null.
		/// </summary>
		public static void ComputeDifferences(double[] values, int fastPeriod, int slowPeriod, int signalPeriod, out double[] differences, out double[] signal, out double[] histogram) {
			differences = signal = histogram = null;
			try {
				if (values != null && values.Length >= slowPeriod) {
					int length = values.Length;
					differences = CreateFilledArray(length, double.NaN);
					histogram = CreateFilledArray(length, double.NaN);
					// A signal period equal to the fast one is raised by one, so 9 and 9 become 9
					// and 10.
					if (signalPeriod == fastPeriod)
						signalPeriod++;
					double[] fast = MovingAverage(values, fastPeriod);
					double[] slow = MovingAverage(values, slowPeriod);
					for (int i = 0; i < length; i++) {
						if (double.IsNaN(fast[i])) continue;
						if (double.IsNaN(slow[i])) continue;
						differences[i] = slow[i] - fast[i];
					}
					signal = MovingAverage(differences, signalPeriod);
					for (int i = 0; i < length; i++) {
						if (double.IsNaN(differences[i])) continue;
						if (double.IsNaN(signal[i])) continue;
						histogram[i] = differences[i] - signal[i];
					}
				}
			} catch (Exception ex) {
				Logger.Overspread.Error(ex);
			}
		}
		/// <summary>
		/// The first period changes, values[0] to values[period], seed the average gain and loss,
		/// so period + 1 values are needed; with exactly period values the seed loop throws, which
		/// is logged, and null is returned. Output starts at index period + 1.
		/// </summary>
		public static double[] ComputeRelativeStrength(double[] values, int period) {
			double[] result = null;
			try {
				if (values != null && values.Length >= period) {
					int length = values.Length;
					double[] strength = CreateFilledArray(length, double.NaN);
					double gains = 0d;
					double losses = 0d;
					for (int i = 1; i < period + 1; i++) {
						// Skipped NaN pairs still count in the division by period.
						if (double.IsNaN(values[i - 1])) continue;
						if (double.IsNaN(values[i])) continue;
						double previous = values[i - 1];
						double current = values[i];
						if (current > previous)
							gains += current - previous;
						else if (current < previous)
							losses += previous - current;
					}
					gains /= period;
					losses /= period;
					for (int i = period + 1; i < length; i++) {
						if (double.IsNaN(values[i - 1])) continue;
						if (double.IsNaN(values[i])) continue;
						double previous = values[i - 1];
						double current = values[i];
						// average = (average * (period - 1) + change) / period; with period 14,
						// average gain 1 and a rise of 15 this gives (13 + 15) / 14 = 2.
						gains *= period - 1;
						losses *= period - 1;
						if (current > previous)
							gains += current - previous;
						else if (current < previous)
							losses += previous - current;
						gains /= period;
						losses /= period;
						// Zero average loss leaves the initial value; gains 2 and losses 1 give
						// 100 - 100 / 3 ≈ 66.67.
						if (Math.Abs(losses) > double.Epsilon) {
							double ratio = gains / losses;
							strength[i] = 100d - 100d / (1d + ratio);
						}
					}
					result = strength;
				}
			} catch (Exception ex) {
				Logger.Overspread.Error(ex);
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Scans values[i - period + 1] to values[i] for each i from period - 1; a window with any
		/// NaN leaves both outputs unset there. Period 3 over 4, 1, 7 gives minimum 1 and maximum 7
		/// at index 2.
		/// </summary>
		public static void ComputeMinMax(double[] values, int period, out double[] minimums, out double[] maximums) {
			minimums = maximums = null;
			try {
				if (values != null && values.Length >= period) {
					int length = values.Length;
					minimums = CreateFilledArray(length, double.NaN);
					maximums = CreateFilledArray(length, double.NaN);
					for (int i = period - 1; i < length; i++) {
						double minimum = double.PositiveInfinity;
						double maximum = double.NegativeInfinity;
						bool hasMissing = false;
						for (int k = 0; k < period; k++) {
							double value = values[i - k];
							if (double.IsNaN(value)) {
								hasMissing = true;
								break;
							}
							if (value < minimum)
								minimum = value;
							if (value > maximum)
								maximum = value;
						}
						if (!hasMissing) {
							minimums[i] = minimum;
							maximums[i] = maximum;
						}
					}
				}
			} catch (Exception ex) {
				Logger.Overspread.Error(ex);
			}
		}
		/// <summary>
		/// Rescales each strength value against the strength range of its window. Strength begins
		/// at index period + 1, so the first result is at index 2 * period. A null strength leaves
		/// minimums null, the indexing throws, and null is returned.
		/// </summary>
		public static double[] ComputeRsi(double[] values, int period) {
			double[] result = null;
			try {
				if (values != null && values.Length >= period) {
					int length = values.Length;
					double[] stochastic = CreateFilledArray(length, double.NaN);
					double[] strength = ComputeRelativeStrength(values, period);
					ComputeMinMax(strength, period, out double[] minimums, out double[] maximums);
					double[] ranges = CreateFilledArray(length, double.NaN);
					for (int i = period - 1; i < length; i++) {
						if (double.IsNaN(minimums[i])) continue;
						if (double.IsNaN(maximums[i])) continue;
						ranges[i] = maximums[i] - minimums[i];
						// Strength 60 in a range of 40 to 80 gives 20 / 40 * 100 = 50; a flat
						// range repeats the previous result.
						if (Math.Abs(ranges[i]) > double.Epsilon)
							stochastic[i] = (strength[i] - minimums[i]) / ranges[i] * 100d;
						else
							stochastic[i] = stochastic[i - 1];
					}
					result = stochastic;
				}
			} catch (Exception ex) {
				Logger.Overspread.Error(ex);
				result = null;
			}
			return result;
		}
	}
}
