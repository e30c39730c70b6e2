/*
 * Builds chart series from one or two input series: a zigzag line joining swings that reverse by a
 * set retracement, a compounded index of the gap between two series' bar-to-bar returns, a percent
 * position between two Bollinger band lines, a ratio of deviations from a moving average, and a
 * line or spline through marked bars. Every method allocates a new TaSdkField sized from its input
 * and fills it, so bars a method never reaches keep the field's initial values. ZigZag and the
 * linear branch of Interpolate write segment values one bar ahead of their index.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using calneVo;
using Engine;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{

		/// <summary>
		/// Swing highs and lows from SwingHigh and SwingLow drive a trend state of -1, 0 or 1.
		/// RetraceMethod 2 reads retrace as a percent and RetraceMethod 1 reads it as absolute
		/// price units.
		/// </summary>
		public static TaSdkField ZigZag(TaSdkField source, int RetraceMethod, double retrace)
		{
			TaSdkField swHigh;
			TaSdkField swLow;
			TaSdkField temp;
			TaSdkField result = new TaSdkField(source.DataLength);
			TaSdkField refSource = null;
			swHigh = SwingHigh(source, 1, 1, 2);
			swLow = SwingLow(source, 1, 1, 2);
			// temp holds the value of the latest pivot, carried forward bar by bar. It starts as a
			// copy of source.
			temp = new TaSdkField(source.DataLength);
			System.Threading.Tasks.Parallel.For(0, source.DataLength, (i) =>
			{
				temp[i] = source[i];
			});
			int trend;
			trend = 0;
			double upper;
			double lower;
			// For example, retrace 5 gives upper 1.05 and lower 0.95, so a turn up from a pivot at
			// 100 needs a swing high of at least 105.
			upper = 1 + retrace * 0.01;
			lower = 1 - retrace * 0.01;
			bool changed = false;
			bool reversed = false;
			bool extended = false;
			int pivotBar = 0;
			int lastEvaluationBar;
			lastEvaluationBar = 0;
			double lastRetracementPointValue;
			lastRetracementPointValue = 0d;
			int dur;
			for (int i = 1; i < source.DataLength; i++)
			{
				// Copying the previous bar keeps both result and temp flat between swings.
				result[i] = result[i - 1];
				temp[i] = temp[i - 1];
				if (swHigh[i] > 0)
				{
					refSource = swHigh;
					if (RetraceMethod == 2 && trend <= 0 && swHigh[i] >= temp[i] * upper)
					{
						changed = true;
						reversed = true;
						trend = 1;
					}
					else if (RetraceMethod == 1 && trend <= 0 && swHigh[i] >= temp[i] + retrace)
					{
						changed = true;
						reversed = true;
						trend = 1;
					}
					else if (trend == 1 && swHigh[i] >= temp[i])
					{
						changed = true;
						extended = true;
					}
				}
				else if (swLow[i] > 0)
				{
					refSource = swLow;
					if (RetraceMethod == 2 && trend >= 0 && swLow[i] <= temp[i] * lower)
					{
						changed = true;
						reversed = true;
						trend = -1;
					}
					else if (RetraceMethod == 1 && trend >= 0 && swLow[i] <= temp[i] - retrace)
					{
						changed = true;
						reversed = true;
						trend = -1;
					}
					else if (trend == -1 && swLow[i] <= temp[i])
					{
						changed = true;
						extended = true;
					}
				}

				if (refSource != null)
				{
					if (changed)
					{
						// The previous pivot's bar and value are captured before temp is
						// overwritten below, so the new segment starts from that pivot.
						if (reversed)
						{
							lastEvaluationBar = pivotBar;
							lastRetracementPointValue = temp[i];
						}

						temp[i] = refSource[i];
						pivotBar = i - 1;
						changed = false;
					}

					if (reversed || extended)
					{
						reversed = false;
						extended = false;
						// For example, with lastEvaluationBar 3 and i 7, dur is 3 and result[4..7]
						// steps evenly from the old pivot value to temp[i].
						dur = i - lastEvaluationBar - 1;
						if (dur > 0)
						{
							double step;
							step = (temp[i] - lastRetracementPointValue) / dur;
							double initial;
							initial = lastRetracementPointValue;
							for (int k = lastEvaluationBar; k < i; k++)
							{
								// Values are written one bar ahead, shifted by one, so the last
								// write puts the new swing value on the pivot bar itself.
								if (k + 1 < source.DataLength)
								{
									result[k + 1] = initial;
								}
								else
								{
									result[k] = initial;
								}

								initial += step;
							}
						}
					}
				}
			}

			// Clears a flat tail: a result ending 3,5,5,5 keeps the first 5 and sets the two later
			// ones to NULL_VALUE.
			double last;
			last = result[source.DataLength - 1];
			for (int i = source.DataLength - 2; i >= 0; i--)
			{
				double current;
				current = result[i];
				if (Math.Abs(last - current) > double.Epsilon)
				{
					break;
				}

				result[i + 1] = NULL_VALUE;
			}

			return result;
		}

		/// <summary>
		/// Compares the one-bar percent change of thisSource with that of foreignSource and
		/// compounds the difference into an index that starts at 1.
		/// </summary>
		public static TaSdkField Spread(TaSdkField thisSource, TaSdkField foreignSource)
		{
			int srcCount;
			int forCount;
			srcCount = thisSource.DataLength;
			forCount = foreignSource.DataLength;
			int leg;
			int start;
			start = 0;
			// leg and start align the two series on their last bars, so j = i - leg + start maps
			// bar i to the foreign bar the same distance from the end.
			if (srcCount > forCount)
			{
				leg = srcCount - forCount;
			}
			else
			{
				leg = 0;
				start = forCount - srcCount;
			}

			TaSdkField result;
			result = new TaSdkField(srcCount);
			System.Threading.Tasks.Parallel.For(0, srcCount, (i) =>
			{
				int j = i - leg + start;
				// The first bars and bars whose previous value is zero stay 0, and the loop below
				// treats them as not yet started.
				if (i > leg && j > 0 && j < forCount && thisSource[i - 1] != 0 && foreignSource[j - 1] != 0)
				{
					result[i] = (thisSource[i] / thisSource[i - 1] - foreignSource[j] / foreignSource[j - 1]) * 100;
				}
			});
			bool searching;
			searching = true;
			// At the first nonzero difference, the bar before it is set to 1 and later bars
			// compound. For example, a difference of 2 gives 1.02.
			for (int index = 0; index < srcCount; index++)
			{
				if (searching)
				{
					if (Math.Abs(result[index]) < double.Epsilon)
					{
						continue;
					}

					searching = false;
					if (index > 0)
					{
						result[index - 1] = 1;
					}
				}

				if (index > 0)
				{
					result[index] = result[index - 1] * (1 + result[index] / 100);
				}
			}

			return result;
		}

		public static TaSdkField FollowMe(TaSdkField source)
		{
			int length = 20;
			double periods = 1;
			int size;
			size = MathHelpers.size(source.Data);
			TaSdkField result;
			result = new TaSdkField(size);
			ConcurrentDictionary<string, TaSdkField> BandsFields = BollingerBands(source, length, periods, 1);
			TaSdkField Bands1 = GetField(ScriptState.DecodeString(typeof(Script.VariableProvider), 7, 1652895829, null), BandsFields);
			TaSdkField Bands2 = GetField(ScriptState.DecodeLabel(typeof(Script.CharPredicates), 12L, 857716017, 8), BandsFields);
			// If either band line cannot be found, the method returns the zero-filled result.
			if (Bands1 == null)
			{
				return result;
			}

			if (Bands2 == null)
			{
				return result;
			}

			// Bars before length are left at 0. The result is 0 at Bands2 and 100 at Bands1.
			System.Threading.Tasks.Parallel.For(length, size, (i) =>
			{
				double range = Bands1[i] - Bands2[i];
				if (range != 0)
				{
					result[i] = (source[i] - Bands2[i]) / range * 100;
				}
			});
			return result;
		}

		public static TaSdkField Autocorrelation(TaSdkField source, int periods, int length)
		{

			int size;
			size = MathHelpers.size(source.Data);
			TaSdkField result;
			result = new TaSdkField(size);
			// If either bar-count check fails, the method returns the empty result.
			if (!TryCompareBars(periods, 1, size, true))
			{
				return result;
			}

			if (!TryCompareBars(length, 1, periods, false))
			{
				return result;
			}

			TaSdkField avg;
			avg = SimpleMovingAverage(source, periods);
			for (int i = periods + length; i < size; i++)
			{
				double sumuop;
				double sumdown;
				double diffp;
				double diff;
				int j;
				sumuop = 0;
				sumdown = 0;
				diffp = source[i] - avg[i];
				diff = diffp * diffp;
				for (j = i - length; j <= i; j++)
				{
					double value;
					value = source[j] - avg[i];
					sumuop += diffp * value;
					sumdown += diff;
				}

				// The guard avoids dividing by a zero or near-zero sum and leaves such bars at 0.
				if (sumdown > double.Epsilon)
				{
					result[i] = sumuop / sumdown;
				}
			}

			return result;
		}

		public static TaSdkField Interpolate(TaSdkField source, TaSdkField points, int interpolationType)
		{
			int count;
			count = source.DataLength;
			TaSdkField result;
			result = new TaSdkField(count);
			Spline spline;
			// Type 2 fits a spline through every bar whose points value converts to true. Any
			// other type joins those bars with straight lines.
			if (interpolationType == 2)
			{
				spline = new Spline();
				for (int i = 0; i < count; i++)
				{
					if (Convert.ToBoolean(points[i]))
					{
						spline.Add(i, source[i]);
					}
				}

				for (int i = 0; i < count; i++)
				{
					result[i] = spline.Get(i);
				}

				return result;
			}

			int stPoint;
			double stValue;
			int indx;
			stPoint = -1;
			stValue = -1;
			indx = 0;
			while (indx < count)
			{
				result[indx] = NULL_VALUE;
				if (Convert.ToBoolean(points[indx]))
				{
					double enValue;
					enValue = source[indx];
					if (stPoint >= 0)
					{
						for (int i = stPoint; i <= indx; i++)
						{
							double current;
							// For example, with points at bars 2 and 5 with values 10 and 16, bar
							// 3 gets 12, written one slot ahead.
							current = (enValue - stValue) / (indx - stPoint) * (i - stPoint) + stValue;
							if (i + 1 < count)
							{
								result[i + 1] = current;
							}
							else
							{
								result[i] = current;
							}
						}
					}
					stPoint = indx;
					stValue = enValue;
				} // if ( points[indx] )

				indx++;
			}

			return result;
		}

	}
}
