/*
 * Per-bar indicator helpers: most classes hold series and settings in public fields that are
 * assigned before use, and expose a method that takes a bar index, reads inputs at that index
 * (some also at the previous one) and writes one output value at the same index. The selector
 * classes return stored fields from callbacks with a (string, TaSdkField) signature and ignore
 * both arguments. IcebergState computes two indicators for an index and caches the pair only when
 * both have the expected length. ObservationBuffer keeps two fixed-size windows that shift left on
 * each add, and its queries return an infinity when nothing matches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DataFeed;
namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{
		private sealed partial class FollowMeContext
		{
			internal void Compute(int a)
			{
				double num = 0.0;
				double num2 = BasePrices[a];
				double num3 = HighPrices[a];
				double num4 = LowPrices[a];
				// num5 is the distance from the base price up to the high, and num6 is the
				// distance from the low up to the base price.
				double num5 = num3 - num2;
				double num6 = num2 - num4;
				if (num5 <= 0.0)
				{
					num = 100.0;
				}
				else if (num6 <= 0.0)
				{
					num = 0.0;
				}
				else
				{
					// The result is the share of the high-low range that lies below the base
					// price; for base 12, high 15 and low 10, 2 / (3 + 2) * 100 = 40.
					num = num6 / (num5 + num6) * 100.0;
				}
				// The result is clamped into [2, 98], so the 100 and 0 edge cases become 98 and 2.
				if (num >= 98.0)
				{
					num = 98.0;
				}
				if (num <= 2.0)
				{
					num = 2.0;
				}
				// When the helper result on the distance from 50 is below double.Epsilon the
				// output is 0; otherwise values under 50 are shifted by -100, so 40 becomes -60,
				// while values above 50 are kept.
				if (SerializationSupport.EvaluateMathOp(num - 50.0, 450, 'Ʀ') < double.Epsilon)
				{
					num = 0.0;
				}
				else if (num < 50.0)
				{
					num = -100.0 + num;
				}
				RsiOutput.Data[a] = num;
			}
		}

		internal sealed class BollingerPriceSeries
		{
			public TaSdkField HighSeries;
			public TaSdkField LowSeries;
			public TaSdkField PercentOutput;
			public TaSdkField CloseSeries;
			internal void Calculate(int a)
			{
				double num = 0.0;
				double num2 = 0.0;
				num = HighSeries[a];
				num2 = LowSeries[a];
				double num3 = num - num2;
				// The percentage is written only when the helper result on the range exceeds
				// double.Epsilon; otherwise Data[a] keeps its previous value. For high 20, low 10
				// and close 17 the output is 70.
				if (SerializationSupport.EvaluateMathOp(num3, 226, '\u0086') > double.Epsilon)
				{
					PercentOutput.Data[a] = (CloseSeries[a] - num2) * 100.0 / num3;
				}
			}
		}

		private sealed class RatioCalculator
		{
			public TaSdkField InputData;
			public TaSdkField RatioOutput;
			public TaSdkField NumeratorSeries;
			public TaSdkField DenominatorSeries;
			internal void Calculate(int a)
			{
				double num = 0.0;
				num = InputData.Data[a];
				// Same guard on the divisor: for numerator 12, denominator 10 and input 4 the
				// output is 0.5, and Data[a] is left untouched when the guard fails.
				if (SerializationSupport.EvaluateMathOp(num, 828, '͘') > double.Epsilon)
				{
					RatioOutput.Data[a] = (NumeratorSeries.Data[a] - DenominatorSeries.Data[a]) / num;
				}
			}
		}

		private sealed class FieldResolver2
		{
			public TaSdkField FirstField;
			public TaSdkField SecondField;
			/// <summary>
			/// Returns the stored field whatever name and field are passed in.
			/// </summary>
			internal TaSdkField ResolveFirst(string a, TaSdkField b)
			{
				return FirstField;
			}

			internal TaSdkField ResolveSecond(string a, TaSdkField b)
			{
				return SecondField;
			}
		}

		private sealed class GannSwingState
		{
			public bool[] UpFlags;
			public TaSdkField CloseSeries;
			public TaSdkField HighSeries;
			public bool[] DownFlags;
			public bool[] NeutralFlags;
			public bool[] DivergenceFlags;
			internal void SetFlags(int a)
			{
				// Reads index a - 1, so a must be at least 1. The four conditions exclude one
				// another, so at most one flag is true per bar; a higher close with an unchanged
				// high sets none of them.
				UpFlags[a] = CloseSeries[a] > CloseSeries[a - 1] && HighSeries[a] > HighSeries[a - 1];
				DownFlags[a] = CloseSeries[a] < CloseSeries[a - 1] && HighSeries[a] < HighSeries[a - 1];
				NeutralFlags[a] = CloseSeries[a] <= CloseSeries[a - 1] && HighSeries[a] >= HighSeries[a - 1];
				DivergenceFlags[a] = CloseSeries[a] > CloseSeries[a - 1] && HighSeries[a] < HighSeries[a - 1];
			}
		}

		private sealed class LaggedCalculator
		{
			public TaSdkField Output;
			public TaSdkField Input;
			public TaSdkField LaggedInput;
			internal void Calculate(int a)
			{
				// Combines the current input with the previous bar of LaggedInput, so a must be at
				// least 1.
				Output.Data[a] = Constants.SelectMinOrPower(Input.Data[a], LaggedInput.Data[a - 1], 369, 320);
			}
		}

		internal sealed class PreviousValueCalculator
		{
			public TaSdkField Output;
			public TaSdkField Input;
			public TaSdkField PreviousInput;
			internal void Calculate(int a)
			{
				// Combines the current input with the previous bar of PreviousInput, so a must be
				// at least 1.
				Output.Data[a] = SerializationSupport.ComputeMaximum(Input.Data[a], PreviousInput.Data[a - 1], 230, 206);
			}
		}

		private sealed class ColorScaleCalculator
		{
			public TaSdkField ValueSeries;
			public double LowerBound;
			public double MiddleBound;
			public double UpperBound;
			public int ColorMode;
			public TaSdkField ColorOutput;
			internal void Calculate(int a)
			{
				double num = 0.0;
				num = ValueSeries[a];
				// The value is passed through two helpers, first with LowerBound and then with
				// MiddleBound, before the color is chosen.
				num = SerializationSupport.ComputeMaximum(num, LowerBound, 334, 358);
				num = Constants.SelectMinOrPower(num, MiddleBound, 669, 684);
				// UpperBound is subtracted only when the Variable.IsValidValue check on it returns
				// false.
				if (!Variable.IsValidValue(UpperBound, 917, 'ϻ'))
				{
					num = SerializationSupport.EvaluateMathOp(num - UpperBound, 702, '˚');
				}
				Color color;
				// Mode 0 maps the value between LowerBound and MiddleBound; any other mode negates
				// the value and both bounds, passing the negated MiddleBound first, which reverses
				// the direction of the scale.
				if (ColorMode == 0)
				{
					color = Engine.TradeSimulator2.GetColorForValue(num, LowerBound, MiddleBound, 255, 429, 428);
				}
				else
				{
					color = calneVo.Extensions.CalculateColorScale(0.0 - num, 0.0 - MiddleBound, 0.0 - LowerBound, byte.MaxValue);
				}
				// The color is stored as its OLE integer form in the double series.
				ColorOutput.Data[a] = ColorTranslator.ToOle(color);
			}
		}

		private sealed class ClampCalculator
		{
			public TaSdkField SourceSeries;
			public double MinimumValue;
			public double MaximumValue;
			public TaSdkField TargetSeries;
			internal void Clamp(int a)
			{
				double num = 0.0;
				num = SourceSeries[a];
				// Each bound is applied only when both checks on it return false; otherwise that
				// side stays open. For source 105 and MaximumValue 100 the output is 100.
				if (!Variable.IsValidValue(MinimumValue, 788, 'ͺ'))
				{
					if (!Constants.IsInfiniteInput(MinimumValue, 103, '!'))
					{
						if (num < MinimumValue)
						{
							num = MinimumValue;
						}
					}
				}
				if (!Variable.IsValidValue(MaximumValue, 130, 'ì'))
				{
					if (!Constants.IsInfiniteInput(MaximumValue, 350, 'Ę'))
					{
						if (num > MaximumValue)
						{
							num = MaximumValue;
						}
					}
				}
				TargetSeries.Data[a] = num;
			}
		}

		private sealed class BoundedCopyCalculator
		{
			public TaSdkField SourceSeries;
			public int LimitValue;
			public TaSdkField TargetSeries;
			internal void Copy(int a)
			{
				double num = 0.0;
				num = SourceSeries[a];
				// Values at or above the bar index are capped at a - 1; for a = 10 and source 12
				// the value becomes 9.
				if (num >= a)
				{
					num = a - 1;
				}
				// A negative LimitValue turns off the lower limit. Because this runs after the
				// cap, a limit of 15 at a = 10 still writes 15.
				if (LimitValue >= 0)
				{
					if (num < LimitValue)
					{
						num = LimitValue;
					}
				}
				TargetSeries.Data[a] = num;
			}
		}

		internal sealed class FieldSelector
		{
			public TaSdkField PrimaryField;
			public TaSdkField SecondaryField;
			internal TaSdkField SelectPrimary(string a, TaSdkField b)
			{
				return PrimaryField;
			}

			internal TaSdkField SelectSecondary(string a, TaSdkField b)
			{
				return SecondaryField;
			}

			/// <summary>
			/// Returns the same field as SelectPrimary; both alternates repeat their non-alternate
			/// counterparts.
			/// </summary>
			internal TaSdkField SelectPrimaryAlternate(string a, TaSdkField b)
			{
				return PrimaryField;
			}

			internal TaSdkField SelectSecondaryAlternate(string a, TaSdkField b)
			{
				return SecondaryField;
			}
		}

		private sealed class FieldMapper
		{
			public TaSdkField FirstField;
			public TaSdkField SecondField;
			public TaSdkField ThirdField;
			internal TaSdkField MapFirst(string a, TaSdkField b)
			{
				return FirstField;
			}

			internal TaSdkField MapSecond(string a, TaSdkField b)
			{
				return SecondField;
			}

			internal TaSdkField MapThird(string a, TaSdkField b)
			{
				return ThirdField;
			}

			/// <summary>
			/// The alternate mappers return the same fields as MapFirst, MapSecond and MapThird.
			/// </summary>
			internal TaSdkField MapFirstAlternate(string a, TaSdkField b)
			{
				return FirstField;
			}

			internal TaSdkField MapSecondAlternate(string a, TaSdkField b)
			{
				return SecondField;
			}

			internal TaSdkField MapThirdAlternate(string a, TaSdkField b)
			{
				return ThirdField;
			}
		}

		private sealed class FieldPairSelector
		{
			public TaSdkField PrimaryField;
			public TaSdkField SecondaryField;
			internal TaSdkField SelectPrimary(string a, TaSdkField b)
			{
				return PrimaryField;
			}

			internal TaSdkField SelectSecondary(string a, TaSdkField b)
			{
				return SecondaryField;
			}
		}

		internal sealed class MovingAverageName
		{
			public TaSdkField OutputA;
			public double ValueA;
			public TaSdkField OutputB;
			public double ValueB;
			public TaSdkField InputSeries;
			internal void FillConstants(int a)
			{
				// Writes the two fixed values into both outputs at this bar.
				OutputA.Data[a] = ValueA;
				OutputB.Data[a] = ValueB;
			}

			internal void CalculatePercentage(int a)
			{
				double num = 0.0;
				num = InputSeries[a];
				// Both outputs are percentages of the input; input 200 with ValueA 5 gives 10.
				OutputA.Data[a] = num * ValueA / 100.0;
				OutputB.Data[a] = num * ValueB / 100.0;
			}
		}

		private sealed class IcebergState
		{
			public TaSdkField InputSeries;
			public int Period;
			public double Threshold;
			public int MinLength;
			public ConcurrentDictionary<int, Tuple<TaSdkField, TaSdkField>> ResultCache;
			internal void BuildCache(int a)
			{
				// A new updater is made on each call, so the update delegate passed to AddOrUpdate
				// returns this call's pair.
				CacheEntryUpdater cacheEntryUpdater = new CacheEntryUpdater();
				// The index a is passed to both indicators and is also used as the cache key.
				object obj = TechnicalAnalysis.HistoricalVolatility(InputSeries, a, Period, Threshold);
				if (!(obj is TaSdkField))
				{
					return;
				}
				if (((TaSdkField)obj).Data == null)
				{
					return;
				}
				// Any failed type, null-data or length check returns early and leaves the cache
				// unchanged.
				if (((TaSdkField)obj).DataLength != MinLength)
				{
					return;
				}
				object obj2 = TechnicalAnalysis.PriceROC(InputSeries, a);
				if (!(obj2 is TaSdkField))
				{
					return;
				}
				if ((obj2 as TaSdkField).Data == null)
				{
					return;
				}
				if ((obj2 as TaSdkField).DataLength != MinLength)
				{
					return;
				}
				cacheEntryUpdater.PairValue = new Tuple<TaSdkField, TaSdkField>((TaSdkField)obj, (TaSdkField)obj2);
				// Adds the pair or replaces an existing entry for this key with the same new pair.
				ResultCache.AddOrUpdate(a, cacheEntryUpdater.PairValue, cacheEntryUpdater.UpdatePair);
			}
		}

		private sealed class CacheEntryUpdater
		{
			public Tuple<TaSdkField, TaSdkField> PairValue;
			internal Tuple<TaSdkField, TaSdkField> UpdatePair(int a, Tuple<TaSdkField, TaSdkField> b)
			{
				return PairValue;
			}
		}

		private sealed partial class ObservationBuffer
		{
			public Observation[] Observations;
			public int Capacity;
			public Observation[] Buffers;
			public Action LongCallback;
			public int PositionState;
			public TaSdkField PositionSeries;
			public Action OnSecondaryCleared;

			/// <summary>
			/// Nulls the first Capacity slots, so Capacity must not exceed the array length.
			/// </summary>
			internal void ClearPrimary()
			{
				for (int i = 0; i < Capacity; i++)
				{
					Observations[i] = null;
				}
			}

			internal void ClearSecondary()
			{
				for (int i = 0; i < Capacity; i++)
				{
					Buffers[i] = null;
				}
			}

			/// <summary>
			/// Shifts every entry one slot toward index 0, dropping the one at index 0, and places
			/// the new observation at Capacity - 1, so index 0 holds the oldest entry.
			/// </summary>
			internal void AddPrimary(Observation a)
			{
				for (int i = 1; i < Capacity; i++)
				{
					Observations[i - 1] = Observations[i];
				}
				Observations[Capacity - 1] = a;
			}

			internal void AddSecondary(Observation a)
			{
				for (int i = 1; i < Capacity; i++)
				{
					Buffers[i - 1] = Buffers[i];
				}
				Buffers[Capacity - 1] = a;
			}

			internal double GetPrimaryMax()
			{
				// Only observations that pass the DelegateCache predicate are counted; with none,
				// negative infinity is returned.
				IEnumerable<Observation> source = Observations.Where(DelegateCache.Instance.IsPresent);
				if (!source.Any())
				{
					return double.NegativeInfinity;
				}
				return source.Select(DelegateCache.Instance.GetSecond).Max();
			}

			internal double GetSecondaryMin()
			{
				// With no observation passing the filter, positive infinity is returned.
				IEnumerable<Observation> source = Buffers.Where(DelegateCache.Instance.IsPresentAndMark);
				if (!source.Any())
				{
					return double.PositiveInfinity;
				}
				return source.Select(DelegateCache.Instance.GetSecondValue).Min();
			}

			internal double GetPrimaryFirstValue()
			{
				// Takes the first match in array order, which is the oldest entry kept; positive
				// infinity is returned when none matches.
				Observation observation = Observations.FirstOrDefault(DelegateCache.Instance.HasValue);
				if (observation == null)
				{
					return double.PositiveInfinity;
				}
				return observation.First;
			}

			internal double GetSecondaryFirstValue()
			{
				// Takes the first match in array order; negative infinity is returned when none
				// matches.
				Observation observation = Buffers.FirstOrDefault(DelegateCache.Instance.IsPresentChecked);
				if (observation == null)
				{
					return double.NegativeInfinity;
				}
				return observation.First;
			}
		}
	}
}
