/*
 * Static helpers that turn price series into derived series: log returns scaled by a rolling
 * standard deviation, windows rebased to 100, spreads or weighted sums of two series, z-scores,
 * smoothed ratios and inverse/scale pairs. Each method catches any exception, logs it and returns
 * null, so callers must check results for null.
 */
using System;
using zalneBex;

namespace Cointegration
{
	internal static partial class AngleMath
	{
		/// <summary>
		/// Fills log returns ln(v[i]/v[i-1]), then overwrites each with 100 × rolling deviation ×
		/// percent × √periodsPerYear; for example, a deviation of 0.01 with percent 1 and 252
		/// periods gives about 15.87. Index 0 stays NaN.
		/// </summary>
		public static double[] ComputeReturns(double[] values, int period, int periodsPerYear, int percent)
		{
			try
			{
				if (values == null || periodsPerYear < 0 || percent < 0 || percent > 100)
				{
					return null;
				}
				int length = values.Length;
				// The period must lie between 2 and length − 1.
				if (period <= 1 || period >= length)
				{
					return null;
				}
				double[] result = CreateFilled(length, double.NaN);
				for (int i = 1; i < length; i++)
				{
					result[i] = Math.Log(values[i] / values[i - 1]);
				}
				double[] deviations = TransformValues(RollingStandardDeviation(result, period));
				// The deviation series must cover every index of the result or the second loop
				// would overrun it.
				if (deviations == null || deviations.Length < length)
				{
					return null;
				}
				for (int i = 1; i < length; i++)
				{
					result[i] = 100d * (deviations[i] * percent * Math.Sqrt(periodsPerYear));
				}
				return result;
			}
			catch (Exception ex)
			{
				PairSettings.GetLogger(320, '\u0170').Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Takes the last min(length, window) values and rebases them so the first is 100; for
		/// example, [50, 55] becomes [100, 110].
		/// </summary>
		public static double[] ComputeRelativeWindow(double[] values, int window)
		{
			try
			{
				if (values == null || values.Length < 3)
				{
					return null;
				}
				int count = Math.Min(values.Length, window);
				int offset = values.Length - count;
				double basis = values[offset];
				// A zero base would divide by zero, so null is returned instead.
				if (Math.Abs(basis) < double.Epsilon)
				{
					return null;
				}
				double[] result = CreateFilled(count, double.NaN);
				result[0] = 100d;
				for (int i = 1; i < count; i++)
				{
					result[i] = values[i + offset] * 100d / basis;
				}
				return result;
			}
			catch (Exception ex)
			{
				PairSettings.GetLogger(533, '\u0225').Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Both rebased windows are always written back through the ref arguments. Relative mode
		/// subtracts them, and Weighted mode sums the raw inputs times their weights. Any other
		/// mode yields an all-NaN array.
		/// </summary>
		public static double[] CombineSeries(double[] first, double[] second, ref double[] firstRelative, ref double[] secondRelative, double firstWeight, double secondWeight, ScanMode mode, int window = 250, int unusedWindow = 250)
		{
			try
			{
				firstRelative = ComputeRelativeWindow(first, window);
				secondRelative = ComputeRelativeWindow(second, window);
				if (firstRelative == null || secondRelative == null)
				{
					return null;
				}
				int count = Math.Min(Math.Min(firstRelative.Length, secondRelative.Length), window);
				double[] result = CreateFilled(count, double.NaN);
				if (mode == ScanMode.Relative)
				{
					// The series are aligned at their ends, so the newest points line up even when
					// the lengths differ.
					int firstOffset = firstRelative.Length - count;
					int secondOffset = secondRelative.Length - count;
					for (int i = 0; i < count; i++)
					{
						result[i] = firstRelative[i + firstOffset] - secondRelative[i + secondOffset];
					}
				}
				else if (mode == ScanMode.Weighted)
				{
					int firstOffset = first.Length - count;
					int secondOffset = second.Length - count;
					for (int i = 0; i < count; i++)
					{
						result[i] = first[i + firstOffset] * firstWeight + second[i + secondOffset] * secondWeight;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				PairSettings.GetLogger(55, '\u0007').Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Computes the z-score (value − mean) / deviation at each index. Indices where the mean or
		/// deviation is NaN, or the deviation is near zero, stay NaN.
		/// </summary>
		public static double[] StandardizeResiduals(double[] values, double[] means, double[] deviations)
		{
			try
			{
				if (values == null || means == null || deviations == null)
				{
					return null;
				}
				if (values.Length < 3 || values.Length != means.Length || values.Length != deviations.Length)
				{
					return null;
				}
				int count = values.Length;
				double[] result = CreateFilled(count, double.NaN);
				for (int i = 0; i < count; i++)
				{
					if (double.IsNaN(means[i]) || double.IsNaN(deviations[i]))
					{
						continue;
					}
					if (Math.Abs(deviations[i]) > double.Epsilon)
					{
						result[i] = (values[i] - means[i]) / deviations[i];
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Each ratio is values × numeratorFactor / (divisor × divisorFactor). NaN or near-zero
		/// divisors leave NaN, and the ratios are then smoothed with a rolling mean over period.
		/// </summary>
		public static double[] ScaleByRatio(double[] values, double[] divisors, double numeratorFactor, double divisorFactor, int period)
		{
			try
			{
				if (values == null || divisors == null)
				{
					return null;
				}
				if (values.Length != divisors.Length || values.Length < 3)
				{
					return null;
				}
				int count = values.Length;
				double[] ratios = CreateFilled(count, double.NaN);
				for (int i = 0; i < count; i++)
				{
					if (double.IsNaN(values[i]) || double.IsNaN(divisors[i]))
					{
						continue;
					}
					double divisor = divisors[i] * divisorFactor;
					if (Math.Abs(divisor) < double.Epsilon)
					{
						continue;
					}
					ratios[i] = values[i] * numeratorFactor / divisor;
				}
				return RollingMean(ratios, period);
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Outputs are reset to null first, so null or empty input leaves both null.
		/// </summary>
		public static void ComputeInverseScale(double[] values, ref double[] inverseValues, ref double[] scaleValues)
		{
			try
			{
				inverseValues = null;
				scaleValues = null;
				if (values == null || values.Length < 1)
				{
					return;
				}
				int count = values.Length;
				inverseValues = CreateFilled(count, double.NaN);
				scaleValues = CreateFilled(count, double.NaN);
				for (int i = 0; i < count; i++)
				{
					double value = values[i];
					if (double.IsNaN(value))
					{
						continue;
					}
					double inverse = 1d;
					double scale = 1d;
					// A value of 4 gives scale 4 and inverse 1, and 0.5 gives inverse 2 and scale
					// 1. Values near zero keep both at 1.
					if (value >= 1d)
					{
						scale = value;
					}
					else if (Math.Abs(value) > double.Epsilon)
					{
						inverse = 1d / value;
					}
					inverseValues[i] = inverse;
					scaleValues[i] = scale;
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}
	}
}
