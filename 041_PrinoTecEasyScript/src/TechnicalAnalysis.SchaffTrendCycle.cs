/*
 * Builds three indicator series from bar data: a Schaff Trend Cycle, a volume-scaled money-flow
 * value smoothed by an exponential average, and the previous day's open, high, low and close
 * repeated on each bar of the next day. The Schaff Trend Cycle applies a stochastic step and
 * half-weight smoothing twice to a MACD series. Each method allocates its output fields and fills
 * them in forward loops that start at index 1, so each bar can read the bar before and index 0
 * keeps the field's initial value. The first two methods check their period arguments with
 * TryCompareBars and return the unfilled output when a check fails.
 */
namespace PrinoTec.EasyScript
{
	using System.Collections.Concurrent;
	public static partial class TechnicalAnalysis
	{

		public static TaSdkField SchaffTrendCycle(TaSdkField source, int Periods, int ShortCycle, int LongCycle, int MAType)
		{
			int length = source.DataLength;
			int i = 0;
			double omega = 0.5;
			TaSdkField result = new TaSdkField(length);
			TaSdkField perD = new TaSdkField(length, Engine.ScriptState.DecodeLabel(typeof(Script.ConstantOperation), 10L, 857716186, 4), 0.0);
			TaSdkField perK = new TaSdkField(length, Engine.TradeSimulator2.DecodeStringFromCharKey('£', 642964942, 3), 0.0);
			TaSdkField schaff = new TaSdkField(length, Engine.ScriptState.DecodeText(3, null, 289584135), 0.0);
			// All three period checks must pass; otherwise control falls to the end and returns
			// the unfilled result field, not schaff.
			if (TryCompareBars(Periods, 1.0, length, true))
			{
				if (TryCompareBars(ShortCycle, 1.0, length, true))
				{
					if (TryCompareBars(LongCycle, 1.0, length, true))
					{
						// MACD is asked for ShortCycle and LongCycle with a fixed signal length of
						// 2, and GetField then takes one of its output series as input to the
						// first stochastic.
						ConcurrentDictionary<string, TaSdkField> macdField = MACD(source, ShortCycle, LongCycle, 2, MAType, Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 6L, 857716176, 2));
						TaSdkField ssf = GetField(Engine.ScriptState.DecodeLabel(typeof(DelegateCache), 13L, 857716179, 1), macdField);
						TaSdkField llvIn = Lowest(ssf, Periods, Engine.ScriptState.DecodeLabel(typeof(CumulativeSumState), 4L, 857716181, 7));
						TaSdkField hhvIn = Highest(ssf, Periods, Engine.ScriptState.DecodeLabel(typeof(FacilitationContext), 13L, 857716178, 0));
						// Turns hhvIn into the Periods-bar range in place, so from here on hhvIn
						// holds highest minus lowest, not the highest value.
						for (i = 0; i < length; i++)
						{
							hhvIn.Data[i] -= llvIn.Data[i];
						}
						for (i = 1; i < length; i++)
						{
							// A range that is zero, negative or NaN fails this test, and the
							// previous bar's stochastic is repeated instead of dividing. Example:
							// ssf 3, lowest 1 and range 4 give 50.
							if (!(hhvIn.Data[i] > 0.0))
							{
								result.Data[i] = result.Data[i - 1];
							}
							else
							{
								result.Data[i] = ((ssf.Data[i] - llvIn.Data[i]) / hhvIn.Data[i]) * 100.0;
							}
							// With omega 0.5, each %K is the mean of the previous %K and the new
							// stochastic, so 40 and 60 give 50. perK starts at 0.0, so early bars
							// ramp up from zero.
							perK.Data[i] = perK.Data[i - 1] + omega * (result.Data[i] - perK.Data[i - 1]);
						}
						// The second stage repeats the stochastic on the smoothed %K over the same
						// Periods window.
						TaSdkField LLVIn = Lowest(perK, Periods, Engine.ScriptState.DecodeLabel(typeof(AlertIdentification), 12L, 857716178, 0));
						TaSdkField HHVIn = Highest(perK, Periods, Engine.ScriptState.DecodeLabel(typeof(DirectionalMovementOutputs), 13L, 857716181, 7));
						for (i = 0; i < length; i++)
						{
							HHVIn.Data[i] -= LLVIn.Data[i];
						}
						for (i = 1; i < length; i++)
						{
							// This test reads the %K range (HHVIn) computed just above, so the
							// carry-forward follows the %K channel.
							if (!(HHVIn.Data[i] > 0.0))
							{
								perD.Data[i] = perD.Data[i - 1];
							}
							else
							{
								double den = HHVIn.Data[i];
								// When this skip is taken, the smoothing below does not run and
								// schaff keeps its pre-loop value for that bar.
								if (den == NULL_VALUE || den == 0.0)
								{
									continue;
								}
								perD.Data[i] = ((perK.Data[i] - LLVIn.Data[i]) / den) * 100.0;
							}
							// This is the same half-weight smoothing as perK, now applied to %D to
							// give the returned value.
							schaff.Data[i] = schaff.Data[i - 1] + omega * (perD.Data[i] - schaff.Data[i - 1]);
						}
						return schaff;
					}
				}
			}
			return result;
		}

