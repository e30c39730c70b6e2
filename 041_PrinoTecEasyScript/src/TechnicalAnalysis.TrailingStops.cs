using System;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{



		/// <summary>
		/// Computes a linear regression projection (LRJam) over the given number of periods.
		/// </summary>
		/// <param name="source">The TaSdkField input data series</param>
		/// <param name="periods">Number of periods for the calculation (minimum 1)</param>
		/// <param name="targetBar">Target bar offset from current bar (default 0 for current bar)</param>
		public static TaSdkField LRJam(TaSdkField source, int periods, int targetBar = 0)
		{
			int length = source.DataLength;
			TaSdkField result = new TaSdkField(length);

			if (periods < 1 || periods > length)
			{
				// Return zero-filled TaSdkField for invalid input
				return result;
			}

			// Pre-calculate constants
			double ySum = periods * (periods - 1) * 0.5 + periods;
			// This is the sum of squares 1..periods. The integer product p(p-1)(2p-1) is always
			// divisible by 6, so the integer division here is exact.
			double x2Sum = periods * (periods - 1) * (2 * periods - 1) / 6 + periods * periods;
			double divisor = ySum * ySum;
			double xAvg = ySum / periods;

			TaSdkField summationResult = Summation(source, periods);
			TaSdkField summationAvg = Divide(summationResult, periods, 0);

			double slope;

			// Bars before index periods keep the zero fill from the constructor.
			int i = periods;

			while (i < length) // Ensure we don’t exceed source.Data bounds
			{
				// Calculate weighted sum
				double sumXY = source.Data[i] * periods;
				for (int j = 1; j < periods; j++)
				{
					int index = i - j;
					sumXY += source.Data[index] * (periods - j);
				}

				// Calculate slope
				slope = periods > 1 ? ((periods * sumXY) - (ySum * summationResult.Data[i])) / (periods * x2Sum - divisor) : 0d;

				// Project the average along the slope to the target bar
				double s = summationAvg.Data[i] - (slope * xAvg) + slope * (periods + targetBar);

				result.Data[i] = s;

				i++;
			}

			return (result);
		}

		/// <summary>
		/// With percent &gt;= 1 the line follows falls at once and only rises when a value exceeds
		/// the previous line times percent. With percent &lt; 1 it is mirrored: it follows rises at
		/// once and only falls below the previous line times percent.
		/// </summary>
		public static TaSdkField Trailing(TaSdkField source, double percent)
		{

			int i;
			double val;
			double trailValue;
			double limit;

			int length = source.DataLength;
			TaSdkField result = new TaSdkField(length);

			result.Data[0] = source[0];

			if (percent >= 1d)
			{
				for (i = 1; i < length; i++)
				{
					val = source[i];

					trailValue = result[i - 1];

					if (val < trailValue)
					{
						result.Data[i] = val;
						continue;
					}

					// For percent 1.05 and a line at 100, a value of 104 keeps 100, while 106
					// moves the line to 106.
					limit = trailValue * percent;

					if (val > limit)
					{
						result.Data[i] = val;
					}
					else
					{
						result.Data[i] = trailValue;
					}
				}

				return (result);
			}

			for (i = 1; i < length; i++)
			{
				val = source[i];

				trailValue = result[i - 1];

				if (val > trailValue)
				{
					result.Data[i] = val;
					continue;
				}

				// For percent 0.95 and a line at 100, a value of 96 keeps 100, while 94 moves the
				// line to 94.
				limit = trailValue * percent;

				if (val < limit)
				{
					result.Data[i] = val;
				}
				else
				{
					result.Data[i] = trailValue;
				}

				continue;
			}

			return (result);
		}



		public static ConcurrentDictionary<string, TaSdkField> ForexGrid(
			TaSdkField high,
			TaSdkField low,
			TaSdkField close,
			int atrPeriods,
			int numLevels)
		{
			int i, j;
			double gridSize, lastPos, currentMainLevel, currentGridLevel;

			int length = GetSize(close);
			TaSdkField diff = new TaSdkField(length);
			TaSdkField gridUpper = new TaSdkField(length);
			TaSdkField gridLower = new TaSdkField(length);

			var resultDict = new ConcurrentDictionary<string, TaSdkField>();
			// All three keys are added before validation, so callers get the same three
			// zero-filled series even when the input is rejected.
			resultDict.AddOrUpdate(Constants.MainBuyFlag, diff, (s, t) => diff);
			resultDict.AddOrUpdate(Constants.GridBuyRes, gridUpper, (s, t) => gridUpper);
			resultDict.AddOrUpdate(Constants.GridSellRes, gridLower, (s, t) => gridLower);

			if (close == null || length < 3)
			{
				return (resultDict);
			}

			if (atrPeriods < 2 || atrPeriods >= length)
			{
				return (resultDict);
			}

			if (numLevels < 1)
			{
				return (resultDict);
			}

			// Grid spacing is one ATR value split into numLevels steps, read once at index
			// atrPeriods + 1 and then held constant for every bar.
			gridSize = Divide(AverageTrueRange(high, low, close, atrPeriods, 1), numLevels, 0).Data[Math.Min(atrPeriods + 1, length - 1)];

			gridUpper.Data[atrPeriods] = close.Data[atrPeriods] + gridSize;
			gridLower.Data[atrPeriods] = close.Data[atrPeriods] - gridSize;


			for (i = 0; i < atrPeriods; i++)
			{
				diff.Data[i] = 0d;

				// Earlier bars copy the starting band, so the loop can read j - 1 at j =
				// atrPeriods.
				gridUpper.Data[i] = gridUpper.Data[atrPeriods];
				gridLower.Data[i] = gridLower.Data[atrPeriods];
			}


			j = atrPeriods;
			while (j < length)
			{
				diff.Data[j] = 0d;

				lastPos = close.Data[j];

				currentMainLevel = gridUpper.Data[j - 1];
				currentGridLevel = gridLower.Data[j - 1];

				if (lastPos > currentMainLevel)
				{
					// Both levels shift together in whole gridSize steps until the close is back
					// inside the band. The gridSize > 0 test stops endless looping when the ATR is
					// zero.
					while (gridSize > 0d && lastPos > currentMainLevel)
					{
						currentMainLevel += gridSize;
						currentGridLevel += gridSize;
					}

					// The flag is 1 on an upward break, -1 on a downward break, and 0 otherwise.
					diff.Data[j] = 1d;
				}
				else if (lastPos < currentGridLevel)
				{
					while (gridSize > 0d && lastPos < currentGridLevel)
					{
						currentMainLevel -= gridSize;
						currentGridLevel -= gridSize;
					}

					diff.Data[j] = -1d;
				}

				gridUpper.Data[j] = currentMainLevel;
				gridLower.Data[j] = currentGridLevel;

				j++;
			}



			resultDict.AddOrUpdate(Constants.MainBuyFlag, diff, (s, t) => diff);
			resultDict.AddOrUpdate(Constants.GridBuyRes, gridUpper, (s, t) => gridUpper);
			resultDict.AddOrUpdate(Constants.GridSellRes, gridLower, (s, t) => gridLower);

			return (resultDict);
		}



		/// <summary>
		/// Calculates the Extended Smoothed Average (XSA) for the given data series.
		/// </summary>
		/// <param name="source">The source data series.</param>
		/// <param name="length">The length of the XSA calculation.</param>
		/// <param name="weight">The weight factor for EMA smoothing.</param>
		/// <returns>A TaSdkField containing the calculated XSA values.</returns>
		public static TaSdkField XSA(TaSdkField source, int length, double weight)
		{
			int dataLength = source.DataLength;
			TaSdkField result = new TaSdkField(dataLength);

			if (length < 1 || length > dataLength - 1)
			{
				return (result); // Return zeros for out-of-bounds length
			}


			// Pre-compute SMA for initial value
			TaSdkField sma = SimpleMovingAverage(source, length);
			// The recursion is seeded with the SMA at index length. Bars before that stay zero.
			result.Data[length] = sma.Data[length];

			// Initialize XSA from length
			int i = length + 1;
			while (i < dataLength)
			{
				// For length 10 and weight 2 this gives 0.2 * source + 0.8 * previous.
				result.Data[i] = ((source.Data[i] * weight) + (result.Data[i - 1] * (length - weight))) / length;
				i++;
			}


			return result;
		}



		/// <summary>
		/// Scans a condition TaSdkField over a lookback period.
		/// Marks 1 where a non-zero, finite condition value is found, 0 otherwise.
		/// </summary>
		/// <param name="condition">TaSdkField representing the condition</param>
		/// <param name="lookback">Lookback period (e.g., 3 checks condition(i), condition(i-1), condition(i-2))</param>
		/// <returns>TaSdkField with 1 for marked bars, 0 otherwise</returns>
		public static TaSdkField XFL(TaSdkField condition, int lookback)
		{
			int i, j;
			double value;

			int length = condition.DataLength;
			TaSdkField result = new TaSdkField(length);
			TaSdkField count = new TaSdkField(length); // Tracks run lengths per index

			if (lookback < 1 || lookback > length)
			{
				return result; // Return zeros for invalid lookback
			}

			// Initialize first value
			result.Data[0] = 0;
			count.Data[0] = 0;

			// Sequential calculation (no SIMD due to dependency)
			i = lookback;
			while (i < length)
			{
				// Initialize current index
				count.Data[i] = 0;

				// Look back lookback times
				j = 0;
				while (j < lookback)
				{
					if (count.Data[i] > 0)
					{
						result.Data[i] = 0;
						count.Data[i] = count.Data[i] - 1;
					}

					value = condition.Data[i - j];
					// Only an exact zero is below double.Epsilon, so any non-zero finite value
					// counts as true. NaN and infinities count as false.
					if (Math.Abs(value) < double.Epsilon || double.IsNaN(value) || double.IsInfinity(value))
					{ // If condition breaks
						result.Data[i] = 0; // Reset result
					}
					else
					{ // If condition is true
						result.Data[i] = 1; // Mark as part of run
						count.Data[i] = lookback + 1; // Set count to lookback + 1 for this index
						break;
					}
					j++;
				}
				i++;
			}

			return (result);
		}



		/// <summary>
		/// Computes an ATR-based volatility stop that switches between long and short.
		/// </summary>
		/// <param name="high">High price TaSdkField</param>
		/// <param name="low">Low price TaSdkField</param>
		/// <param name="close">Close price TaSdkField</param>
		/// <param name="periods">ATR period (typically 14)</param>
		/// <param name="multiplier">ATR multiplier (typically 2.0)</param>
		/// <returns>TaSdkField containing trailing stop values for all periods</returns>
		public static TaSdkField VolatilityStop(
			TaSdkField high,
			TaSdkField low,
			TaSdkField close,
			int periods,
			double multiplier)
		{
			int nextP;
			double rclo, rstop, pmax, pstop, a, ralt;

			int length = close.DataLength;
			TaSdkField result = new TaSdkField(length);

			if (periods < 1 || periods > length - 1)
			{
				return (result); // Return zero-filled TaSdkField for invalid input
			}


			TaSdkField tr = AverageTrueRange(high, low, close, periods, 1);
			// l is the side: 1 for long, -1 for short. rclo tracks the highest close since the
			// last flip, and rstop tracks the lowest.
			int l = 1;

			// The stop is seeded with the close at periods - 1, and the loop starts on the next
			// bar.
			rclo = close.Data[periods - 1];
			rstop = rclo;
			result.Data[periods - 1] = rclo;

			nextP = periods;

			while (nextP < length)
			{
				ralt = result.Data[nextP - 1];
				pmax = close.Data[nextP - 1];

				pstop = close.Data[nextP];
				a = (tr.Data[nextP] * multiplier);

				rclo = Math.Max(pstop, rclo);
				rstop = Math.Min(pstop, rstop);

				if (l == 1) //Long
				{
					// Flips only when the close crosses the previous stop, having been at or above
					// it one bar earlier. The new stop is placed a above the close.
					if (pstop < ralt && pmax >= ralt)
					{
						l = -1;
						rclo = pstop;
						rstop = pstop;
						result.Data[nextP] = pstop + a;
					}
					else
					{
						// A long stop never falls, because Max keeps the previous stop.
						result.Data[nextP] = Math.Max(ralt, (rclo - a));
					}
				}
				else //Short
				{
					if (pstop > ralt && pmax <= ralt)
					{
						l = 1;
						rclo = pstop;
						rstop = pstop;
						result.Data[nextP] = (pstop - a);
					}
					else
					{
						// A short stop never rises, because Min keeps the previous stop.
						result.Data[nextP] = Math.Min(ralt, rstop + a);
					}
				}

				nextP++;
			}

			return (result);
		}


	}
}
