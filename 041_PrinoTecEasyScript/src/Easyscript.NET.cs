/*
 * Builds bar-by-bar indicator series from price fields: a rolling-window sum, element-wise sums
 * and averages across variables, and an envelope classifier that flags each bar as above, below or
 * inside a percentage band. The envelope routine first takes a simple moving average, then
 * compares values against bands scaled from a reference value. Several loops use System.Numerics
 * vectors for full chunks and a scalar loop for the remainder, so both paths must produce the same
 * values. AverageOf reuses SumOf and then scales the total.
 */
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// Returns a field of flags per bar: 1 above the upper band, 2 below the lower band, 3
		/// inside. When the bar check fails, the plain moving average is returned instead.
		/// </summary>
		private static TaSdkField ComputeEnvelope(TaSdkField source, int periods, double percent, string name)
		{
			TaSdkField average = SimpleMovingAverage(source, periods, name);
			int length = source.DataLength;
			if (!TryCompareBars(periods, 1.0, length, true))
			{
				return average;
			}
			if (percent < 0.0)
			{
				percent = SerializationSupport.EvaluateMathOp(percent, 176, 'Ô');
			}
			// A zero or near-zero percent falls back to a 0.5% band.
			if (percent < double.Epsilon)
			{
				percent = 0.5;
			}
			// For example, percent 2 gives factors 1.02 and 0.98.
			double upperFactor = percent / 100.0 + 1.0;
			double lowerFactor = 1.0 - percent / 100.0;
			TaSdkField result = new TaSdkField(length, name);
			Vector<double> firstUpper = new Vector<double>(source.Data[0] * upperFactor);
			Vector<double> firstLower = new Vector<double>(source.Data[0] * lowerFactor);
			Vector<double> one = new Vector<double>(1.0);
			Vector<double> two = new Vector<double>(2.0);
			Vector<double> three = new Vector<double>(3.0);
			int count = Vector<double>.Count;
			int i = 0;
			// Bars 0 through periods are compared with bands around the first source value, in
			// vector-sized chunks while a full chunk fits.
			while (i < periods + 1 - count)
			{
				Vector<double> values = new Vector<double>(source.Data, i);
				Vector<long> above = Vector.GreaterThan(values, firstUpper);
				Vector<long> below = Vector.LessThan(values, firstLower);
				Vector<double> flags = Vector.ConditionalSelect(above, one, three);
				flags = Vector.ConditionalSelect(below, two, flags);
				flags.CopyTo(result.Data, i);
				i += count;
			}
			// The scalar tail finishes the bars up to and including index periods.
			while (i < periods + 1)
			{
				if (source.Data[i] > source.Data[0] * upperFactor)
				{
					result.Data[i] = 1.0;
				}
				else if (source.Data[i] < source.Data[0] * lowerFactor)
				{
					result.Data[i] = 2.0;
				}
				else
				{
					result.Data[i] = 3.0;
				}
				i++;
			}
			// From index periods on, the moving average is compared with bands around its own
			// value periods bars earlier; bar periods is recomputed here and overwrites the
			// earlier flag.
			for (i = periods; i < length - count; i += count)
			{
				Vector<double> previous = new Vector<double>(average.Data, i - periods);
				Vector<double> upper = previous * upperFactor;
				Vector<double> lower = previous * lowerFactor;
				Vector<double> values = new Vector<double>(average.Data, i);
				Vector<long> above = Vector.GreaterThan(values, upper);
				Vector<long> below = Vector.LessThan(values, lower);
				Vector<double> flags = Vector.ConditionalSelect(above, one, three);
				flags = Vector.ConditionalSelect(below, two, flags);
				flags.CopyTo(result.Data, i);
			}
			for (; i < length; i++)
			{
				if (average.Data[i] > average.Data[i - periods] * upperFactor)
				{
					result.Data[i] = 1.0;
				}
				else if (average.Data[i] < average.Data[i - periods] * lowerFactor)
				{
					result.Data[i] = 2.0;
				}
				else
				{
					result.Data[i] = 3.0;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField Trend(TaSdkField source, int periods, double percent)
		{
			return Trend(source, periods, percent, string.Empty);
		}

		/// <summary>
		/// Each bar from periods-1 on holds the sum of the last periods values; for periods 3 and
		/// data 1,2,3,4, bar 2 is 6 and bar 3 is 6+4-1=9.
		/// </summary>
		public static TaSdkField Sum(TaSdkField source, int periods)
		{
			int datalength = source.DataLength;
			TaSdkField result = new TaSdkField(datalength);
			if (periods < 1)
			{
				return result;
			}
			if (periods > datalength)
			{
				result.FillAll(0.0);
				return result;
			}
			for (int i = 0; i < periods; i++)
			{
				result.Data[periods - 1] += source.Data[i];
			}
			for (int i = periods; i < datalength; i++)
			{
				// A running total adds the new value and drops the one leaving the window.
				result.Data[i] = result.Data[i - 1] + source.Data[i] - source.Data[i - periods];
			}
			return result;
		}

		public static TaSdkField SumOf(IList<Variable> vars, int size)
		{
			TaSdkField result = new TaSdkField(size);
			if (vars == null)
			{
				return result;
			}
			foreach (Variable variable in vars)
			{
				if (variable == null)
				{
					continue;
				}
				// Resizing lets every index below size be read from each variable.
				variable.Resize(size, variable.Value);
				if (Engine.StrategyHelpers.HasVectorAcceleration(861, 807))
				{
					int count = Vector<double>.Count;
					int i = 0;
					for (; i < size - count; i += count)
					{
						Vector<double> vector = new Vector<double>(result.Data, i);
						// Null entries are skipped, so only present variables contribute to the
						// sum.
						Vector<double> vector2 = new Vector<double>(variable.Field, i);
						(vector + vector2).CopyTo(result.Data, i);
					}
					for (; i < size; i++)
					{
						result.Data[i] += variable[i];
					}
				}
				else
				{
					for (int i = 0; i < size; i++)
					{
						result.Data[i] += variable[i];
					}
				}
			}
			return result;
		}

		public static TaSdkField AverageOf(IList<Variable> vars, int size)
		{
			TaSdkField result = SumOf(vars, size);
			if (vars == null)
			{
				return result;
			}
			int num = 0;
			foreach (Variable variable in vars)
			{
				if (variable != null)
				{
					num++;
				}
			}
			// The sum is divided by the number of non-null variables, not by the list length.
			double factor = 1.0 / num;
			result = Multiply(result, factor, 0);
			return result;
		}
	}
}
