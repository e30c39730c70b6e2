/*
 * Keeps a value of type T for each of ten time buckets: 1, 5, 10, 15 and 30 minutes, 1, 2 and 4
 * hours, day and week. Each bucket's history is a ConcurrentDictionary keyed by the bucket's
 * rounded timestamp. ProcessItem rounds one timestamp into each bucket key and overwrites that
 * entry with the newest value. It then trims any history longer than NUM_POINTS_PER_TIMEFRAME by
 * dropping its oldest keys. LoadFrom1Minute rebuilds every bucket by clearing all ten and
 * replaying a minute-level snapshot in time order. The periodicity lookups and
 * ExecMethodForEachTimeFrame map PeriodicityPair values to these dictionaries, and the private
 * Write/Read helpers store a history as a count followed by ticks-and-value records.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DataFeed;
using calneVo;
using beeHistoricalData;
using zalneBex;
using beeSettings;

using galdaLio;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio.Portfolio;
using galdaLio.Resources;

namespace galdaLio
{
	/// <summary>
	/// Class storing market data history for predefined timeframes
	/// </summary>
	public class MultiTimeframeHistory<T>
	{
		/// <summary>
		/// Interval lengths, one per timeframe, assigned once in the static constructor.
		/// </summary>
		private static readonly TimeSpan TIME_1_MINUTE;
		private static readonly TimeSpan TIME_5_MINUTES;
		private static readonly TimeSpan TIME_10_MINUTES;
		private static readonly TimeSpan TIME_15_MINUTES;
		private static readonly TimeSpan TIME_30_MINUTES;
		private static readonly TimeSpan TIME_1_HOUR;
		private static readonly TimeSpan TIME_2_HOUR;
		private static readonly TimeSpan TIME_4_HOUR;
		private static readonly TimeSpan TIME_DAILY;
		private static readonly TimeSpan TIME_WEEKLY;
		//=============================================================================
		private ConcurrentDictionary<DateTime, T> _1Minute = new ConcurrentDictionary<DateTime, T>();
		/// <summary>
		/// Returns the live dictionary itself, not a copy, so callers see the same entries that
		/// ProcessItem overwrites and trims. Trimming never replaces the object, so a reference
		/// taken here stays current.
		/// </summary>
		public ConcurrentDictionary<DateTime, T> Data_1Minute
		{
			get { return _1Minute; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _5Minutes = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_5Minutes
		{
			get { return _5Minutes; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _10Minutes = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_10Minutes
		{
			get { return _10Minutes; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _15Minutes = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_15Minutes
		{
			get { return _15Minutes; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _30Minutes = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_30Minutes
		{
			get { return _30Minutes; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _1Hour = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_1Hour
		{
			get { return _1Hour; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _2Hours = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_2Hours
		{
			get { return _2Hours; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _4Hours = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_4Hours
		{
			get { return _4Hours; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _Daily = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_Daily
		{
			get { return _Daily; }
		}
		//-----------------------------------------------------------------------------
		private ConcurrentDictionary<DateTime, T> _Weekly = new ConcurrentDictionary<DateTime, T>();
		public ConcurrentDictionary<DateTime, T> Data_Weekly
		{
			get { return _Weekly; }
		}
		//=============================================================================
		static MultiTimeframeHistory()
		{
			// TimeSpan(h, m, s) is used up to four hours; the daily and weekly spans use the
			// (days, h, m, s) form.
			TIME_1_MINUTE = new TimeSpan(0, 1, 0);
			TIME_5_MINUTES = new TimeSpan(0, 5, 0);
			TIME_10_MINUTES = new TimeSpan(0, 10, 0);
			TIME_15_MINUTES = new TimeSpan(0, 15, 0);
			TIME_30_MINUTES = new TimeSpan(0, 30, 0);
			TIME_1_HOUR = new TimeSpan(1, 0, 0);
			TIME_2_HOUR = new TimeSpan(2, 0, 0);
			TIME_4_HOUR = new TimeSpan(4, 0, 0);
			TIME_DAILY = new TimeSpan(1, 0, 0, 0);
			TIME_WEEKLY = new TimeSpan(7, 0, 0, 0);
		}
		//-----------------------------------------------------------------------------
		public void ProcessItem(DateTime analysisDate, T value)
		{
			// The two DateTime extremes are returned early and never stored in any timeframe.
			if (analysisDate == DateTime.MinValue)
				return;
			if (analysisDate == DateTime.MaxValue)
				return;

			// Each key is the end of the bucket the time falls in. For 10:07 the keys are 10:07,
			// 10:10, 10:10, 10:15 and 10:30 for the minute buckets. The hour buckets give 10:00,
			// 10:00 and 12:00, the day gives midnight of the same date, and the week gives the
			// Friday on or after it.
			var _1min = RoundUpMinutes(analysisDate, 1);
			var _5min = RoundUpMinutes(analysisDate, 5);
			var _10min = RoundUpMinutes(analysisDate, 10);
			var _15min = RoundUpMinutes(analysisDate, 15);
			var _30min = RoundUpMinutes(analysisDate, 30);
			var _1hourKey = RoundUpHours(analysisDate, 1);
			var _2hourKey = RoundUpHours(analysisDate, 2);
			var _4hourKey = RoundUpHours(analysisDate, 4);
			var _dailyKey = RoundUpDays(analysisDate);
			var _weeklyKey = RoundUpWeeks(analysisDate);
			// Captured by the update delegates below, which return it in place of the stored
			// value, so existing entries are replaced rather than combined.
			var saveValue = value;

			// A new key inserts the value and an existing key is overwritten. Each bucket
			// therefore ends holding the value from the latest call, even if that call carried an
			// earlier time within the bucket.
			_1Minute.AddOrUpdate(_1min, value, (date, v) => saveValue);
			_5Minutes.AddOrUpdate(_5min, value, (date, v) => saveValue);
			_10Minutes.AddOrUpdate(_10min, value, (date, v) => saveValue);
			_15Minutes.AddOrUpdate(_15min, value, (date, v) => saveValue);
			_30Minutes.AddOrUpdate(_30min, value, (date, v) => saveValue);
			_1Hour.AddOrUpdate(_1hourKey, value, (date, v) => saveValue);
			_2Hours.AddOrUpdate(_2hourKey, value, (date, v) => saveValue);
			_4Hours.AddOrUpdate(_4hourKey, value, (date, v) => saveValue);
			_Daily.AddOrUpdate(_dailyKey, value, (date, v) => saveValue);
			_Weekly.AddOrUpdate(_weeklyKey, value, (date, v) => saveValue);

			// Trimming runs after the insert, so a history can hold one point over the limit
			// between the add and this check.
			if (_1Minute.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _1Minute);
			if (_5Minutes.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _5Minutes);
			if (_10Minutes.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _10Minutes);
			if (_15Minutes.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _15Minutes);
			if (_30Minutes.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _30Minutes);
			if (_1Hour.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _1Hour);
			if (_2Hours.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _2Hours);
			if (_4Hours.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _4Hours);
			if (_Daily.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _Daily);
			if (_Weekly.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				RemoveFirstIntervals(ref _Weekly);
		}
		//-----------------------------------------------------------------------------
		public void LoadFrom1Minute(ConcurrentDictionary<DateTime, T> history)
		{
			// A null or empty source returns without clearing, so the current history stays in
			// place.
			if (history == null || history.Count < 1)
				return;

			// The snapshot lets the source be one of this instance's own dictionaries, such as
			// Data_1Minute: Clear would empty it before the replay if it were read directly.
			var historyCopy = new Dictionary<DateTime, T>(history);
			Common.SafeInvoke(delegate
			{
				this.Clear();
				// Replaying in ascending time order means trimming drops the oldest points, and
				// each coarser bucket ends with the value of its latest minute.
				foreach ( var historyItem in historyCopy.OrderBy(t => t.Key))
					ProcessItem(historyItem.Key, historyItem.Value);
			});
		}
		//-----------------------------------------------------------------------------
		public void Clear()
		{
			// Only the contents are cleared; the same ten dictionary objects are kept, so
			// references handed out by the Data_ properties remain valid.
			_1Minute.Clear();
			_5Minutes.Clear();
			_10Minutes.Clear();
			_15Minutes.Clear();
			_30Minutes.Clear();
			_1Hour.Clear();
			_2Hours.Clear();
			_4Hours.Clear();
			_Daily.Clear();
			_Weekly.Clear();
		}
		//-----------------------------------------------------------------------------
		public ConcurrentDictionary<DateTime, T> GetDataFromPeriodicity(PeriodicityPair periodicity)
		{
			// Returns null for a null pair or for an unsupported count, such as Minute with 3 or
			// Hour with 3. Day and Week ignore Items, so a Day pair with Items 2 still returns the
			// daily history.
			if (periodicity == null)
				return null;

			switch (periodicity.Periodicity)
			{
				case Periodicity.Minute:
					switch (periodicity.Items)
					{
						case 1:
							return _1Minute;
						case 5:
							return _5Minutes;
						case 10:
							return _10Minutes;
						case 15:
							return _15Minutes;
						case 30:
							return _30Minutes;
					}
					// Control falls through to the final null for minute counts other than 1, 5,
					// 10, 15 or 30.
					break;
				case Periodicity.Hour:
					switch (periodicity.Items)
					{
						case 1:
							return _1Hour;
						case 2:
							return _2Hours;
						case 4:
							return _4Hours;
					}
					break;
				case Periodicity.Day:
					return _Daily;
				case Periodicity.Week:
					return _Weekly;
			}
			return null;
		}
		//-----------------------------------------------------------------------------
		public static DateTime GetDataKeyByPeriodicity(DateTime analysisDate, PeriodicityPair periodicity)
		{
			// Static and unbounded by the stored timeframes: Minute with Items 3 rounds up to a
			// 3-minute boundary even though no such dictionary exists. A null pair or an unknown
			// periodicity returns the input unchanged.
			if (periodicity == null)
				return analysisDate;

			switch (periodicity.Periodicity)
			{
				case Periodicity.Minute:
					return RoundUpMinutes(analysisDate, periodicity.Items);
				case Periodicity.Hour:
					return RoundUpHours(analysisDate, periodicity.Items);
				case Periodicity.Day:
					return RoundUpDays(analysisDate);
				case Periodicity.Week:
					return RoundUpWeeks(analysisDate);
			}
			return analysisDate;
		}
		//-----------------------------------------------------------------------------
		public void ExecMethodForEachTimeFrame(Action<PeriodicityPair, ConcurrentDictionary<DateTime, T>> method)
		{
			// Pairs dictionaries with AvailableTimeFrames purely by index, so the order of that
			// array must match the order listed here. An exception from the callback is logged and
			// stops the remaining timeframes.
			try
			{
				if (method == null)
					return;

				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[0], _1Minute);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[1], _5Minutes);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[2], _10Minutes);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[3], _15Minutes);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[4], _30Minutes);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[5], _1Hour);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[6], _2Hours);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[7], _4Hours);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[8], _Daily);
				method(MultiTimeframeHistoryConstants.AvailableTimeFrames[9], _Weekly);
			}
			catch (Exception e)
			{
				Logger.Instance.Error(e);
			}
		}
		//=============================================================================
		/// <summary>
		/// Round a date time to the current *x* minute.
		/// </summary>
		/// <param name="time">The time.</param>
		private static DateTime RoundUpMinutes(DateTime time, int interval)
		{
			// Rounds up to the next multiple of interval within the hour, after dropping seconds.
			// For example, 14:52 with interval 15 gives ceiling(52 / 15) = 4, times 15 = 60, which
			// rolls over to 15:00. Exact multiples stay put, so 14:45 stays 14:45 and 14:00 stays
			// 14:00. Any interval of 1 or less, including 0 or negative, only truncates to the
			// minute. The constructors used here produce a DateTime of Unspecified kind.
			DateTime dtRounded;
			int min;
			double nrInnerMin;

			if (interval <= 1)
				return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0, 0);

			dtRounded = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0, 0);
			nrInnerMin = interval;
			min = (int)(Math.Ceiling((dtRounded.Minute / nrInnerMin)) * nrInnerMin);
			// Reaching 60 or more becomes the next whole hour via AddHours. That call also carries
			// over the date, so 23:52 with interval 15 becomes 00:00 of the next day.
			if (min >= 60)
			{
				dtRounded = new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0, 0);
				dtRounded = dtRounded.AddHours(1);
			}
			else
				dtRounded = new DateTime(time.Year, time.Month, time.Day, time.Hour, min, 0, 0);
			return dtRounded;
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Round a date time to the current hour
		/// </summary>
		/// <param name="time">The time.</param>
		private static DateTime RoundUpHours(DateTime time, int interval)
		{
			if (interval <= 1)
				return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0, 0);

			// Only the hour is used, with minutes dropped before the ceiling. With interval 2,
			// both 11:10 (ceiling of 5.5 is 6) and 12:30 (12 / 2 = 6) map to 12:00. With interval
			// 4, 13:xx gives 4 × 4 = 16:00.
			var hour = (int)(Math.Ceiling((time.Hour / (double)interval)) * interval);

			// A result of 24 or more, such as 22:xx with interval 4 (6 × 4 = 24), becomes midnight
			// of the following day.
			if (hour >= 24)
			{
				hour = 0;
				return new DateTime(time.Year, time.Month, time.Day, hour, 0, 0, 0).AddDays(1);
			}
			return new DateTime(time.Year, time.Month, time.Day, hour, 0, 0, 0);
		}
		/// <summary>
		/// Truncates to midnight of the same date rather than moving to the next day.
		/// </summary>
		private static DateTime RoundUpDays(DateTime time)
		{
			return new DateTime(time.Year, time.Month, time.Day, 0, 0, 0, 0);
		}
		//-----------------------------------------------------------------------------
		private static DateTime RoundUpWeeks(DateTime time)
		{
			DateTime dtRounded;

			// Steps forward from midnight until reaching a Friday. A Friday maps to itself, and a
			// Saturday maps to the Friday six days later, so the loop runs at most six times.
			dtRounded = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0, 0);
			while (dtRounded.DayOfWeek != DayOfWeek.Friday)
				dtRounded = dtRounded.AddDays(1);
			return dtRounded;
		}
		//-----------------------------------------------------------------------------
		private static void RemoveFirstIntervals(ref ConcurrentDictionary<DateTime, T> history)
		{
			// The ref parameter is never reassigned; the dictionary is trimmed in place.
			if (history == null)
				return;

			if (history.Count <= MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
				return;

			T val;
			// Works on a sorted snapshot of the keys. If the history holds the limit plus 3
			// entries, the three earliest keys are removed. The loop counts against the snapshot,
			// so entries added during trimming are not counted.
			var sortedKeys = history.Keys.ToList();
			DateTime key;

			sortedKeys.Sort();

			while (sortedKeys.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
			{
				key = sortedKeys[0];
				sortedKeys.RemoveAt(0);
				// TryRemove tolerates a key that was already removed by another thread.
				history.TryRemove(key, out val);
			}
		}
		//-----------------------------------------------------------------------------
		#region Serialize-deserialize financial data per symbol
		private static void Write(BinaryWriter writer, ConcurrentDictionary<DateTime, double> history)
		{
			// Record layout: a count, then for each entry in ascending key order the Int64 ticks
			// followed by the double value. A null history writes count 0, so the matching reader
			// returns an empty dictionary.
			if (writer == null)
				return;
			if (history == null)
			{
				writer.WriteConst(0);
				return;
			}

			// The count and the records both come from this one snapshot, so the number written
			// agrees with the number of records that follow it.
			var copy = new Dictionary<DateTime, double>(history);

			writer.WriteConst(copy.Count);
			if (history.Count >= 1)
			{
				foreach (var item in copy.OrderBy(t => t.Key))
				{
					writer.Write(item.Key.Ticks);
					writer.Write(item.Value);
				}
			}
		}
		//-----------------------------------------------------------------------------
		private static void Write(BinaryWriter writer, ConcurrentDictionary<DateTime, GreeksComposition> history)
		{
			if (writer == null)
				return;
			if (history == null)
			{
				writer.WriteConst(0);
				return;
			}

			var copy = new Dictionary<DateTime, GreeksComposition>(history);

			writer.WriteConst(copy.Count);
			if (history.Count >= 1)
			{
				foreach (var item in copy.OrderBy(t => t.Key))
				{
					writer.Write(item.Key.Ticks);
					// Six NaN placeholders keep a null entry the same size as a full record, so
					// the reader stays aligned. That entry reads back as a GreeksComposition with
					// NaN fields, not as null.
					if (item.Value == null)
					{
						writer.Write(double.NaN);
						writer.Write(double.NaN);
						writer.Write(double.NaN);
						writer.Write(double.NaN);
						writer.Write(double.NaN);
						writer.Write(double.NaN);
						continue;
					}
					// Field order here must match the object initializer in ReadGreeksHistory:
					// Delta, Gamma, Theta, Vega, Rho, Underlying.
					writer.Write(item.Value.Delta);
					writer.Write(item.Value.Gamma);
					writer.Write(item.Value.Theta);
					writer.Write(item.Value.Vega);
					writer.Write(item.Value.Rho);
					writer.Write(item.Value.Underlying);
				}
			}
		}
		//-----------------------------------------------------------------------------
		private static void Write(BinaryWriter writer, ConcurrentDictionary<DateTime, PortfolioHistoryData> history)
		{
			if (writer == null)
				return;
			if (history == null)
			{
				writer.WriteConst(0);
				return;
			}

			var copy = new Dictionary<DateTime, PortfolioHistoryData>(history);

			writer.WriteConst(copy.Count);
			if (history.Count >= 1)
			{
				foreach (var item in copy.OrderBy(t => t.Key))
				{
					writer.Write(item.Key.Ticks);
					if (item.Value == null)
					{
						// A null entry still gets a full record of defaults, so the next record
						// starts where the reader expects.
						PortfolioHistoryData.WriteDefaults(writer);
						continue;
					}
					item.Value.Write(writer);
				}
			}
		}
		//-----------------------------------------------------------------------------
		private static void Write(BinaryWriter writer, ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> history)
		{
			if (writer == null)
				return;
			if (history == null)
			{
				writer.WriteConst(0);
				return;
			}

			var copy = new Dictionary<DateTime, PortfolioHedgeHistoryData>(history);

			writer.WriteConst(copy.Count);
			if (history.Count >= 1)
			{
				foreach (var item in copy.OrderBy(t => t.Key))
				{
					writer.Write(item.Key.Ticks);
					// The helper is given the value as is, null included; its ticks have already
					// been written.
					SerializationSupport.WritePortfolioHedgeHistoryData(writer, item.Value);
				}
			}
		}
		//-----------------------------------------------------------------------------
		private static ConcurrentDictionary<DateTime, double> ReadDoubleHistory(BinaryReader reader, int version, TimeSpan timeInterval)
		{
			// The cutoff is the current local time plus timeInterval, and only records strictly
			// before it are kept. A negative interval moves the cutoff into the past.
			var limitDate = DateTime.Now.Add(timeInterval);
			var historicalData = new ConcurrentDictionary<DateTime, double>();
			// A count of zero or below returns an empty history without reading any record.
			var count = reader.ReadInt32_7Bit();
			if (count < 1)
				return historicalData;

			for (var i = 0; i < count; i++)
			{
				// The anonymous-type initializer evaluates Time before TsValue, so the ticks are
				// read before the double, matching the write order.
				var sample = new { Time = new DateTime(reader.ReadInt64()), TsValue = reader.ReadDouble() };
				var pointInTime = sample.Time;
				// Skipped records have already been read in full, so the stream stays positioned
				// at the next record.
				if (!(pointInTime < limitDate))
					continue;
				// If the file repeats a timestamp, the later record replaces the earlier one.
				historicalData.AddOrUpdate(pointInTime, sample.TsValue, (dt, tsValue) => sample.TsValue);
			}

			return historicalData;
		}
		//-----------------------------------------------------------------------------
		private static ConcurrentDictionary<DateTime, GreeksComposition> ReadGreeksHistory(BinaryReader reader, int version, TimeSpan timeInterval)
		{
			var limitDate = DateTime.Now.Add(timeInterval);
			var historicalData = new ConcurrentDictionary<DateTime, GreeksComposition>();
			var count = reader.ReadInt32_7Bit();
			if (count < 1)
				return historicalData;

			for (var i = 0; i < count; i++)
			{
				// Reads six doubles in the same order Write emits them. A record written from a
				// null entry comes back as an object whose fields are all NaN.
				var sample = new { Time = new DateTime(reader.ReadInt64()), TsValue = new GreeksComposition { Delta = reader.ReadDouble(), Gamma = reader.ReadDouble(), Theta = reader.ReadDouble(), Vega = reader.ReadDouble(), Rho = reader.ReadDouble(), Underlying = reader.ReadDouble() } };
				var pointInTime = sample.Time;
				if (!(pointInTime < limitDate))
					continue;
				historicalData.AddOrUpdate(pointInTime, sample.TsValue, (dt, tsValue) => sample.TsValue);
			}

			return historicalData;
		}
		//-----------------------------------------------------------------------------
		private static ConcurrentDictionary<DateTime, PortfolioHistoryData> ReadPortfolioHistory(BinaryReader reader, int version, TimeSpan timeInterval)
		{
			var limitDate = DateTime.Now.Add(timeInterval);
			var historicalData = new ConcurrentDictionary<DateTime, PortfolioHistoryData>();
			var count = reader.ReadInt32_7Bit();
			if (count < 1)
				return historicalData;

			for (var i = 0; i < count; i++)
			{
				// PortfolioHistoryData.Read is passed the version. A null result is dropped after
				// its bytes have been consumed.
				var sample = new { Time = new DateTime(reader.ReadInt64()), TsValue = PortfolioHistoryData.Read(reader, version) };
				var pointInTime = sample.Time;
				if (sample.TsValue == null)
					continue;
				if (!(pointInTime < limitDate))
					continue;
				historicalData.AddOrUpdate(pointInTime, sample.TsValue, (dt, tsValue) => sample.TsValue);
			}
			return historicalData;
		}
		//-----------------------------------------------------------------------------
		private static ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> ReadPortfolioHedgeHistory(BinaryReader reader, int version, TimeSpan timeInterval)
		{
			var limitDate = DateTime.Now.Add(timeInterval);
			var historicalData = new ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData>();
			var count = reader.ReadInt32_7Bit();
			if (count < 1)
				return historicalData;

			for (var i = 0; i < count; i++)
			{
				// The ticks are read outside the try, so a failure there propagates to the caller
				// instead of being swallowed.
				var pointInTime = new DateTime(reader.ReadInt64());
				try
				{
					// Any exception while reading this record's data is swallowed by the empty
					// catch below, and the loop goes on to the next count, so that record is
					// simply absent from the result.
					var sample = new
					{
						Time = pointInTime,
						TsValue = SerializationSupport.ReadPortfolioHedgeHistoryData(reader)
					};

					// A null hedge record or one at or past the cutoff is left out of the history.
					if (sample.TsValue == null)
						continue;
					if (!(pointInTime < limitDate))
						continue;
					historicalData.AddOrUpdate(pointInTime, sample.TsValue, (dt, tsValue) => sample.TsValue);
				}
				catch
				{
				}
			}
			return historicalData;
		}
		#endregion Serialize-deserialize financial data per symbol
	}
}