		public static TaSdkField TwiggsMoneyFlow(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int Periods)
		{
			// Output length comes from high; low, close and volume are indexed up to the same
			// length.
			int t = GetSize(high);
			TaSdkField twiggsMoneyFlow = new TaSdkField(t);
			if (!TryCompareBars(Periods, 1.0, t, true))
			{
				return twiggsMoneyFlow;
			}
			// The exponential average of raw volume is used at the end to scale the smoothed flow.
			TaSdkField ema = ExponentialMovingAverage(volume, Periods, Engine.ScriptState.DecodeLabel(typeof(EmaKey), 10L, 857716182, 4));
			TaSdkField trueHigh = new TaSdkField(t);
			TaSdkField trueLow = new TaSdkField(t);
			int num;
			// Each bar's high and low are combined by the helpers with the previous bar's close,
			// so bar 0 has no true high or low.
			for (num = 1; num < t; num++)
			{
				trueHigh.Data[num] = SerializationSupport.ComputeMaximum(high.Data[num], close.Data[num - 1], 611, 587);
				trueLow.Data[num] = Constants.SelectMinOrPower(low.Data[num], close.Data[num - 1], 75, 122);
			}
			for (num = 1; num < t; num++)
			{
				double vol = volume.Data[num];
				// Bars with a missing volume, or where the helper's result on the volume is below
				// double.Epsilon, are skipped and keep their initial value.
				if (vol == NULL_VALUE || SerializationSupport.EvaluateMathOp(vol, 536, 'ɼ') < double.Epsilon)
				{
					continue;
				}
				// A zero price range gives a zero product, which yields 0.0 instead of a division.
				double den = (trueHigh.Data[num] - trueLow.Data[num]) * vol;
				if (den == 0.0)
				{
					twiggsMoneyFlow.Data[num] = 0.0;
				}
				else
				{
					// Close position inside the range, divided by range times volume. Example:
					// high 12, low 10, close 11.5 and volume 100 give (1.5 - 0.5) / 200 = 0.005.
					twiggsMoneyFlow.Data[num] = (close.Data[num] - trueLow.Data[num] - (trueHigh.Data[num] - close.Data[num])) / den;
				}
			}
			// Smooths the per-bar flow over Periods. The loop below rescales it in place by 1e10
			// over the volume average, skipping bars where that average is missing or the helper's
			// result on it is below double.Epsilon.
			TaSdkField actualEMA = ExponentialMovingAverage(twiggsMoneyFlow, Periods);
			for (num = 1; num < t; num++)
			{
				double ae = actualEMA.Data[num];
				double theEMA = ema.Data[num];
				if (!(theEMA == NULL_VALUE))
				{
					if (SerializationSupport.EvaluateMathOp(theEMA, 973, 'Ω') < double.Epsilon)
					{
						continue;
					}
					actualEMA.Data[num] = 10000000000.0 * ae / theEMA;
				}
			}
			return actualEMA;
		}

