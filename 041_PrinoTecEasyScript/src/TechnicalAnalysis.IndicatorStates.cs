/*
 * Per-bar calculation states for technical indicators: each class holds TaSdkField references, and
 * its Calculate(index) reads input series at index and at earlier bars, then writes the result
 * into an output slot at the same index. The callers must pass an index at least as large as each
 * class's look-back (1 for previous-bar formulas, otherwise Lag, Window or Period), because the
 * code does no range checking of its own. Many divisions are guarded by passing the divisor
 * through SerializationSupport.EvaluateMathOp and requiring the result to exceed double.Epsilon.
 * When that guard fails, some classes leave the target slot untouched and others write a fallback
 * value. Several classes only hand out their fields through accessor methods that ignore both of
 * their arguments.
 */
using System;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{
		internal sealed partial class MomentumState
		{
			internal void Calculate(int index)
			{
				// Reads the bar Lag positions back, so index must be at least Lag; the fields are
				// declared in another part of this partial class.
				double value = Primary.Data[index - Lag];
				// If the guard fails, the lagged value itself is stored unchanged. For example, a
				// lagged 50 and a current 55 give 100 + 10 = 110.
				if (SerializationSupport.EvaluateMathOp(value, 573, 'ə') > double.Epsilon)
				{
					value = 100.0 + (Primary.Data[index] - value) / value * 100.0;
				}
				Secondary.Data[index] = value;
			}
		}

		private sealed class PercentChange
		{
			public TaSdkField Source;

			public TaSdkField Target;

			internal void Calculate(int index)
			{
				// Needs index >= 1. If the guard fails, Target keeps whatever it held before. For
				// example, 200 then 210 gives 5.
				double previous = Source.Data[index - 1];
				if (SerializationSupport.EvaluateMathOp(previous, 133, 'á') > double.Epsilon)
				{
					Target.Data[index] = (Source.Data[index] - previous) / previous * 100.0;
				}
			}
		}

		private sealed class NoiseRatio
		{
			public TaSdkField Source;

			public int Window;

			public TaSdkField Target;

			internal void Calculate(int index)
			{
				// highest starts at 0.0 rather than at a window value, while lowest starts at the
				// current bar, which is the last bar of the window.
				double highest = 0.0;
				double lowest = Source.Data[index];
				double pathLength = 0.0;
				double ratio = 0.0;

				// The window covers index - Window + 1 through index inclusive.
				int position = index - Window + 1;
				for (int count = 0; count < Window; count++, position++)
				{
					if (Source.Data[position] < lowest)
					{
						lowest = Source.Data[position];
					}
					if (Source.Data[position] > highest)
					{
						highest = Source.Data[position];
					}
				}

				position = index - Window + 1;
				// Each step also reads the bar before the window's first bar, so index must be at
				// least Window.
				for (int count = 0; count < Window; count++, position++)
				{
					double change = SerializationSupport.EvaluateMathOp(Source.Data[position] - Source.Data[position - 1], 1000, 'Ό');
					pathLength += change;
				}

				// A zero path length leaves ratio at 0.0, so the stored value is 0 instead of a
				// division by zero.
				if (pathLength != 0.0)
				{
					ratio = (highest - lowest) / pathLength;
				}
				Target.Data[index] = Math.Abs(ratio);
			}
		}

		private sealed class EmptyContext
		{
		}

		internal sealed class RangePosition
		{
			public TaSdkField High;

			public TaSdkField Low;

			public TaSdkField Target;

			public TaSdkField Close;

			internal void Calculate(int index)
			{
				double high = High.Data[index];
				double low = Low.Data[index];
				double range = high - low;
				if (SerializationSupport.EvaluateMathOp(range, 828, '͘') > double.Epsilon)
				{
					// Maps a close inside the bar's range onto 0 (close at the high) through -100
					// (close at the low). For example, high 12, low 10 and close 11 give 1 / 2 *
					// -100 = -50.
					Target.Data[index] = (high - Close.Data[index]) / range * -100.0;
				}
			}
		}

		private sealed class CumulativeSumState
		{
			public TaSdkField Source;

			public TaSdkField Secondary;

			public TaSdkField Tertiary;

			public TaSdkField Target;

			internal void Calculate(int index)
			{
				// Reads through the field's indexer rather than through Data, and needs index >=
				// 1.
				double current = Source[index];
				double previous = Source[index - 1];
				double secondary = Secondary[index];
				double tertiary = Tertiary[index];
				double upperReference = SerializationSupport.ComputeMaximum(previous, secondary, 635, 595);
				double lowerReference = Constants.SelectMinOrPower(previous, tertiary, 855, 870);

				// A rise is measured against the lower reference and a fall against the upper one.
				// An unchanged bar stores exactly 0.
				if (current > previous)
				{
					Target.Data[index] = current - lowerReference;
				}
				else if (current < previous)
				{
					Target.Data[index] = current - upperReference;
				}
				else
				{
					Target.Data[index] = 0.0;
				}
			}
		}

		private sealed class DifferenceSelector
		{
			public TaSdkField First;

			public TaSdkField Second;

			public int Mode;

			public TaSdkField Target;

			internal void Calculate(int index)
			{
				// Both inputs must pass their guards, or nothing is written.
				if (!(SerializationSupport.EvaluateMathOp(First.Data[index], 788, 'Ͱ') > double.Epsilon))
				{
					return;
				}
				if (!(SerializationSupport.EvaluateMathOp(Second.Data[index], 279, 'ų') > double.Epsilon))
				{
					return;
				}
				// Mode 1 stores the plain difference and Mode 2 the difference as a percentage of
				// Second. For example, 110 and 100 give 10 in either mode. Any other Mode writes
				// nothing.
				if (Mode == 1)
				{
					Target.Data[index] = First.Data[index] - Second.Data[index];
				}
				else if (Mode == 2)
				{
					Target.Data[index] = (First.Data[index] - Second.Data[index]) / Second.Data[index] * 100.0;
				}
			}
		}

		internal sealed class ChaikinVolatilityState
		{
			public TaSdkField Difference2;

			public TaSdkField Minuend;

			public TaSdkField Subtrahend;

			public TaSdkField Source;

			public int Lag;

			public double LastValue;

			public TaSdkField Target;

			/// <summary>
			/// Fills Difference2 independently of Calculate. Nothing here orders the two calls.
			/// </summary>
			internal void Subtract(int index)
			{
				Difference2.Data[index] = Minuend.Data[index] - Subtrahend.Data[index];
			}

			internal void Calculate(int index)
			{
				double lagged = Source.Data[index - Lag];
				// LastValue is updated even when one of the guards below returns early.
				LastValue = Source.Data[index];
				if (!(SerializationSupport.EvaluateMathOp(lagged, 891, '̟') > double.Epsilon))
				{
					return;
				}
				if (!(SerializationSupport.EvaluateMathOp(LastValue, 496, 'Ɣ') > double.Epsilon))
				{
					return;
				}
				// Equals (current - lagged) / lagged * 100. For example, a lagged 4 and a current
				// 5 give 25.
				Target.Data[index] = (lagged - LastValue) / lagged * -100.0;
			}
		}

		private sealed class StochasticOscillator2
		{
			public TaSdkField PercentK;

			public TaSdkField PercentD;

			public TaSdkField HighSeries;

			public TaSdkField LowSeries;

			public TaSdkField CloseSeries;

			/// <summary>
			/// All four Find methods ignore both arguments and return the stored field, so the Copy
			/// variants behave the same as the originals.
			/// </summary>
			internal TaSdkField FindPercentK(string name, TaSdkField field)
			{
				return PercentK;
			}

			internal TaSdkField FindPercentD(string name, TaSdkField field)
			{
				return PercentD;
			}

			/// <summary>
			/// Writes only PercentK; PercentD is never set by this class. For example, high 20, low
			/// 10 and close 15 give 50.
			/// </summary>
			internal void Calculate(int index)
			{
				double high = HighSeries.Data[index];
				double low = LowSeries.Data[index];
				if (SerializationSupport.EvaluateMathOp(high - low, 608, 'Ȅ') > double.Epsilon)
				{
					PercentK.Data[index] = (CloseSeries.Data[index] - low) / (high - low) * 100.0;
				}
			}

			internal TaSdkField FindPercentKCopy(string name, TaSdkField field)
			{
				return PercentK;
			}

			internal TaSdkField FindPercentDCopy(string name, TaSdkField field)
			{
				return PercentD;
			}
		}

		private sealed class PairResolver
		{
			public TaSdkField Primary;

			public TaSdkField Secondary;

			/// <summary>
			/// Each accessor ignores both arguments. GetPrimaryChecked returns exactly what
			/// GetPrimary returns, and GetSecondaryAlternate exactly what GetSecondary returns.
			/// </summary>
			internal TaSdkField GetPrimary(string name, TaSdkField field)
			{
				return Primary;
			}

			internal TaSdkField GetSecondary(string name, TaSdkField field)
			{
				return Secondary;
			}

			internal TaSdkField GetPrimaryChecked(string name, TaSdkField field)
			{
				return Primary;
			}

			internal TaSdkField GetSecondaryAlternate(string name, TaSdkField field)
			{
				return Secondary;
			}
		}

		private sealed class RelativeDeviation
		{
			public TaSdkField Base;

			public TaSdkField Result;

			public TaSdkField Compared;

			internal void Calculate(int index)
			{
				// Expresses Compared as a percentage deviation from Base. For example, a Base of
				// 80 and a Compared of 100 give 25.
				if (SerializationSupport.EvaluateMathOp(Base.Data[index], 290, 'ņ') > double.Epsilon)
				{
					Result.Data[index] = (Compared.Data[index] - Base.Data[index]) / Base.Data[index] * 100.0;
				}
			}
		}

		private sealed class MacdState
		{
			public TaSdkField PrimarySeries;

			public TaSdkField SecondarySeries;

			/// <summary>
			/// The Alias accessors return the same fields as the plain ones, and none of them uses
			/// its arguments.
			/// </summary>
			internal TaSdkField GetPrimarySeries(string name, TaSdkField field)
			{
				return PrimarySeries;
			}

			internal TaSdkField GetSecondarySeries(string name, TaSdkField field)
			{
				return SecondarySeries;
			}

			internal TaSdkField GetPrimaryAlias(string name, TaSdkField field)
			{
				return PrimarySeries;
			}

			internal TaSdkField GetSecondaryAlias(string name, TaSdkField field)
			{
				return SecondarySeries;
			}
		}

		internal sealed class EaseOfMovement2
		{
			public TaSdkField High;

			public TaSdkField Low;

			public TaSdkField Volume;

			public TaSdkField Result;

			internal void Calculate(int index)
			{
				double value = 0.0;
				double boxRatio = 0.0;
				// Midpoint move between this bar and the previous one, so index must be at least
				// 1.
				double midpointMove = (High.Data[index] + Low.Data[index]) / 2.0 - (High.Data[index - 1] + Low.Data[index - 1]) / 2.0;
				double range = High.Data[index] - Low.Data[index];
				// Either failing guard leaves value at 0. For example, high 12 / low 10 after high
				// 11 / low 9 gives a move of 1; volume 1000 over a range of 2 gives 500; 1 / 500 *
				// 100000 = 200.
				if (SerializationSupport.EvaluateMathOp(range, 194, '¦') > double.Epsilon)
				{
					boxRatio = Volume.Data[index] / range;
				}
				if (SerializationSupport.EvaluateMathOp(boxRatio, 693, 'ˑ') > double.Epsilon)
				{
					value = midpointMove / boxRatio;
				}
				Result.Data[index] = value * 100000.0;
			}
		}

		private sealed class TrueRange2
		{
			public TaSdkField High;

			public TaSdkField Low;

			public TaSdkField Close;

			public TaSdkField Result;

			internal void Calculate(int index)
			{
				double range = High.Data[index] - Low.Data[index];
				// Compares this bar's high and low with the previous close, so index must be at
				// least 1.
				double highToClose = SerializationSupport.EvaluateMathOp(High.Data[index] - Close.Data[index - 1], 943, 'ϋ');
				double closeToLow = SerializationSupport.EvaluateMathOp(Close.Data[index - 1] - Low.Data[index], 359, 'ă');
				// Starting at 0.0 makes the stored result the largest of zero, the bar's range and
				// the two processed gaps, so it is never negative.
				double trueRange = 0.0;
				if (range > trueRange)
				{
					trueRange = range;
				}
				if (highToClose > trueRange)
				{
					trueRange = highToClose;
				}
				if (closeToLow > trueRange)
				{
					trueRange = closeToLow;
				}
				Result.Data[index] = trueRange;
			}
		}

		private sealed class DirectionalState
		{
			public TaSdkField Open;

			public TaSdkField High;

			public TaSdkField Low;

			public TaSdkField Close;

			public TaSdkField Volume;

			public TaSdkField Adjusted;

			/// <summary>
			/// Every pair of Get and Get...Series accessors returns the same field, and every
			/// accessor ignores its arguments.
			/// </summary>
			internal TaSdkField GetOpen(string name, TaSdkField field)
			{
				return Open;
			}

			internal TaSdkField GetHigh(string name, TaSdkField field)
			{
				return High;
			}

			internal TaSdkField GetLow(string name, TaSdkField field)
			{
				return Low;
			}

			internal TaSdkField GetClose(string name, TaSdkField field)
			{
				return Close;
			}

			internal TaSdkField GetVolume(string name, TaSdkField field)
			{
				return Volume;
			}

			internal TaSdkField GetAdjusted(string name, TaSdkField field)
			{
				return Adjusted;
			}

			internal TaSdkField GetOpenSeries(string name, TaSdkField field)
			{
				return Open;
			}

			internal TaSdkField GetHighSeries(string name, TaSdkField field)
			{
				return High;
			}

			internal TaSdkField GetLowSeries(string name, TaSdkField field)
			{
				return Low;
			}

			internal TaSdkField GetCloseSeries(string name, TaSdkField field)
			{
				return Close;
			}

			internal TaSdkField GetVolumeSeries(string name, TaSdkField field)
			{
				return Volume;
			}

			internal TaSdkField GetAdjustedSeries(string name, TaSdkField field)
			{
				return Adjusted;
			}
		}

		private sealed class AroonIndicator
		{
			public TaSdkField AroonUp;

			public TaSdkField AroonDown;

			public TaSdkField AroonOscillator;

			public TaSdkField High;

			public TaSdkField Low;

			public int Period;

			internal TaSdkField GetAroonUp(string name, TaSdkField field)
			{
				return AroonUp;
			}

			internal TaSdkField GetAroonDown(string name, TaSdkField field)
			{
				return AroonDown;
			}

			internal TaSdkField GetAroonOscillator(string name, TaSdkField field)
			{
				return AroonOscillator;
			}

			internal void Calculate(int index)
			{
				// The current bar seeds the search, and the Period bars before it are scanned, so
				// index must be at least Period. The strict comparisons mean that among equal
				// earlier extremes the oldest one is kept, and an earlier bar only wins when it
				// strictly beats the current bar.
				double highest = High.Data[index];
				double lowest = Low.Data[index];
				int highestIndex = index;
				int lowestIndex = index;
				for (int position = index - Period; position < index; position++)
				{
					if (High.Data[position] > highest)
					{
						highest = High.Data[position];
						highestIndex = position;
					}
					if (Low.Data[position] < lowest)
					{
						lowest = Low.Data[position];
						lowestIndex = position;
					}
				}
				// The score falls linearly with the age of the extreme. With Period 5, a high two
				// bars back gives (5 - 2) / 5 * 100 = 60, the current bar gives 100, and the
				// oldest bar gives 0.
				AroonUp.Data[index] = ((double)Period - (index - highestIndex)) / Period * 100.0;
				AroonDown.Data[index] = ((double)Period - (index - lowestIndex)) / Period * 100.0;
				AroonOscillator.Data[index] = AroonUp.Data[index] - AroonDown.Data[index];
			}
		}

		private sealed class PerformanceIndexState
		{
			public TaSdkField Input;

			public TaSdkField Output;

			internal void Calculate(int index)
			{
				double previous = Input.Data[index - 1];
				double change = 0.0;
				// Unlike PercentChange, this compares the raw previous value directly and stores 0
				// when the check fails. For example, 50 then 45 gives -10.
				if (previous > double.Epsilon)
				{
					change = (Input.Data[index] - previous) / previous * 100.0;
				}
				Output.Data[index] = change;
			}
		}

		private sealed partial class BufferHolder
		{
			public TaSdkField First;

			public TaSdkField Second;

			public TaSdkField Third;

			public TaSdkField Fourth;

			public int Offset;

			public TaSdkField Fifth;
		}
	}
}
