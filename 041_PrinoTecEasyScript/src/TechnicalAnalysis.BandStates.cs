/*
 * Per-bar indicator calculations and series holders, all nested in TechnicalAnalysis. The
 * calculator classes keep their input series, output series and settings in public fields, which
 * must be set before any call. Each calculator then takes a bar index, reads that bar and some
 * earlier ones, and writes one value into its output series' Data at that index. The remaining
 * classes only store series, and every accessor returns a stored field whatever name and field it
 * is given. Where a division is guarded, a failed check either writes 0.0 or returns before
 * anything is written, depending on the method.
 */
namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{
		private sealed partial class BufferHolder
		{
			/// <summary>
			/// Computes, over the Offset bars ending at index, a per-bar location ratio weighted by
			/// Fourth, and writes the weighted average into Fifth.Data[index]. It reads back to
			/// index - Offset + 1, so the caller must start at or after bar Offset - 1.
			/// </summary>
			internal void Calculate(int index)
			{
				double ratio = 0.0;
				double weightedSum = 0.0;
				double weightSum = 0.0;
				double closeLocation = 0.0;
				double range = 0.0;
				for (int offset = 0; offset < Offset; offset++)
				{
					// This expands to 2*First - Second - Third. For example, with First 13, Second
					// 10 and Third 14, closeLocation is 13 - 10 - (14 - 13) = 2, range is 4 and
					// ratio is 0.5.
					closeLocation = First.Data[index - offset] - Second.Data[index - offset] - (Third.Data[index - offset] - First.Data[index - offset]);
					range = Third.Data[index - offset] - Second.Data[index - offset];
					// ratio is declared outside the loop and is reset for each bar, so when either
					// guard fails this bar's ratio is 0.0.
					ratio = 0.0;
					// Both values must pass the EvaluateMathOp check against double.Epsilon before
					// dividing. Otherwise ratio stays 0.0, which keeps a zero or tiny range from
					// producing an infinity.
					if (SerializationSupport.EvaluateMathOp(closeLocation, 997, '\u0381') > double.Epsilon && SerializationSupport.EvaluateMathOp(range, 606, 'Ⱥ') > double.Epsilon)
					{
						ratio = closeLocation / range;
					}
					// A bar whose ratio was zeroed still adds its Fourth value to weightSum, so it
					// pulls the average toward zero instead of dropping out.
					weightedSum += ratio * Fourth.Data[index - offset];
					weightSum += Fourth.Data[index - offset];
				}
				double result = 0.0;
				// If weightSum fails the check, 0.0 is written rather than dividing.
				// Fifth.Data[index] is therefore assigned on every call.
				if (SerializationSupport.EvaluateMathOp(weightSum, 953, 'ϝ') > double.Epsilon)
				{
					result = weightedSum / weightSum;
				}
				Fifth.Data[index] = result;
			}
		}

		/// <summary>
		/// Commodity channel index in two steps. ComputeTypicalPrice must already have filled
		/// typicalPrice for bars index - period + 1 through index, and smaSeries must hold a value
		/// at index, before ComputeCci reads them.
		/// </summary>
		private sealed class CciCalculator
		{
			public TaSdkField typicalPrice;

			public TaSdkField highSeries;

			public TaSdkField lowSeries;

			public TaSdkField closeSeries;

			public TaSdkField smaSeries;

			public int period;

			public TaSdkField cciSeries;

			internal void ComputeTypicalPrice(int index)
			{
				// High, low and close are summed, not averaged. Any average compared against this
				// value in ComputeCci therefore has to be on the same three-times scale.
				typicalPrice.Data[index] = highSeries[index] + lowSeries[index] + closeSeries[index];
			}

			internal void ComputeCci(int index)
			{
				double meanDeviation = 0.0;
				// Every bar in the window is measured against the single smaSeries[index] value,
				// not against that bar's own average.
				for (int offset = 0; offset < period; offset++)
				{
					meanDeviation += SerializationSupport.EvaluateMathOp(typicalPrice[index - offset] - smaSeries[index], 1014, 'Β');
				}
				meanDeviation /= period;
				// When meanDeviation fails the check, cciSeries at index is left as it was rather
				// than set. For example, a typical price of 30, an average of 27 and a mean
				// deviation of 2 give 3 / 0.03 = 100.
				if (SerializationSupport.EvaluateMathOp(meanDeviation, 756, 'ʐ') > double.Epsilon)
				{
					cciSeries.Data[index] = (typicalPrice[index] - smaSeries[index]) / (0.015 * meanDeviation);
				}
			}
		}

		/// <summary>
		/// Runs the same calculation as CciCalculator with differently named fields.
		/// ComputeTypicalPrice must cover the whole window before ComputeCci runs.
		/// </summary>
		private sealed class CommodityChannelIndexSeriesState
		{
			public TaSdkField typicalPriceSeries;

			public TaSdkField highSeries;

			public TaSdkField lowSeries;

			public TaSdkField closeSeries;

			public TaSdkField smaSeries;

			public int period;

			public TaSdkField cciSeries;

			internal void ComputeTypicalPrice(int index)
			{
				typicalPriceSeries.Data[index] = highSeries[index] + lowSeries[index] + closeSeries[index];
			}

			internal void ComputeCci(int index)
			{
				double meanDeviation = 0.0;
				for (int offset = 0; offset < period; offset++)
				{
					meanDeviation += SerializationSupport.EvaluateMathOp(typicalPriceSeries[index - offset] - smaSeries[index], 384, 'Ǥ');
				}
				meanDeviation /= period;
				// On a failed check, cciSeries at index keeps its earlier value. The 0.015 factor
				// scales the result just as in CciCalculator.
				if (SerializationSupport.EvaluateMathOp(meanDeviation, 890, '̞') > double.Epsilon)
				{
					cciSeries.Data[index] = (typicalPriceSeries[index] - smaSeries[index]) / (0.015 * meanDeviation);
				}
			}
		}

		/// <summary>
		/// Holds two series. All four accessors ignore their name and field arguments, so each
		/// ByName variant returns exactly what its plain counterpart does.
		/// </summary>
		internal sealed class EmaKey
		{
			public TaSdkField primarySeries;

			public TaSdkField secondarySeries;

			internal TaSdkField SelectPrimary(string name, TaSdkField field)
			{
				return primarySeries;
			}

			internal TaSdkField SelectSecondary(string name, TaSdkField field)
			{
				return secondarySeries;
			}

			internal TaSdkField SelectPrimaryByName(string name, TaSdkField field)
			{
				return primarySeries;
			}

			internal TaSdkField SelectSecondaryByName(string name, TaSdkField field)
			{
				return secondarySeries;
			}
		}

		/// <summary>
		/// Holds two series. Each getter returns its stored field and ignores both arguments.
		/// </summary>
		internal sealed class FieldSwitcher
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetFirstByName(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondByName(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		/// <summary>
		/// Holds three series. The Left, Right and Center getters, including the ByName and Checked
		/// variants, return the stored field without inspecting name or field.
		/// </summary>
		private sealed class KeltnerState
		{
			public TaSdkField leftSeries;

			public TaSdkField rightSeries;

			public TaSdkField centerSeries;

			internal TaSdkField GetLeft(string name, TaSdkField field)
			{
				return leftSeries;
			}

			internal TaSdkField GetRight(string name, TaSdkField field)
			{
				return rightSeries;
			}

			internal TaSdkField GetCenter(string name, TaSdkField field)
			{
				return centerSeries;
			}

			internal TaSdkField GetLeftByName(string name, TaSdkField field)
			{
				return leftSeries;
			}

			internal TaSdkField GetRightByName(string name, TaSdkField field)
			{
				return rightSeries;
			}

			internal TaSdkField GetCenterChecked(string name, TaSdkField field)
			{
				return centerSeries;
			}
		}

		/// <summary>
		/// Holds three series. The Checked and ByName getters perform no check or lookup and return
		/// the same fields as the plain ones.
		/// </summary>
		private sealed class BollingerState
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			public TaSdkField thirdSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetThird(string name, TaSdkField field)
			{
				return thirdSeries;
			}

			internal TaSdkField GetFirstChecked(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondChecked(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetThirdByName(string name, TaSdkField field)
			{
				return thirdSeries;
			}
		}

		/// <summary>
		/// Holds two series. GetBackupAndRecord only returns backupSeries, and GetOutputChecked
		/// returns outputSeries with no check.
		/// </summary>
		internal sealed class EnvelopeState2
		{
			public TaSdkField outputSeries;

			public TaSdkField backupSeries;

			internal TaSdkField GetOutput(string name, TaSdkField field)
			{
				return outputSeries;
			}

			internal TaSdkField GetBackupAndRecord(string name, TaSdkField field)
			{
				return backupSeries;
			}

			internal TaSdkField GetOutputChecked(string name, TaSdkField field)
			{
				return outputSeries;
			}

			internal TaSdkField GetBackup(string name, TaSdkField field)
			{
				return backupSeries;
			}
		}

		/// <summary>
		/// Holds a source and an alternate series. The ByName getters ignore the name and return
		/// the same fields.
		/// </summary>
		private sealed class BandsState2
		{
			public TaSdkField sourceSeries;

			public TaSdkField altSeries;

			internal TaSdkField GetSource(string name, TaSdkField field)
			{
				return sourceSeries;
			}

			internal TaSdkField GetAlt(string name, TaSdkField field)
			{
				return altSeries;
			}

			internal TaSdkField GetSourceByName(string name, TaSdkField field)
			{
				return sourceSeries;
			}

			internal TaSdkField GetAltByName(string name, TaSdkField field)
			{
				return altSeries;
			}
		}

		private sealed class CogState
		{
			public TaSdkField priceSeries;

			public int lookback;

			public TaSdkField momentumSeries;

			/// <summary>
			/// Weighted position of prices over the bars before index, written as a negative
			/// number. The loop covers index - 1 down to index - lookback + 1, which is lookback -
			/// 1 bars and excludes index itself.
			/// </summary>
			internal void ComputeMomentum(int index)
			{
				double weightedSum = 0.0;
				double sum = 0.0;
				int weight = 1;
				for (int bar = index - 1; bar > index - lookback; bar--)
				{
					// The first bar read gets multiplier 2, the next 3, and so on. With lookback 3
					// and equal prices of 10 at bars index-1 and index-2, weightedSum is 20 + 30 =
					// 50, sum is 20 and the output is -2.5.
					weightedSum += priceSeries.Data[bar] * (weight + 1);
					sum += priceSeries.Data[bar];
					weight++;
				}
				// If sum fails the check, momentumSeries at index is not written.
				if (SerializationSupport.EvaluateMathOp(sum, 950, 'ϒ') > double.Epsilon)
				{
					momentumSeries.Data[index] = -1.0 * weightedSum / sum;
				}
			}
		}

		/// <summary>
		/// Holds two series and returns them unchanged, ignoring the arguments.
		/// </summary>
		private sealed class DualSeriesSelector
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		internal sealed class ChangeVolumeCalculator
		{
			public TaSdkField closeSeries;

			public TaSdkField volumeSeries;

			public TaSdkField outputSeries;

			/// <summary>
			/// Reads index - 1, so index must be at least 1.
			/// </summary>
			internal void ComputeVolumeChange(int index)
			{
				double current = closeSeries.Data[index];
				double previous = closeSeries.Data[index - 1];
				double volume = volumeSeries.Data[index];
				// Example: a close moving from 100 to 101 on volume 2,000,000 gives 1 * 2,000,000
				// / 1,000,000 = 2.
				double value = (current - previous) * volume / 1000000.0;
				outputSeries.Data[index] = value;
			}
		}

		/// <summary>
		/// Holds two series. The ByName getters behave the same as GetFirst and GetSecond.
		/// </summary>
		private sealed class ElderRayContext
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetFirstByName(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondByName(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		/// <summary>
		/// Holds three series. Every getter, including the Checked and ByName variants, returns a
		/// stored field and ignores its arguments.
		/// </summary>
		private sealed class HighLowBandsContext
		{
			public TaSdkField primarySeries;

			public TaSdkField secondarySeries;

			public TaSdkField tertiarySeries;

			internal TaSdkField GetPrimary(string name, TaSdkField field)
			{
				return primarySeries;
			}

			internal TaSdkField GetSecondary(string name, TaSdkField field)
			{
				return secondarySeries;
			}

			internal TaSdkField GetTertiary(string name, TaSdkField field)
			{
				return tertiarySeries;
			}

			internal TaSdkField GetPrimaryChecked(string name, TaSdkField field)
			{
				return primarySeries;
			}

			internal TaSdkField GetSecondaryByName(string name, TaSdkField field)
			{
				return secondarySeries;
			}

			internal TaSdkField GetTertiaryChecked(string name, TaSdkField field)
			{
				return tertiarySeries;
			}
		}

		/// <summary>
		/// Holds two series. The Checked and ByName getters return the same fields as the plain
		/// ones.
		/// </summary>
		private sealed class FirstSecondSelector
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetFirstChecked(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondByName(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		/// <summary>
		/// Holds two output series and returns them regardless of the name and field passed.
		/// </summary>
		internal sealed class PairOutputSelector
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetFirstByName(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondByName(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		/// <summary>
		/// Holds two series. All four getters return a stored field without using their arguments.
		/// </summary>
		internal sealed class BandState
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetFirstByName(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondByName(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		internal sealed class FacilitationContext
		{
			public TaSdkField priceSeries;

			public double scaleFactor;

			public TaSdkField baseSeries;

			public TaSdkField referenceSeries;

			public TaSdkField outputSeries;

			/// <summary>
			/// Divides the gap between baseSeries and referenceSeries by the scaled price at index.
			/// </summary>
			internal void ComputeRatio(int index)
			{
				double divisor = priceSeries[index];
				double ratio = 0.0;
				// If the price's distance from NULL_VALUE fails the check, the method returns and
				// leaves outputSeries at index unwritten.
				if (!(SerializationSupport.EvaluateMathOp(divisor - NULL_VALUE, 976, 'δ') > double.Epsilon))
				{
					return;
				}
				// A zero or negative price writes 0.0. Otherwise, a price of 50, a scaleFactor of
				// 2, a base of 110 and a reference of 100 give 10 / 100 = 0.1.
				if (divisor > 0.0)
				{
					divisor *= scaleFactor;
					ratio = (baseSeries[index] - referenceSeries[index]) / divisor;
				}
				outputSeries.Data[index] = ratio;
			}
		}

		/// <summary>
		/// Holds two series. The ByName getters return the same fields as GetFirst and GetSecond.
		/// </summary>
		internal sealed class RandomWalkState2
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetFirstByName(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecondByName(string name, TaSdkField field)
			{
				return secondSeries;
			}
		}

		/// <summary>
		/// Holds four series and returns one per getter, ignoring the arguments.
		/// </summary>
		internal sealed class FourWaySelector
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			public TaSdkField thirdSeries;

			public TaSdkField fourthSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetThird(string name, TaSdkField field)
			{
				return thirdSeries;
			}

			internal TaSdkField GetFourth(string name, TaSdkField field)
			{
				return fourthSeries;
			}
		}

		/// <summary>
		/// Holds four output series and returns each unchanged.
		/// </summary>
		private sealed class OhlcOutput
		{
			public TaSdkField firstSeries;

			public TaSdkField secondSeries;

			public TaSdkField thirdSeries;

			public TaSdkField fourthSeries;

			internal TaSdkField GetFirst(string name, TaSdkField field)
			{
				return firstSeries;
			}

			internal TaSdkField GetSecond(string name, TaSdkField field)
			{
				return secondSeries;
			}

			internal TaSdkField GetThird(string name, TaSdkField field)
			{
				return thirdSeries;
			}

			internal TaSdkField GetFourth(string name, TaSdkField field)
			{
				return fourthSeries;
			}
		}

		private sealed class StandardDeviationCalculator
		{
			public TaSdkField priceSeries;

			public TaSdkField meanSeries;

			public int period;

			public TaSdkField deviationSeries;

			public double scaleFactor;

			/// <summary>
			/// Sums the squared differences between meanSeries at each of the period bars ending at
			/// index and the one price at index, then multiplies by scaleFactor. No square root is
			/// taken.
			/// </summary>
			internal void ComputeStandardDeviation(int index)
			{
				double sumOfSquares = 0.0;
				int bar = index;
				double reference = priceSeries.Data[bar];
				// The loop runs period times and walks bar back from index, so index must be at
				// least period - 1. Example: with period 2, a price of 10 at index and means of 12
				// and 9, the sum is 4 + 1 = 5 before scaling.
				for (int count = 1; count < period + 1; count++)
				{
					sumOfSquares += (meanSeries.Data[bar] - reference) * (meanSeries.Data[bar] - reference);
					bar--;
				}
				deviationSeries.Data[index] = sumOfSquares * scaleFactor;
			}
		}

		private sealed class SeriesCopier
		{
			public TaSdkField targetSeries;

			public TaSdkField sourceSeries;

			/// <summary>
			/// Copies exactly one bar. The caller repeats it for each index it needs.
			/// </summary>
			internal void CopySeries(int index)
			{
				targetSeries.Data[index] = sourceSeries.Data[index];
			}
		}

		internal sealed class PercentChangeCalculator
		{
			public TaSdkField outputSeries;

			public int startIndex;

			public int endIndex;

			public TaSdkField priceSeries;

			public TaSdkField referenceSeries;

			internal void ComputePercentChange(int index)
			{
				// Setting 0.0 first means every early return below leaves a zero at this index
				// rather than an old value.
				outputSeries.Data[index] = 0.0;
				// The index must exceed both startIndex and endIndex. It also needs index - 1 to
				// exist.
				if (index <= startIndex || index <= endIndex)
				{
					return;
				}
				double previousPrice = priceSeries.Data[index - 1];
				double previousReference = referenceSeries.Data[index - 1];
				if (!(SerializationSupport.EvaluateMathOp(previousPrice, 501, 'Ƒ') > double.Epsilon))
				{
					return;
				}
				if (!(SerializationSupport.EvaluateMathOp(previousReference, 870, '̂') > double.Epsilon))
				{
					return;
				}
				double priceChange = (priceSeries.Data[index] / previousPrice - 1.0) * 100.0;
				// Gives the reference series' percent change minus the price series' percent
				// change. For example, a price moving from 100 to 102 is 2 percent and a reference
				// moving from 50 to 51.5 is 3 percent, so the result is 1.0.
				double result = (referenceSeries.Data[index] / previousReference - 1.0) * 100.0 - priceChange;
				outputSeries.Data[index] = result;
			}
		}

		private sealed partial class FollowMeContext
		{
			public TaSdkField BasePrices;

			public TaSdkField HighPrices;

			public TaSdkField LowPrices;

			public TaSdkField RsiOutput;
		}
	}
}
