/*
 * Turns the result arrays in Results into named TaSdk fields added to Fields, formats field values
 * as text, and exposes three static debug events. The volume and tick-count builders copy an array
 * element by element into a field created by TechnicalAnalysis.AddField. The four Heikin-Ashi
 * builders first call ComputeHeikinAshi, which fills cursor.Prices, cursor.Results, cursor.Signals
 * and cursor.Weights once and then reuses them. Every builder returns null when its source array
 * is null or empty. The event accessors update shared static handler fields with a
 * compare-and-swap retry loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public partial class Script
	{
		/// <summary>
		/// Builds bar volume field
		/// </summary>
		/// <returns>TaSdk Field</returns>
		private TaSdkField BuildVolumeField()
		{
			// The field is filled from Results.medians, and that array's length sets the field
			// length, so a null or empty array yields null and no field is added.
			var barVolume = Results.medians;

			if (barVolume != null)
			{
				if (barVolume.Length >= 1)
				{
					var len = barVolume.Length;
					// AddField creates the field under the predefined Volume name with room for
					// len values, and the loop below fills Data index by index.
					var newField = TechnicalAnalysis.AddField(PredefinedFieldsNames[Script.PredefinedRecorsetFields.Volume], len, Fields);

					for (var i = 0; i < len; i++)
					{
						newField.Data[i] = barVolume[i];
					}

					return newField;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds bar number of ticks field
		/// </summary>
		/// <returns>TaSdk Field</returns>
		private TaSdkField BuildTicksCountField()
		{
			// The source here is Results.typicalPrices, copied the same way as in
			// BuildVolumeField.
			var ticksCount = Results.typicalPrices;

			if (ticksCount != null)
			{
				if (ticksCount.Length >= 1)
				{
					var len = ticksCount.Length;
					var newField = TechnicalAnalysis.AddField(PredefinedFieldsNames[Script.PredefinedRecorsetFields.TicksCount], len, Fields);

					for (var i = 0; i < len; i++)
					{
						newField.Data[i] = ticksCount[i];
					}

					return newField;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds heiken ashi open field
		/// </summary>
		/// <returns>TaSdk Field</returns>
		private TaSdkField BuildHaOpenField()
		{
			// ComputeHeikinAshi runs before the check so that the cursor arrays exist; it returns
			// at once if they are already filled, so the four builders can be called in any order
			// and the candles are computed only once.
			ComputeHeikinAshi();

			if (cursor.Prices != null)
			{
				if (cursor.Prices.Length >= 1)
				{
					// cursor.Prices holds the Heikin-Ashi open series; Results holds the high,
					// Signals the low and Weights the close.
					return TechnicalAnalysis.AddField(PredefinedFieldsNames[Script.PredefinedRecorsetFields.HAOpen], cursor.Prices, Fields);
				}
			}

			return null;
		}

		/// <summary>
		/// Builds heiken ashi high field
		/// </summary>
		/// <returns>TaSdk Field</returns>
		private TaSdkField BuildHaHighField()
		{
			ComputeHeikinAshi();

			if (cursor.Results != null)
			{
				if (cursor.Results.Length >= 1)
				{
					return TechnicalAnalysis.AddField(PredefinedFieldsNames[Script.PredefinedRecorsetFields.HAHigh], cursor.Results, Fields);
				}
			}

			return null;
		}

		/// <summary>
		/// Builds heiken ashi low field
		/// </summary>
		/// <returns>TaSdk Field</returns>
		private TaSdkField BuildHaLowField()
		{
			ComputeHeikinAshi();

			if (cursor.Signals != null)
			{
				if (cursor.Signals.Length >= 1)
				{
					return TechnicalAnalysis.AddField(PredefinedFieldsNames[Script.PredefinedRecorsetFields.HALow], cursor.Signals, Fields);
				}
			}

			return null;
		}

		/// <summary>
		/// Builds heiken ashi close field.
		/// </summary>
		/// <returns>TaSdk Field</returns>
		private TaSdkField BuildHaCloseField()
		{
			ComputeHeikinAshi();

			if (cursor.Weights != null)
			{
				if (cursor.Weights.Length >= 1)
				{
					return TechnicalAnalysis.AddField(PredefinedFieldsNames[Script.PredefinedRecorsetFields.HAClose], cursor.Weights, Fields);
				}
			}

			return null;
		}

		/// <summary>
		/// Builds heiken ashi candles
		/// </summary>
		private void ComputeHeikinAshi()
		{
			// A non-null cursor.Prices marks the candles as already computed, and this is the
			// cache check shared by all four builders.
			if (cursor.Prices != null)
				return;

			if (Results.highs == null ||
				Results.lows == null ||
				Results.closes == null ||
				Results.volumes == null)
			{
				return;
			}

			// All four inputs must share this length. On a mismatch or zero bars the method
			// returns before allocating, so cursor.Prices stays null and the builders return null.
			int barCnt = Results.highs.Length;

			if (barCnt >= 1)
			{
				if (Results.volumes.Length != barCnt)
					return;

				if (Results.lows.Length != barCnt)
					return;

				if (Results.closes.Length != barCnt)
					return;

				cursor.Prices = new double[barCnt];
				cursor.Results = new double[barCnt];
				cursor.Signals = new double[barCnt];
				cursor.Weights = new double[barCnt];
			}
			else
				return;

			double prevOpen = 0;
			double newClose;
			double newOpen;
			double newHigh;
			double newLow;

			// Inputs are read as open from highs, high from lows, low from closes and close from
			// volumes, and the loop uses the same mapping.
			var firstOpen = Results.highs[0];
			var firstHigh = Results.lows[0];
			var firstLow = Results.closes[0];
			var firstClose = Results.volumes[0];

			// The seed is a virtual previous open, taken as the midpoint of the first open and
			// close, and a previous close equal to the first bar's four-value average. Example:
			// first values 10, 12, 8, 11 give prevOpen 10.5, newClose 10.25, then a bar 0 open of
			// 10.375, high 12 and low 8.
			prevOpen = (firstOpen + firstClose) / 2.0;
			newClose = (firstOpen + firstHigh + firstLow + firstClose) / 4.0;

			for (int i = 0; i < barCnt; i++)
			{
				var open = Results.highs[i];
				var high = Results.lows[i];
				var low = Results.closes[i];
				var close = Results.volumes[i];

				// The open uses the previous bar's open and close before newClose is overwritten,
				// so these two lines must stay in this order.
				newOpen = (prevOpen + newClose) / 2;
				newClose = (open + high + low + close) / 4;
				// High and low are widened to include the new open and close.
				newHigh = Math.Max(Math.Max(high, newOpen), newClose);
				newLow = Math.Min(Math.Min(low, newOpen), newClose);

				cursor.Weights[i] = newClose;
				cursor.Prices[i] = newOpen;
				cursor.Results[i] = newHigh;
				cursor.Signals[i] = newLow;

				prevOpen = newOpen;
			}
		}

		/// <summary>
		/// Formats all values of a field as aligned lines.
		/// </summary>
		/// <param name="a">TaSdk field.</param>
		/// <returns>Formatted lines.</returns>
		private List<string> FormatFieldValues(TaSdkField a)
		{
			// A null field gives null rather than an empty list.
			if (a == null)
				return null;

			var dataList = new List<string>();
			var cnt = a.DataLength;
			int maxLen = 0, tmpLen = 0;
			int brojac = 0;
			string tmpOutput;
			double tmpd;
			int lenx;
			int dotLoc;

			for (brojac = 0; brojac < cnt; brojac++)
			{
				tmpd = a.Data[brojac];
				// The digit count of the integer part, including any minus sign, feeds maxLen, the
				// widest integer part across all values.
				dotLoc = (int)tmpd;
				lenx = (dotLoc.ToString()).Length;

				if (lenx > maxLen)
					maxLen = lenx;

				int i;

				// Counts the scalings by TechnicalAnalysis.Pow10i needed until the fractional
				// remainder is at most 1e-7, capped at 8; tmpLen keeps the largest count over all
				// values.
				for (i = 0; i < 8; i++)
				{
					if (!((tmpd * TechnicalAnalysis.Pow10i(i) - (int)(tmpd * TechnicalAnalysis.Pow10i(i))) > 0.0000001))
						break;
				}

				if (i > tmpLen)
					tmpLen = i;
			}

			// The width is maxLen, plus tmpLen + 2 when any value has a fraction. Example: values
			// 12 and 3 give maxLen 2, tmpLen 0 and the format {0, -2}, which left-aligns each
			// value in two characters.
			dotLoc = maxLen;

			if (tmpLen > 0)
				dotLoc += tmpLen + 2;

			tmpOutput = "{0, -" + dotLoc.ToString() + "}";

			// When any value has a fraction, tmpLen literal dashes are appended after the padded
			// value on every line.
			if (tmpLen > 0)
			{
				string str = string.Empty;

				for (int i = 0; i < tmpLen; i++)
					str = str + "-";

				tmpOutput = tmpOutput + str + "";
			}
			else
				tmpOutput = tmpOutput + "";

			for (brojac = 0; brojac < cnt; brojac++)
			{
				tmpd = a.Data[brojac];

				// Invariant culture keeps a dot as the decimal separator whatever the thread
				// culture is.
				dataList.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, tmpOutput, tmpd));
			}

			return dataList;
		}

		/// <summary>
		/// Gets value at specific bar in series.
		/// </summary>
		/// <param name="a">Series.</param>
		/// <param name="b">Which value to retrieve.</param>
		/// <returns>Value as string.</returns>
		private string FormatFieldValue(TaSdkField a, int b = -1)
		{
			// A null field yields an empty string.
			if (a == null)
				return string.Empty;

			double tmpx;

			// The value comes from the field's indexer with b, which defaults to -1, and is
			// rounded to six decimals before invariant formatting.
			tmpx = Math.Round(a[b], 6);

			return tmpx.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static event OnDebugLineDelegate OnDebugLine
		{
			add
			{
				// Lock-free subscribe: read the current handler, combine it with the new one, and
				// swap only if no other thread changed the field meanwhile; otherwise retry with
				// the value CompareExchange returned.
				OnDebugLineDelegate eventHandler = debugLineHandler;

				OnDebugLineDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnDebugLineDelegate value2 = (OnDebugLineDelegate)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref debugLineHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				// Unsubscribe uses the same retry loop with Delegate.Remove.
				OnDebugLineDelegate eventHandler = debugLineHandler;

				OnDebugLineDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnDebugLineDelegate value2 = (OnDebugLineDelegate)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref debugLineHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public static event OnDebugMultipleLinesDelegate OnDebugMultipleLines
		{
			add
			{
				// Uses the same compare-and-swap pattern as OnDebugLine, applied to
				// debugMultipleLinesHandler.
				OnDebugMultipleLinesDelegate eventHandler = debugMultipleLinesHandler;

				OnDebugMultipleLinesDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnDebugMultipleLinesDelegate value2 = (OnDebugMultipleLinesDelegate)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref debugMultipleLinesHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				OnDebugMultipleLinesDelegate eventHandler = debugMultipleLinesHandler;

				OnDebugMultipleLinesDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnDebugMultipleLinesDelegate value2 = (OnDebugMultipleLinesDelegate)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref debugMultipleLinesHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public static event OnFastDebugDelegate OnFastDebug
		{
			add
			{
				// Uses the same pattern on fastDebugHandler, and the remove accessor mirrors it
				// with Delegate.Remove.
				OnFastDebugDelegate eventHandler = fastDebugHandler;

				OnFastDebugDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnFastDebugDelegate value2 = (OnFastDebugDelegate)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref fastDebugHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				OnFastDebugDelegate eventHandler = fastDebugHandler;

				OnFastDebugDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnFastDebugDelegate value2 = (OnFastDebugDelegate)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref fastDebugHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
	}
}