		public static ConcurrentDictionary<string, TaSdkField> YesterdayOHLC(TaSdkField date, TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close)
		{
			FourWaySelector outputs = new FourWaySelector();
			int size = GetSize(date);
			// All four outputs start filled with NULL_VALUE, so bars without a finished prior day
			// stay marked as missing.
			outputs.firstSeries = new TaSdkField(size, Engine.ScriptState.DecodeText(6, null, 289584184), NULL_VALUE);
			outputs.secondSeries = new TaSdkField(size, SerializationSupport.DecodeCachedString(8, null, 1586999639), NULL_VALUE);
			outputs.thirdSeries = new TaSdkField(size, StringTables.DecodeString(8, 1232954546, 'ú'), NULL_VALUE);
			outputs.fourthSeries = new TaSdkField(size, SerializationSupport.DecodeCachedString(3, null, 1586999554), NULL_VALUE);
			ConcurrentDictionary<string, TaSdkField> ret = new ConcurrentDictionary<string, TaSdkField>();
			// The dictionary is new, so each AddOrUpdate adds its series; the selector getters
			// would run only for a key that already exists.
			ret.AddOrUpdate(Engine.ScriptState.DecodeText(8, null, 289584182), outputs.firstSeries, outputs.GetFirst);
			ret.AddOrUpdate(SerializationSupport.DecodeCachedString(5, null, 1586999642), outputs.secondSeries, outputs.GetSecond);
			ret.AddOrUpdate(StringTables.DecodeString(2, 1232954552, '<'), outputs.thirdSeries, outputs.GetThird);
			ret.AddOrUpdate(SerializationSupport.DecodeCachedString(8, null, 1586999561), outputs.fourthSeries, outputs.GetFourth);
			// If any input is null, the dictionary is returned holding the all-NULL_VALUE series.
			if (date == null || open == null || high == null || low == null || close == null)
			{
				return ret;
			}
			// The running values describe the day in progress, seeded from bar 0.
			double dt0 = date.Data[0];
			double op0 = open.Data[0];
			double hp0 = high.Data[0];
			double lp0 = low.Data[0];
			double cp0 = close.Data[0];
			double yesterdayOpen = 0.0;
			double yesterdayHigh = 0.0;
			double yesterdayLow = 0.0;
			double yesterdayClose = 0.0;
			for (int dataIndex = 1; dataIndex < size; dataIndex++)
			{
				// When the helper's result on the date difference exceeds double.Epsilon, a new
				// day starts: the finished day becomes yesterday and this bar seeds the new day.
				if (SerializationSupport.EvaluateMathOp(date.Data[dataIndex] - dt0, 260, 'Š') > double.Epsilon)
				{
					dt0 = date.Data[dataIndex];
					yesterdayOpen = op0;
					yesterdayHigh = hp0;
					yesterdayLow = lp0;
					yesterdayClose = cp0;
					op0 = open.Data[dataIndex];
					hp0 = high.Data[dataIndex];
					lp0 = low.Data[dataIndex];
					cp0 = close.Data[dataIndex];
				}
				else
				{
					// On the same day, widen the running high and low and take this bar's close as
					// the latest.
					double hpt = high.Data[dataIndex];
					double lpt = low.Data[dataIndex];
					if (hpt > hp0)
					{
						hp0 = hpt;
					}
					if (lpt < lp0)
					{
						lp0 = lpt;
					}
					cp0 = close.Data[dataIndex];
				}
				// Writes happen only after a finished day whose close is above double.Epsilon, so
				// bars of the first day stay NULL_VALUE. Example: if day one closes at 11, every
				// bar of day two reports 11 as yesterday's close.
				if (yesterdayClose > double.Epsilon)
				{
					outputs.firstSeries.Data[dataIndex] = yesterdayOpen;
					outputs.secondSeries.Data[dataIndex] = yesterdayHigh;
					outputs.thirdSeries.Data[dataIndex] = yesterdayLow;
					outputs.fourthSeries.Data[dataIndex] = yesterdayClose;
				}
			}
			return ret;
		}
	}
}
