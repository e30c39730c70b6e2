/*
 * Files each incoming value under ten rolling histories, keyed by the start of the containing
 * period: 1, 5, 10, 15 and 30 minutes; 1, 2 and 4 hours; the day; and a Friday-keyed week.
 * ProcessItem computes all ten keys with the private period helpers, overwrites each bucket with
 * the newest value, then trims every dictionary so only the latest NUM_POINTS_PER_TIMEFRAME keys
 * remain. LoadFrom1Minute rebuilds all frames by replaying a snapshot in time order on a
 * background task. GetDataFromPeriodicity and GetDataKeyByPeriodicity let callers pick a
 * dictionary and a key from a PeriodicityPair. The private Save and Load helpers write and read a
 * count followed by sorted tick-keyed records.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using galdaLio.Portfolio;
using galdaLio.Serialization;
using DataFeed;

namespace galdaLio.Misc
{
    // Maintains historical values for multiple time frames and returns the data on demand for the period that contains the analysisDate.
    public partial class MultiTimeframeHistory<T>
    {
        /// <summary>
        /// Only the five minute spans are read in the shown code, where ProcessItem converts them
        /// to whole minutes (1, 5, 10, 15, 30) for NormalizeByTimeFrame.
        /// </summary>
        static MultiTimeframeHistory()
        {
            Minute = new TimeSpan(0, 1, 0);
            Minutes_5 = new TimeSpan(0, 5, 0);
            Minutes_10 = new TimeSpan(0, 10, 0);
            Minutes_15 = new TimeSpan(0, 15, 0);
            Minutes_30 = new TimeSpan(0, 30, 0);
            Hour = new TimeSpan(1, 0, 0);
            Hours_2 = new TimeSpan(2, 0, 0);
            Hours_4 = new TimeSpan(4, 0, 0);
            Day = new TimeSpan(1, 0, 0, 0);
            Week = new TimeSpan(7, 0, 0, 0);
        }
        /// <summary>
        /// Each Data_ property returns the field's own dictionary instance, so reads see later
        /// ProcessItem writes and trims, and edits made through it change the history directly.
        /// </summary>
        public ConcurrentDictionary<DateTime, T> Data_1Minute
        {
            get
            {
                return _1Minute;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_5Minutes
        {
            get
            {
                return _5Minutes;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_10Minutes
        {
            get
            {
                return _10Minutes;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_15Minutes
        {
            get
            {
                return _15Minutes;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_30Minutes
        {
            get
            {
                return _30Minutes;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_1Hour
        {
            get
            {
                return _1Hour;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_2Hours
        {
            get
            {
                return _2Hours;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_4Hours
        {
            get
            {
                return _4Hours;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_Daily
        {
            get
            {
                return _Daily;
            }
        }

        public ConcurrentDictionary<DateTime, T> Data_Weekly
        {
            get
            {
                return _Weekly;
            }
        }

        /// <summary>
        /// Example: analysisDate 10:47:23 yields keys 10:47, 10:45, 10:40, 10:45, 10:30, 10:00,
        /// 10:00, 08:00, midnight of that day, and the Friday on or after it. Because each write
        /// replaces the bucket's value, a bucket holds whatever value was processed last for its
        /// period, not the first or an aggregate.
        /// </summary>
        public void ProcessItem(DateTime analysisDate, T value)
        {
            var context = new { item = value };

            // MinValue and MaxValue are treated as "no date" and ignored, which also keeps the
            // hour and day arithmetic away from the ends of the DateTime range.
            if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue)
                return;

            DateTime dt1 = NormalizeByTimeFrame(analysisDate, (int)Minute.TotalMinutes);
            DateTime dt5 = NormalizeByTimeFrame(analysisDate, (int)Minutes_5.TotalMinutes);
            DateTime dt10 = NormalizeByTimeFrame(analysisDate, (int)Minutes_10.TotalMinutes);
            DateTime dt15 = NormalizeByTimeFrame(analysisDate, (int)Minutes_15.TotalMinutes);
            DateTime dt30 = NormalizeByTimeFrame(analysisDate, (int)Minutes_30.TotalMinutes);

            DateTime dt1H = GetFirstPeriodOfHours(analysisDate, 1);
            DateTime dt2H = GetFirstPeriodOfHours(analysisDate, 2);
            DateTime dt4H = GetFirstPeriodOfHours(analysisDate, 4);

            DateTime dtDaily = GetFirstPeriodOfDay(analysisDate);
            DateTime dtWeekly = GetFirstPeriodOfWeek(analysisDate);

            // Last write wins. If calls arrive out of time order, an older sample processed later
            // replaces a newer one in every coarse bucket that both share.
            _1Minute.AddOrUpdate(dt1, context.item, (d, v) => { return context.item; });
            _5Minutes.AddOrUpdate(dt5, context.item, (d, v) => { return context.item; });
            _10Minutes.AddOrUpdate(dt10, context.item, (d, v) => { return context.item; });
            _15Minutes.AddOrUpdate(dt15, context.item, (d, v) => { return context.item; });
            _30Minutes.AddOrUpdate(dt30, context.item, (d, v) => { return context.item; });
            _1Hour.AddOrUpdate(dt1H, context.item, (d, v) => { return context.item; });
            _2Hours.AddOrUpdate(dt2H, context.item, (d, v) => { return context.item; });
            _4Hours.AddOrUpdate(dt4H, context.item, (d, v) => { return context.item; });
            _Daily.AddOrUpdate(dtDaily, context.item, (d, v) => { return context.item; });
            _Weekly.AddOrUpdate(dtWeekly, context.item, (d, v) => { return context.item; });

            // Trimming runs after every insert, so each frame's size is bounded by
            // NUM_POINTS_PER_TIMEFRAME without a separate maintenance call.
            Clean(ref _1Minute);
            Clean(ref _5Minutes);
            Clean(ref _10Minutes);
            Clean(ref _15Minutes);
            Clean(ref _30Minutes);
            Clean(ref _1Hour);
            Clean(ref _2Hours);
            Clean(ref _4Hours);
            Clean(ref _Daily);
            Clean(ref _Weekly);
        }

        /// <summary>
        /// A null or empty source is ignored. The source is copied into a plain Dictionary first,
        /// so changes made to it after this call returns do not affect the replay.
        /// </summary>
        public void LoadFrom1Minute(ConcurrentDictionary<DateTime, T> history)
        {
            if (history == null || history.Count < 1)
                return;

            var context = new { method = this, newHistory = new Dictionary<DateTime, T>(history) };

            // The task is started and not awaited, so this method returns before any data is
            // added. A caller reading right afterwards can see partial or no data, and an
            // exception inside the task is not observed here.
            Task.Run(() =>
            {
                // Keys are replayed in chronological order. Because ProcessItem keeps the last
                // write per period, each coarse bucket ends with the period's last value.
                foreach (DateTime key in context.newHistory.Keys.OrderBy(k => k))
                {
                    var value = context.newHistory[key];
                    context.method.ProcessItem(key, value);
                }
            });
        }

        /// <summary>
        /// The dictionaries are emptied in place rather than replaced, so references obtained
        /// earlier from the Data_ properties or GetDataFromPeriodicity stay valid.
        /// </summary>
        public void Clear()
        {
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

        /// <summary>
        /// Only the intervals stored by ProcessItem resolve. Minutely accepts 1, 5, 10, 15 or 30
        /// and Hourly accepts 1, 2 or 4; any other interval, an unknown periodicity or null gives
        /// null. Daily and Weekly ignore Interval.
        /// </summary>
        public ConcurrentDictionary<DateTime, T> GetDataFromPeriodicity(PeriodicityPair periodicity)
        {
            if (periodicity == null)
                return null;

            switch (periodicity.Periodicity)
            {
                case Periodicity.Minutely:
                {
                    switch (periodicity.Interval)
                    {
                        case 1:
                        {
                            return _1Minute;
                        }
                        case 5:
                        {
                            return _5Minutes;
                        }
                        case 10:
                        {
                            return _10Minutes;
                        }
                        case 15:
                        {
                            return _15Minutes;
                        }
                        case 30:
                        {
                            return _30Minutes;
                        }
                        // An unmatched interval breaks out of the inner switch, then the outer
                        // break sends it to the final return null.
                        default:
                            break;
                    }
                }
                break;

                case Periodicity.Hourly:
                {
                    switch (periodicity.Interval)
                    {
                        case 1:
                        {
                            return _1Hour;
                        }
                        case 2:
                        {
                            return _2Hours;
                        }
                        case 4:
                        {
                            return _4Hours;
                        }
                        default:
                            break;
                    }
                }
                break;

                case Periodicity.Daily:
                {
                    return _Daily;
                }

                case Periodicity.Weekly:
                {
                    return _Weekly;
                }

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Any interval is accepted here. For example, Minutely 20 maps 10:47 to 10:40 even though
        /// no stored dictionary uses that frame. Null or unhandled periodicities return
        /// analysisDate unchanged, seconds included.
        /// </summary>
        public static DateTime GetDataKeyByPeriodicity(DateTime analysisDate, PeriodicityPair periodicity)
        {
            if (periodicity == null)
                return analysisDate;

            switch (periodicity.Periodicity)
            {
                case Periodicity.Minutely:
                {
                    return NormalizeByTimeFrame(analysisDate, periodicity.Interval);
                }

                case Periodicity.Hourly:
                {
                    return GetFirstPeriodOfHours(analysisDate, periodicity.Interval);
                }

                case Periodicity.Daily:
                {
                    return GetFirstPeriodOfDay(analysisDate);
                }

                case Periodicity.Weekly:
                {
                    return GetFirstPeriodOfWeek(analysisDate);
                }

                default:
                    break;
            }

            return analysisDate;
        }

        /// <summary>
        /// The callback receives AvailableTimeFrames entries 0 to 9 paired with the fields in this
        /// fixed order, so that array must list its frames in the same order.
        /// </summary>
        public void ExecMethodForEachTimeFrame(Action<PeriodicityPair, ConcurrentDictionary<DateTime, T>> method)
        {
            if (method == null)
                return;

            // An exception from the callback, or an index past the array's end, stops the
            // remaining calls. It is logged and not rethrown, so the caller cannot tell how many
            // frames were visited.
            try
            {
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
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        #region Private variables

        /// <summary>
        /// These are not readonly, and Clean takes them by ref. ProcessItem, Clear and the
        /// accessors all assume each one is non-null.
        /// </summary>
        private ConcurrentDictionary<DateTime, T> _1Minute
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _5Minutes
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _10Minutes
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _15Minutes
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _30Minutes
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _1Hour
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _2Hours
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _4Hours
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _Daily
            = new ConcurrentDictionary<DateTime, T>();
        private ConcurrentDictionary<DateTime, T> _Weekly
            = new ConcurrentDictionary<DateTime, T>();

        #endregion
        #region Private definitions

        private static readonly TimeSpan Minute;
        private static readonly TimeSpan Minutes_5;
        private static readonly TimeSpan Minutes_10;
        private static readonly TimeSpan Minutes_15;
        private static readonly TimeSpan Minutes_30;
        private static readonly TimeSpan Hour;
        private static readonly TimeSpan Hours_2;
        private static readonly TimeSpan Hours_4;
        private static readonly TimeSpan Day;
        private static readonly TimeSpan Week;

        #endregion
        #region Private functions

        /// <summary>
        /// The result keeps year, month, day and hour and drops seconds and milliseconds. Like
        /// every new DateTime built here it has Unspecified Kind, whatever the input's Kind was.
        /// </summary>
        private static DateTime NormalizeByTimeFrame(DateTime a, int minutes)
        {
            DateTime result;

            // An interval of 1 or less, including zero or negative values, returns the start of
            // the minute and never divides by the interval.
            if (minutes <= 1)
                return new DateTime(a.Year, a.Month, a.Day, a.Hour, a.Minute, 0, 0);

            double val = minutes;
            // The minute is floored to a multiple of the interval, for example minute 47 with 15
            // gives floor(3.13)*15 = 45. An interval that does not divide 60, such as 25, gives
            // buckets at :00, :25 and :50 that restart every hour.
            int mins = (int)(Math.Floor(a.Minute / val) * val);

            if (mins >= 60)
                result = new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0, 0).AddHours(1);
            else
                result = new DateTime(a.Year, a.Month, a.Day, a.Hour, mins, 0, 0);

            return result;
        }

        /// <summary>
        /// Returns the start of the interval of the given number of hours that contains the given time
        /// </summary>
        /// <param name="a">A given time</param>
        /// <param name="hours">Length of the interval in hours</param>
        private static DateTime GetFirstPeriodOfHours(DateTime a, int hours)
        {
            DateTime result;

            // An interval of 1 or less returns the top of the hour and avoids dividing by zero.
            if (hours <= 1)
                return new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0, 0);

            double val = hours;
            // Blocks are aligned to midnight, for example hour 10 with 4 gives floor(2.5)*4 = 8,
            // so the key is 08:00. An interval such as 5 gives blocks starting at 0, 5, 10, 15 and
            // 20, and the last block ends at midnight.
            int hour = (int)(Math.Floor(a.Hour / val) * val);

            if (hour >= 24)
                result = new DateTime(a.Year, a.Month, a.Day, 0, 0, 0, 0).AddDays(1);
            else
                result = new DateTime(a.Year, a.Month, a.Day, hour, 0, 0, 0);

            return result;
        }

        /// <summary>
        /// Midnight of the same calendar date, with Unspecified Kind.
        /// </summary>
        private static DateTime GetFirstPeriodOfDay(DateTime a)
        {
            return new DateTime(a.Year, a.Month, a.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// The date moves forward, never back, to the Friday on or after it. For example, a
        /// Wednesday maps to two days later, a Friday to itself and a Saturday to six days later. A
        /// week therefore runs Saturday to Friday and is keyed by its closing Friday.
        /// </summary>
        private static DateTime GetFirstPeriodOfWeek(DateTime a)
        {
            DateTime result;

            result = new DateTime(a.Year, a.Month, a.Day, 0, 0, 0, 0);

            // The loop runs at most six times, because some day within seven consecutive dates is
            // a Friday.
            while (result.DayOfWeek != DayOfWeek.Friday)
                result = result.AddDays(1);

            return result;
        }

        /// <summary>
        /// With 501 entries and a limit of 500, the single earliest key is removed. The loop counts
        /// the sorted snapshot, not the live dictionary, so keys added by another thread during the
        /// trim are neither counted nor removed.
        /// </summary>
        private static void Clean(ref ConcurrentDictionary<DateTime, T> a)
        {
            if (a == null ||
                a.Count <= MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
                return;

            List<DateTime> keys = a.Keys.ToList();

            keys.Sort();

            while (keys.Count > MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
            {
                DateTime val = keys[0];
                T removed;
                a.TryRemove(val, out removed);
                keys.RemoveAt(0);
            }
        }

        #endregion
        #region Save - Load

        /// <summary>
        /// Record layout: Int32 count, then for each entry in ascending key order an Int64 tick
        /// count and a double. A null or empty dictionary still writes a count of 0 so the reader
        /// consumes exactly one Int32. A null writer writes nothing at all.
        /// </summary>
        private static void Save(BinaryWriter bw, ConcurrentDictionary<DateTime, double> data)
        {
            if (bw == null)
                return;

            if (data == null || data.Count < 1)
            {
                bw.Write(0);
                return;
            }

            // Copying first takes one snapshot, so the count written matches the number of records
            // that follow even if the source changes meanwhile.
            var history = new Dictionary<DateTime, double>(data);
            bw.Write(history.Count);

            foreach (var item in history.OrderBy(v => v.Key))
            {
                bw.Write(item.Key.Ticks);
                bw.Write(item.Value);
            }
        }

        /// <summary>
        /// Each record is the ticks followed by six doubles in the order Delta, Gamma, Theta, Vega,
        /// Rho, Underlying. A null value becomes six NaNs so records keep a fixed length, and
        /// LoadGreeksHistory reads them back as an object with NaN fields, not as null.
        /// </summary>
        private static void Save(BinaryWriter bw, ConcurrentDictionary<DateTime, GreeksComposition> data)
        {
            if (bw == null)
                return;

            if (data == null || data.Count < 1)
            {
                bw.Write(0);
                return;
            }

            var history = new Dictionary<DateTime, GreeksComposition>(data);
            bw.Write(history.Count);

            foreach (var item in history.OrderBy(kvp => kvp.Key))
            {
                bw.Write(item.Key.Ticks);

                if (item.Value != null)
                {
                    GreeksComposition comp = item.Value;
                    bw.Write(comp.Delta);
                    bw.Write(comp.Gamma);
                    bw.Write(comp.Theta);
                    bw.Write(comp.Vega);
                    bw.Write(comp.Rho);
                    bw.Write(comp.Underlying);
                }
                else
                {
                    bw.Write(double.NaN);
                    bw.Write(double.NaN);
                    bw.Write(double.NaN);
                    bw.Write(double.NaN);
                    bw.Write(double.NaN);
                    bw.Write(double.NaN);
                }
            }
        }

        /// <summary>
        /// A null value still writes a record through WriteDefaults, so ReadState on the reading
        /// side consumes the same number of bytes for every entry.
        /// </summary>
        private static void Save(BinaryWriter bw, ConcurrentDictionary<DateTime, PortfolioHistoryData> data)
        {
            if (bw == null)
                return;

            if (data == null || data.Count < 1)
            {
                bw.Write(0);
                return;
            }

            var history = new Dictionary<DateTime, PortfolioHistoryData>(data);
            bw.Write(history.Count);

            foreach (var item in history.OrderBy(kvp => kvp.Key))
            {
                bw.Write(item.Key.Ticks);

                if (item.Value == null)
                    PortfolioHistoryData.WriteDefaults(bw);
                else
                    item.Value.WriteState(bw);
            }
        }

        /// <summary>
        /// Null values are passed straight to WritePortfolioHedgeHistoryData, which decides how
        /// they are encoded.
        /// </summary>
        private static void Save(BinaryWriter bw, ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> data)
        {
            if (bw == null)
                return;

            if (data == null || data.Count < 1)
            {
                bw.Write(0);
                return;
            }

            var history = new Dictionary<DateTime, PortfolioHedgeHistoryData>(data);
            bw.Write(history.Count);

            foreach (var item in history.OrderBy(v => v.Key))
            {
                bw.Write(item.Key.Ticks);
                galdaLio.Serialization.SerializationSupport.WritePortfolioHedgeHistoryData(bw, item.Value);
            }
        }

        /// <summary>
        /// Entries whose time is at or after UtcNow plus offset are dropped. For example, an offset
        /// of one hour keeps everything before an hour from now. A count of zero or less returns an
        /// empty dictionary.
        /// </summary>
        private static ConcurrentDictionary<DateTime, double> LoadDoubleHistory(BinaryReader br, int version, TimeSpan offset)
        {
            DateTime limit = DateTime.UtcNow.Add(offset);

            var result = new ConcurrentDictionary<DateTime, double>();
            int count = br.ReadInt32();

            if (count < 1)
                return result;

            for (int i = 0; i < count; i++)
            {
                // The key is rebuilt from raw ticks with Unspecified Kind and is compared to the
                // UTC limit by ticks alone.
                DateTime time = new DateTime(br.ReadInt64());
                double value = br.ReadDouble();

                // The value is always read before this filter, so skipped records still advance
                // the stream and the next record starts in the right place.
                if (time < limit)
                    result.AddOrUpdate(time, value, (d, v) => { return value; });
            }

            return result;
        }

        private static ConcurrentDictionary<DateTime, GreeksComposition> LoadGreeksHistory(BinaryReader br, int version, TimeSpan offset)
        {
            DateTime limit = DateTime.UtcNow.Add(offset);

            var result = new ConcurrentDictionary<DateTime, GreeksComposition>();
            int count = br.ReadInt32();

            if (count < 1)
                return result;

            for (int i = 0; i < count; i++)
            {
                DateTime time = new DateTime(br.ReadInt64());
                // Fields are read in the same order the Greeks Save overload writes them.
                GreeksComposition greeks = new GreeksComposition()
                {
                    Delta = br.ReadDouble(),
                    Gamma = br.ReadDouble(),
                    Theta = br.ReadDouble(),
                    Vega = br.ReadDouble(),
                    Rho = br.ReadDouble(),
                    Underlying = br.ReadDouble()
                };

                if (time < limit)
                    result.AddOrUpdate(time, greeks, (d, v) => { return greeks; });
            }

            return result;
        }

        private static ConcurrentDictionary<DateTime, PortfolioHistoryData> LoadPortfolioHistory(BinaryReader br, int version, TimeSpan offset)
        {
            DateTime limit = DateTime.UtcNow.Add(offset);

            var result = new ConcurrentDictionary<DateTime, PortfolioHistoryData>();
            int count = br.ReadInt32();

            if (count < 1)
                return result;

            for (int i = 0; i < count; i++)
            {
                DateTime time = new DateTime(br.ReadInt64());
                // ReadState receives the version, so the record format can depend on it. A null
                // result is dropped only after its bytes have been consumed.
                PortfolioHistoryData history = PortfolioHistoryData.ReadState(br, version);

                if (history != null && time < limit)
                    result.AddOrUpdate(time, history, (d, v) => { return history; });
            }

            return result;
        }

        private static ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> LoadHedgeHistory(BinaryReader br, int version, TimeSpan offset)
        {
            DateTime limit = DateTime.UtcNow.Add(offset);

            var result = new ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData>();
            int count = br.ReadInt32();

            if (count < 1)
                return result;

            for (int i = 0; i < count; i++)
            {
                DateTime time = new DateTime(br.ReadInt64());

                // A record that throws while being read is skipped silently, and the loop goes on
                // reading from wherever the reader's position was left.
                try
                {
                    PortfolioHedgeHistoryData history = galdaLio.Serialization.SerializationSupport.ReadPortfolioHedgeHistoryData(br);

                    if (history != null && time < limit)
                        result.AddOrUpdate(time, history, (d, v) => { return history; });
                }
                catch
                {
                }
            }

            return result;
        }

        #endregion
    }
}
