/*
 * Builds moving averages and related smoothers whose period can change from bar to bar, given as a
 * per-bar Variable. Each variable-period method first checks the period with TryCheckBarRange,
 * which also gives the first bar to fill. For each bar from there, it runs the fixed-period
 * overload for that bar's period, caches the whole series in a dictionary keyed by period, and
 * copies out only that bar's value. The two-argument overloads pass an empty name to the
 * three-argument ones, and TimeSeriesMovingAverage takes its values from the Regression output
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using static PrinoTec.EasyScript.TechnicalAnalysis;
using System.Runtime.CompilerServices;
namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{


		/// <summary>
		/// Calculates the simple moving average
		/// </summary>
		/// <param name="source">Source</param>
		/// <param name="periods">Periods</param>
		/// <param name="name">Name</param>
		/// <returns>Returns field with calculated SMA</returns>
		public static TaSdkField SimpleMovingAverage(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			// The periods must lie between 1 and the data length; if the check fails, the new
			// field sized to source is returned without any bar written.
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			// Caches one full fixed-period series per distinct period, so a constant period costs
			// a single computation however many bars there are.
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				// The cast truncates toward zero, so 14.9 and 14.2 both use period 14 and share
				// one cache entry.
				int _periods = (int)periods[bar];
				TaSdkField field = null;
				// A null result is stored as well, and TryGetValue then finds it, so a failing
				// period is not computed again on later bars.
				if (dict.TryGetValue(_periods, out field) == false)
				{
					field = SimpleMovingAverage(source, _periods);
					dict.Add(_periods, field);
				}
				// When the fixed-period calculation gives nothing, this bar keeps whatever value
				// the new result field holds.
				if (field != null)
				{
					// Only the value at this bar is copied, so if the period changes from 10 to 20
					// at bar 50, bars before 50 read the 10-period series and bars from 50 on read
					// the 20-period series.
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the exponential moving average.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="periods">Periods.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField ExponentialMovingAverage(TaSdkField source, Variable periods)
		{
			// Forwards with an empty name; the three-argument overload does the range check and
			// caching.
			return ExponentialMovingAverage(source, periods, string.Empty);
		}

		/// <summary>
		/// Calculates the exponential moving average.
		/// </summary>
		/// <param name="source">Source</param>
		/// <param name="periods">Periods</param>
		/// <param name="name">Name.</param>
		public static TaSdkField ExponentialMovingAverage(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			// Same per-period cache as SimpleMovingAverage, filled by the int-period
			// ExponentialMovingAverage overload.
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				int _periods = (int)periods[bar];
				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					field = ExponentialMovingAverage(source, _periods);
					dict.Add(_periods, field);
				}
				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		// <summary>
		// Time Series Moving Average.
		// </summary>
		// <param name="source">Source</param>
		// <param name="periods">Periods</param>
		// <param name="name">Name</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField TimeSeriesMovingAverage(TaSdkField source, Variable periods, string name)
		{
			// Regression gets the variable periods directly, so this method has no range check or
			// cache of its own.
			var regression = (Regression(source, periods));
			// Picks the time series forecast field from the regression output by the enum member's
			// name string; that field is renamed and returned as the result.
			var result = GetField(RegressionField.TimeSeriesForecast.ToString(), regression);
			result.Name = name;
			return result;
		}

		// <summary>
		// Triangular Moving Average.
		// </summary>
		// <param name="source">Source</param>
		// <param name="periods">Periods</param>
		// <param name="name">Name</param>
		public static TaSdkField TriangularMovingAverage(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				int _periods = (int)periods[bar];
				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					// Each cached fixed-period series is built with an empty name, since only its
					// values are copied into the named result.
					field = TriangularMovingAverage(source, _periods, string.Empty);
					dict.Add(_periods, field);
				}
				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		/// <summary>
		/// Weighteds the moving average.
		/// </summary>
		/// <param name="source">Source</param>
		/// <param name="periods">Periods</param>
		/// <param name="name">Name</param>
		public static TaSdkField WeightedMovingAverage(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				int _periods = (int)periods[bar];

				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					// Same pattern as the other averages: one weighted average per distinct
					// truncated period, then copied bar by bar.
					field = WeightedMovingAverage(source, _periods, string.Empty);
					dict.Add(_periods, field);
				}

				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the variable moving average (VIDYA).
		/// </summary>

		public static TaSdkField VIDYA(TaSdkField source, Variable periods, Variable r2scale, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false) { return result; };
			// The second parameter is checked with NaN for both bounds rather than a numeric
			// range; its start bar is used alongside the periods' start bar.
			if (TryCheckBarRange(r2scale, double.NaN, double.NaN, out int getFieldStart2, true) == false) { return result; };
			// Filling starts at the later of the two start bars, so both parameters are read only
			// where each passed its check.
			getFieldStart = System.Math.Max(getFieldStart, getFieldStart2);

			var dict = new Dictionary<Tuple<int, double>, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				var _periods = (int)periods[bar];
				var _r2scale = r2scale[bar];
				TaSdkField field = null;
				// The key pairs the truncated period with the exact scale value. Tuple equality
				// compares the doubles exactly, so 0.5 and 0.5000001 make two separate full VIDYA
				// computations.
				var k = new Tuple<int, double>(_periods, _r2scale);
				if (dict.TryGetValue(k, out field) == false)
				{
					field = VIDYA(source, _periods, _r2scale, string.Empty);
					dict.Add(k, field);
				}
				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the Welles Wilder smoothing average.
		/// </summary>
		public static TaSdkField WellesWilderSmoothing(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			// Seeds the first bar with the first source value before the loop; if the start bar is
			// 0, the loop writes over it with the cached series' value.
			result.Data[0] = source.Data[0];
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				int _periods = (int)periods[bar];
				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					field = WellesWilderSmoothing(source, _periods, string.Empty);
					dict.Add(_periods, field);
				}
				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}

			}
			return result;
		}

		/// <summary>
		/// Calculates the Double Exponential Moving Average.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="periods">Periods.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField DEMA(TaSdkField source, Variable periods)
		{
			// Passes an empty name; range checking and caching happen in the overload below.
			return DEMA(source, periods, string.Empty);
		}

		/// <summary>
		/// Calculates the Double Exponential Moving Average.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="periods">Periods.</param>
		/// <param name="name">Name.</param>
		public static TaSdkField DEMA(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				var _periods = (int)periods[bar];
				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					// Calls the two-argument DEMA with an int period, which binds to the
					// fixed-period overload rather than back to this one.
					field = DEMA(source, _periods);
					dict.Add(_periods, field);
				}
				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}
		/// <summary>
		/// Calculates the Triple Exponential Moving Average.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="periods">Periods.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField TEMA(TaSdkField source, Variable periods)
		{
			// Passes an empty name; range checking and caching happen in the overload below.
			return TEMA(source, periods, string.Empty);
		}

		/// <summary>
		/// Calculates the Triple Exponential Moving Average.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="periods">Periods.</param>
		/// <param name="name">Name.</param>
		public static TaSdkField TEMA(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			if (TryCheckBarRange(periods, 1.0, dataCount, out int getFieldStart, true) == false)
			{
				return result;
			}
			var dict = new Dictionary<int, TaSdkField>();
			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				var _periods = (int)periods[bar];
				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					// Like DEMA, the int argument selects the fixed-period TEMA overload, so the
					// recursion ends after one level.
					field = TEMA(source, _periods);
					dict.Add(_periods, field);
				}
				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the variable moving average.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="periods">Periods.</param>
		public static TaSdkField VariableMovingAverage(TaSdkField source, Variable periods, string name)
		{
			int dataCount = source.DataLength;
			var result = new TaSdkField(dataCount, name);
			// The upper bound is half the data length, so with 101 bars, periods above 50.5 fail
			// the check and nothing is filled.
			if (TryCheckBarRange(periods, 1.0, dataCount / 2d, out int getFieldStart, true) == false)
			{
				return result;
			}
			var dict = new Dictionary<int, TaSdkField>();

			for (int bar = getFieldStart; bar < dataCount; bar++)
			{
				var _periods = (int)periods[bar];
				TaSdkField field = null;
				if (dict.TryGetValue(_periods, out field) == false)
				{
					// Each distinct truncated period is computed once over the whole series and
					// reused on later bars.
					field = VariableMovingAverage(source, _periods, string.Empty);
					dict.Add(_periods, field);
				}

				if (field != null)
				{
					result.Data[bar] = field.Data[bar];
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the Chande Momentum Oscillator.
		/// </summary>
		/// <param name="source">Source</param>
		/// <param name="periods">Periods</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField ChandeMomentumOscillator(TaSdkField source, Variable periods)
		{
			// Forwards with an empty name to the named overload.
			return ChandeMomentumOscillator(source, periods, string.Empty);
		}
	}
}
