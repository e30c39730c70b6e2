/*
 * Lets indicator parameters vary from bar to bar. Each method takes Variable parameters and
 * validates them with TryCheckBarRange. It then walks the bars, turns each bar's parameter values
 * into integers through BacktestErrorArgs.ApplyMathFunction, and looks that combination up in a
 * dictionary local to the call. A combination not seen before triggers one full computation
 * through the overload that takes fixed parameters, and later bars with the same combination reuse
 * that series. Only the value at the current bar is copied into the result, so each output bar
 * reflects the parameters in force at that bar.
 */
namespace PrinoTec.EasyScript
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A utility for calculating certain technical analysis indicators
	/// </summary>
	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// MAType is passed unchanged to every cached computation, so only the periods and the two
		/// cycles form the cache key.
		/// </summary>
		public static TaSdkField SchaffTrendCycle(TaSdkField source, Variable Periods, Variable ShortCycle, Variable LongCycle, int MAType)
		{
			var fieldLength = source.DataLength;
			var result = new TaSdkField(fieldLength);
			int periodsInt;
			// If any of the three parameters fails its check, the call ends early and returns the
			// freshly allocated result with no bar filled.
			if (!TryCheckBarRange(Periods, 1, fieldLength, out periodsInt, true))
				return result;
			int shortCycleInt;
			if (!TryCheckBarRange(ShortCycle, 1, fieldLength, out shortCycleInt, true))
				return result;
			int longCycleInt;
			if (!TryCheckBarRange(LongCycle, 1, fieldLength, out longCycleInt, true))
				return result;
			// The first bar filled comes from the three validated integers through nested
			// ComputeExtremum calls, and bars before it keep the result's initial values.
			var startIndex = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(periodsInt, shortCycleInt, 573, 513), longCycleInt, 698, 646);
			// Keyed by (periods, short cycle, long cycle). For example, if Periods stays 10 and
			// the cycles stay 23 and 50 on every bar, the full indicator is computed once and
			// every bar reads from that one series.
			var results = new Dictionary<Tuple<int, int, int>, TaSdkField>();
			for (var i = startIndex; i < fieldLength; i++)
			{
				var p = (int)BacktestErrorArgs.ApplyMathFunction(Periods[i], '\u0087', 'Ù');
				var sc = (int)BacktestErrorArgs.ApplyMathFunction(ShortCycle[i], 'ȓ', 'ɍ');
				var lc = (int)BacktestErrorArgs.ApplyMathFunction(LongCycle[i], '#', '}');
				Tuple<int, int, int> tuple = new Tuple<int, int, int>(p, sc, lc);
				TaSdkField calc = null;
				results.TryGetValue(tuple, out calc);
				if (calc == null)
				{
					calc = SchaffTrendCycle(source, p, sc, lc, MAType);
					results.Add(tuple, calc);
				}
				// Copies only bar i of the cached series, so a parameter change at bar i leaves
				// earlier bars as they were.
				result.Data[i] = calc.Data[i];
			}
			return result;
		}

		/// <summary>
		/// The result length comes from GetSize(high), and the loop starts at the validated Periods
		/// value, since only one parameter is involved.
		/// </summary>
		public static TaSdkField TwiggsMoneyFlow(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable Periods)
		{
			var fieldLength = GetSize(high);
			var result = new TaSdkField(fieldLength);
			int periodsInt;
			if (!TryCheckBarRange(Periods, 1, fieldLength, out periodsInt, true))
				return result;
			// Keyed by the single integer period for each bar.
			var results = new Dictionary<int, TaSdkField>();
			for (var i = periodsInt; i < fieldLength; i++)
			{
				var p = (int)BacktestErrorArgs.ApplyMathFunction(Periods[i], 'ǿ', 'ơ');
				TaSdkField calc = null;
				results.TryGetValue(p, out calc);
				if (calc == null)
				{
					calc = TwiggsMoneyFlow(high, low, close, volume, p);
					results.Add(p, calc);
				}
				if (calc != null)
					result.Data[i] = calc.Data[i];
			}
			return result;
		}

		/// <summary>
		/// Follows the same caching scheme with the three cycles as the key, and the result length
		/// is taken from close.
		/// </summary>
		public static TaSdkField UltimateOscillator(TaSdkField high, TaSdkField low, TaSdkField close, Variable Cycle1, Variable Cycle2, Variable Cycle3)
		{
			var results = new Dictionary<Tuple<int, int, int>, TaSdkField>();
			var fieldLength = GetSize(close);
			var result = new TaSdkField(fieldLength);
			int cycle1Int, cycle2Int, cycle3Int;
			if (!TryCheckBarRange(Cycle1, 1, fieldLength, out cycle1Int, true))
				return result;
			if (!TryCheckBarRange(Cycle2, 1, fieldLength, out cycle2Int, true))
				return result;
			if (!TryCheckBarRange(Cycle3, 1, fieldLength, out cycle3Int, true))
				return result;
			// The start bar is derived from the three validated cycles through nested
			// ComputeExtremum calls.
			var startIndex = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(cycle1Int, cycle2Int, 528, 556), cycle3Int, 65, 125);
			for (var i = startIndex; i < fieldLength; i++)
			{
				var c1 = (int)BacktestErrorArgs.ApplyMathFunction(Cycle1[i], 'Ĭ', 'Ų');
				var c2 = (int)BacktestErrorArgs.ApplyMathFunction(Cycle2[i], 'Ȇ', 'ɘ');
				var c3 = (int)BacktestErrorArgs.ApplyMathFunction(Cycle3[i], 'Φ', 'ϸ');
				Tuple<int, int, int> tuple = new Tuple<int, int, int>(c1, c2, c3);
				TaSdkField calc = null;
				results.TryGetValue(tuple, out calc);
				if (calc == null)
				{
					calc = UltimateOscillator(high, low, close, c1, c2, c3);
					results.Add(tuple, calc);
				}
				result.Data[i] = calc.Data[i];
			}
			return result;
		}

		/// <summary>
		/// Unlike the oscillators, validation here passes NaN for both bounds to TryCheckBarRange
		/// instead of 1 and the field length.
		/// </summary>
		public static TaSdkField SwingLow(TaSdkField source, Variable Occur, Variable Strength, Variable Length)
		{
			var results = new Dictionary<Tuple<int, int, int>, TaSdkField>();
			var fieldLength = source.DataLength;
			var result = new TaSdkField(fieldLength);
			int occurInt;
			if (!TryCheckBarRange(Occur, double.NaN, double.NaN, out occurInt, true))
				return result;
			int strengthInt;
			if (!TryCheckBarRange(Strength, double.NaN, double.NaN, out strengthInt, true))
				return result;
			int lengthInt;
			if (!TryCheckBarRange(Length, double.NaN, double.NaN, out lengthInt, true))
				return result;
			var startIndex = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(occurInt, strengthInt, 521, 565), lengthInt, 901, 953);
			for (var i = startIndex; i < fieldLength; i++)
			{
				var o = (int)BacktestErrorArgs.ApplyMathFunction(Occur[i], '\u0018', 'F');
				var s = (int)BacktestErrorArgs.ApplyMathFunction(Strength[i], '͍', '̓');
				var l = (int)BacktestErrorArgs.ApplyMathFunction(Length[i], 'ϲ', 'ά');
				Tuple<int, int, int> tuple = new Tuple<int, int, int>(o, s, l);
				TaSdkField calc = null;
				results.TryGetValue(tuple, out calc);
				if (calc == null)
				{
					calc = SwingLow(source, o, s, l);
					results.Add(tuple, calc);
				}
				if (calc != null)
					result.Data[i] = calc.Data[i];
			}
			return result;
		}

		/// <summary>
		/// Mirrors SwingLow with the per-bar (occur, strength, length) combination as the cache
		/// key, and computes through the fixed-parameter SwingHigh overload.
		/// </summary>
		public static TaSdkField SwingHigh(TaSdkField source, Variable Occur, Variable Strength, Variable Length)
		{
			var results = new Dictionary<Tuple<int, int, int>, TaSdkField>();
			var fieldLength = source.DataLength;
			var result = new TaSdkField(fieldLength);
			int occurInt;
			if (!TryCheckBarRange(Occur, double.NaN, double.NaN, out occurInt, true))
				return result;
			int strengthInt;
			if (!TryCheckBarRange(Strength, double.NaN, double.NaN, out strengthInt, true))
				return result;
			int lengthInt;
			if (!TryCheckBarRange(Length, double.NaN, double.NaN, out lengthInt, true))
				return result;
			var startIndex = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(occurInt, strengthInt, 767, 707), lengthInt, 210, 238);
			for (var i = startIndex; i < fieldLength; i++)
			{
				var o = (int)BacktestErrorArgs.ApplyMathFunction(Occur[i], 'Ō', 'Ē');
				var s = (int)BacktestErrorArgs.ApplyMathFunction(Strength[i], 'ʋ', '˕');
				var l = (int)BacktestErrorArgs.ApplyMathFunction(Length[i], 'ʙ', 'ˇ');
				Tuple<int, int, int> tuple = new Tuple<int, int, int>(o, s, l);
				TaSdkField calc = null;
				results.TryGetValue(tuple, out calc);
				if (calc == null)
				{
					calc = SwingHigh(source, o, s, l);
					results.Add(tuple, calc);
				}
				if (calc != null)
					result.Data[i] = calc.Data[i];
			}
			return result;
		}

		/// <summary>
		/// Fills from bar 0, since no start offset is derived from the parameters.
		/// </summary>
		public static TaSdkField ZigZag(TaSdkField source, Variable RetraceMethod, Variable retrace)
		{
			// The key pairs an integer method with the raw double retrace, so retrace values of 5
			// and 5.0001 on different bars lead to two separate full computations.
			var results = new Dictionary<Tuple<int, double>, TaSdkField>();
			var fieldLength = source.DataLength;
			var result = new TaSdkField(fieldLength);
			int RetraceMethodInt;
			if (!TryCheckBarRange(RetraceMethod, double.NaN, double.NaN, out RetraceMethodInt, true))
				return result;
			int RetraceInt;
			if (!TryCheckBarRange(retrace, double.NaN, double.NaN, out RetraceInt, true))
				return result;
			for (var i = 0; i < fieldLength; i++)
			{
				var method = (int)BacktestErrorArgs.ApplyMathFunction(RetraceMethod[i], 'Ȇ', 'ɘ');
				var r = retrace[i];
				// Clamps the method into 1..2, so 0 becomes 1 and 3 becomes 2. Out-of-range inputs
				// therefore map onto the nearest supported method and share its cache entry.
				if (method < 1) method = 1;
				if (method > 2) method = 2;
				Tuple<int, double> tuple = new Tuple<int, double>(method, r);
				TaSdkField calc = null;
				results.TryGetValue(tuple, out calc);
				if (calc == null)
				{
					calc = ZigZag(source, method, r);
					results.Add(tuple, calc);
				}
				if (calc != null)
					result.Data[i] = calc.Data[i];
			}
			return result;
		}
	}
}
