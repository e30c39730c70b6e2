/*
 * Bar stores one open-high-low-close-volume record, with tick count, in the inherited m_data and
 * overrides every getter and setter so each read or write happens inside a lock on a per-instance
 * object. GetValues and SetValues move all fields under one lock, so readers see a single, whole
 * update. CompressBars merges a list of bars into longer bars, by week, by calendar month or by a
 * fixed number of seconds. SaveBinaryWriter and ReadBinaryReader turn one bar into a fixed binary
 * record and back; the record starts with a magic number and a format version.
 */
#region "Imports"

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

#endregion

namespace DataFeed
{
    /// <summary>
    /// Describe a single open-high-low-close-volume (OHLCV) bar (**bee** internal format).
    /// </summary>
    public class Bar : BarInterface
    {
        /// <summary>
        /// Written as the first Int32 of every saved record; ReadBinaryReader returns null when a
        /// stream does not start with this value.
        /// </summary>
        internal const int MAGIC_NUMBER = 151117211;

        /// <summary>Open interest at the bar, where the feed gives one (read by the composite chart sources).</summary>
        public double OpenInterest { get; set; }

        #region "Protobuf support"

        /// <summary>
        /// Only forwards to the protected virtual, so overrides further down the chain run when
        /// this hook is invoked.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            INT_ProtoBeforeDeserialization();
        }

        protected override void INT_ProtoBeforeDeserialization()
        {
            base.INT_ProtoBeforeDeserialization();
            // The lock object is rebuilt here because an object created without running its
            // constructor never runs field initializers; locker would then be null, and every
            // lock(locker) below would throw ArgumentNullException.
            locker = new object();
        }
        #endregion

        /// <summary>
        /// Excluded from serialization, so it must be recreated after deserialization; every
        /// overridden accessor in this class locks on it.
        /// </summary>
        [NonSerialized] private object locker = new object();

        public Bar(DateTime dtDate, double dOpen, double dHigh, double dLow, double dClose, double lVolume) : base(dtDate, dOpen, dHigh, dLow, dClose, lVolume)
        {
        }

        public Bar(DateTime dtDate, double dOpen, double dHigh, double dLow, double dClose, double lVolume, long lTickCount) : base(dtDate, dOpen, dHigh, dLow, dClose, lVolume, lTickCount)
        {
        }

        public Bar(BarInterface src) : base(src)
        {
        }

        /// <inheritdoc />
        public Bar(Bar src) : base(src)
        {
        }


        /// <inheritdoc />
        public override BarInterface Clone()
        {
            // The snapshot is taken under the lock, so a concurrent SetValues cannot give a copy
            // with fields from two different updates; the clone gets its own new lock object.
            lock (locker)
            {
                return new Bar(m_data.Date, m_data.Open, m_data.High, m_data.Low, m_data.Close, m_data.Volume, m_data.TickCount);
            }
        }

        /// <inheritdoc />
        public override void GetValues(out DateTime dt, out double open, out double high, out double low, out double close, out double volume)
        {
            // All six fields are read in one lock, so they come from the same update, unlike
            // separate property reads, which another thread can interleave with a SetValues.
            lock (locker)
            {
                dt = m_data.Date;
                open = m_data.Open;
                high = m_data.High;
                low = m_data.Low;
                close = m_data.Close;
                volume = m_data.Volume;
            }
        }

        /// <inheritdoc />
        public override void GetValues(out DateTime dt, out double open, out double high, out double low, out double close, out double volume,
            out long tickCount)
        {
            lock (locker)
            {
                dt = m_data.Date;
                open = m_data.Open;
                high = m_data.High;
                low = m_data.Low;
                close = m_data.Close;
                volume = m_data.Volume;
                tickCount = m_data.TickCount;
            }
        }

        /// <inheritdoc />
        public override void SetValues(DateTime dt, double open, double high, double low, double close, double volume)
        {
            // All fields change under one lock, so GetValues never sees a half-written bar; the
            // values are stored as given, and nothing checks that High is at least Low.
            lock (locker)
            {
                m_data.Date = dt;
                m_data.Open = open;
                m_data.High = high;
                m_data.Low = low;
                m_data.Close = close;
                m_data.Volume = volume;
            }
        }

        /// <inheritdoc />
        public override void SetValues(DateTime dt, double open, double high, double low, double close, double volume, long tickCount)
        {
            lock (locker)
            {
                m_data.Date = dt;
                m_data.Open = open;
                m_data.High = high;
                m_data.Low = low;
                m_data.Close = close;
                m_data.Volume = volume;
                m_data.TickCount = tickCount;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void GetHighLow(out double high, out double low)
        {
            // High and low are read together under one lock, so the pair stays consistent.
            lock (locker)
            {
                high = m_data.High;
                low = m_data.Low;
            }
        }

        #region "INT_ methods"

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override DateTime GetDate()
        {
            // Each single-field accessor takes the lock on its own, so reading several properties
            // one by one can mix values from different SetValues calls; use GetValues when the
            // fields must match.
            lock (locker)
            {
                return m_data.Date;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override double GetOpen()
        {
            lock (locker)
            {
                return m_data.Open;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override double GetHigh()
        {
            lock (locker)
            {
                return m_data.High;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override double GetLow()
        {
            lock (locker)
            {
                return m_data.Low;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override double GetClose()
        {
            lock (locker)
            {
                return m_data.Close;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override double GetVolume()
        {
            lock (locker)
            {
                return m_data.Volume;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override long GetTickCount()
        {
            lock (locker)
            {
                return m_data.TickCount;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetDate(DateTime dt)
        {
            lock (locker)
            {
                m_data.Date = dt;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetOpen(double o)
        {
            lock (locker)
            {
                m_data.Open = o;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetHigh(double h)
        {
            lock (locker)
            {
                m_data.High = h;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetLow(double l)
        {
            lock (locker)
            {
                m_data.Low = l;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetClose(double c)
        {
            lock (locker)
            {
                m_data.Close = c;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetVolume(double v)
        {
            lock (locker)
            {
                m_data.Volume = v;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetTickCount(long t)
        {
            lock (locker)
            {
                m_data.TickCount = t;
            }
        }
        #endregion

        /// <inheritdoc />
        /// <seealso cref="T:DataFeed.BarInterface" />
        public int CompareTo(object obj)
        {
            // A null argument and any object that is not a Bar both return 1, so this bar sorts
            // after them; two Bars compare by Date alone, so bars with equal dates compare as
            // equal whatever their prices.
            switch (obj)
            {
                case null:
                    return 1;

                case Bar _:
                    return Date.CompareTo(((Bar) obj).Date);
            }

            return 1;
        }

        #region Bar methods

        /// <summary>
        /// Given an array of smaller duration bars, compress them into a larger duration
        /// </summary>
        /// <param name="BaseBars">A list of bars that are all the same duration</param>
        /// <param name="Periodicity">The number of seconds that describes what the final frequency of the bars will be</param>
        public static List<Bar> CompressBars(List<Bar> BaseBars, int Periodicity)
        {
            // A null list gives null back.
            if (BaseBars == null)
                return null;

            // An empty list is returned as the same instance, not a new list; from here on, the
            // caller's list is sorted in place.
            if (BaseBars.Count < 1)
                return BaseBars;

            // Sort these bars just to be sure we have them in order
            BaseBars.Sort();

            List<Bar> CompressedBars = new List<Bar>();

            // 604800 seconds is 7 × 86400, one week. Bars are grouped by the start date of their
            // week under the current culture's FirstDayOfWeek, so the grouping can
            // change with the thread culture.
            if (Periodicity == 604800)
            {
                // The first bar is copied, so merging never changes the input bars. The week start
                // is found by stepping back to the culture's first day of the week: with Sunday
                // first, a Wednesday bar gives (3 - 0 + 7) % 7 = 3 and moves back three days; with
                // Monday first, a Sunday bar gives (0 - 1 + 7) % 7 = 6 and moves back to the
                // Monday before.
                Bar bar1 = new Bar(BaseBars[0]);
                DateTimeFormatInfo formatInfo = DateTimeFormatInfo.CurrentInfo;
                Calendar calendar = formatInfo.Calendar;
                var num1 = bar1.Date.Date.AddDays(-(((int)bar1.Date.DayOfWeek - (int)formatInfo.FirstDayOfWeek + 7) % 7));
                for (var index = 1; index < BaseBars.Count; ++index)
                {
                    var bar2 = BaseBars[index];
                    // Null entries after the first are skipped, and no group is cut for them.
                    if (bar2 == null)
                        continue;

                    var num2 = bar2.Date.Date.AddDays(-(((int)bar2.Date.DayOfWeek - (int)formatInfo.FirstDayOfWeek + 7) % 7));
                    // A different week start closes the group being built and starts a new copy
                    // from this bar.
                    if (num2 != num1)
                    {
                        CompressedBars.Add(bar1);
                        bar1 = new Bar(bar2);
                        num1 = num2;
                    }
                    else
                    {
                        // Within a group, the high is the maximum, the low is the minimum, and
                        // volume and tick count are summed; the open stays the first bar's.
                        var num3 = Math.Max(bar1.High, bar2.High);
                        var num4 = Math.Min(bar1.Low, bar2.Low);
                        var num5 = bar1.Volume + bar2.Volume;
                        var num6 = bar1.TickCount + bar2.TickCount;
                        bar1.Volume = num5;
                        bar1.TickCount = num6;
                        bar1.High = num3;
                        bar1.Low = num4;
                    }

                    // Close and date always take the latest bar's values, so a weekly bar is
                    // stamped with its last bar's time, not with the week start; on a new group
                    // this only reassigns the copy's own values.
                    bar1.Close = bar2.Close;
                    bar1.Date = bar2.Date;
                }

                CompressedBars.Add(bar1);

                return CompressedBars;
            }

            // Any period of at least 2592000 seconds (30 × 86400) groups by month. Only the Month
            // number is compared, not the year, so next bars from the same month of two different
            // years, with nothing between them, join one group.
            if (Periodicity >= 2592000)
            {
                Bar bar = new Bar(BaseBars[0]);
                int c = bar.Date.Month;
                for (int i = 1; i < BaseBars.Count; i++)
                {
                    Bar bb = BaseBars[i];
                    if (bb == null)
                        continue;

                    int d = bb.Date.Month;
                    // Same break-and-start rule as the weekly branch, keyed on the month number.
                    if (d != c)
                    {
                        CompressedBars.Add(bar);
                        bar = new Bar(bb);
                        c = d;
                    }
                    else
                    {
                        // Merged the same way as in the weekly branch: max high, min low, summed
                        // volume and tick count.
                        var z = Math.Max(bar.High, bb.High);
                        var low = Math.Min(bar.Low, bb.Low);
                        var v = bar.Volume + bb.Volume;
                        var tc = bar.TickCount + bb.TickCount;
                        bar.Volume = v;
                        bar.TickCount = tc;
                        bar.High = z;
                        bar.Low = low;
                    }

                    // The monthly bar also ends up stamped with its last bar's date.
                    bar.Close = bb.Close;
                    bar.Date = bb.Date;
                }

                CompressedBars.Add(bar);

                return CompressedBars;
            }

            // Fixed-length branch: bd is the first boundary. With Periodicity 300 and a first bar
            // at 09:30:00, bd is 09:35:00; bars from 09:31 to 09:34 merge into the first bar, and
            // a bar at or after 09:35 starts a new one.
            Bar b = new Bar(BaseBars[0]);
            CompressedBars.Add(b);
            DateTime bd = b.Date.AddSeconds(Periodicity);

            for (int i = 1; i < BaseBars.Count; i++)
            {
                Bar bb = BaseBars[i];
                if (bb.Date >= bd)
                {
                    b = new Bar(bb);
                    CompressedBars.Add(b);
                    // If the boundary and the new bar fall on different days, say bd at 16:05
                    // Monday and the bar at 09:30 Tuesday, the grid restarts from the bar and bd
                    // becomes 09:35 Tuesday. On the same day, bd steps forward in whole periods to
                    // stay on the grid: bd 09:35 with a bar at 09:47 steps to 09:40, 09:45, then
                    // 09:50.
                    if (bd.Date != b.Date.Date)
                    {
                        bd = b.Date.AddSeconds(Periodicity);
                    }
                    else
                    {
                        while (bd <= b.Date)
                            bd = bd.AddSeconds(Periodicity);
                    }
                    continue;
                }

                // High and low widen only when this bar goes beyond the running extremes.
                if (bb.High > b.High)
                {
                    b.High = bb.High;
                }
                if (bb.Low < b.Low)
                {
                    b.Low = bb.Low;
                }
                b.Close = bb.Close;
                // The running bar takes the latest close and date, and adds in volume and tick
                // count, so its time is that of its last merged bar.
                b.Date = bb.Date;
                b.Volume = b.Volume + bb.Volume;
                b.TickCount = b.TickCount + bb.TickCount;
            }

            // Only the final bar is adjusted. If it ends less than one period after the bar before
            // it, its date moves to that bar's date plus Periodicity: prev at 09:39 and the last
            // bar at 09:42 with Periodicity 300 gives a span of 180, so the date becomes 09:44.
            if (CompressedBars.Count >= 2)
            {
                Bar prev = CompressedBars[CompressedBars.Count - 2];
                TimeSpan span = b.Date - prev.Date;
                if (span.TotalSeconds < Periodicity)
                    b.Date = prev.Date.AddSeconds(Periodicity);
            }

            return CompressedBars;
        }

        /// <summary>
        /// The record is built in a memory stream and handed to the writer in one call. A null
        /// writer returns with nothing written, and OpenInterest is not part of the record.
        /// </summary>
        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            // Member                      Size
            // Magic number                4
            // Version                     4
            // m_data.Date                 8    (ticks)
            // m_data.Open                 8
            // m_data.High                 8
            // m_data.Low                  8
            // m_data.Close                8
            // m_data.Volume               8
            // m_data.TickCount            8
            // ------
            // 64 bytes per bar

            if (bw == null) return;

            using (var ms = new MemoryStream())
            {
                using (var wr = new BinaryWriter(ms))
                {
                    // Write the magic number and the format version first
                    wr.Write(MAGIC_NUMBER);
                    // Format version 2; ReadBinaryReader reads the volume as Int64 for versions
                    // below 1 and as double otherwise, so both layouts are 64 bytes.
                    wr.Write(2);

                    // The fields are written under the lock, so the record holds one whole update.
                    lock (locker)
                    {
                        wr.Write(m_data.Date.Ticks);
                        wr.Write(m_data.Open);
                        wr.Write(m_data.High);
                        wr.Write(m_data.Low);
                        wr.Write(m_data.Close);

                        wr.Write(m_data.Volume);
                        wr.Write(m_data.TickCount);
                    }

                    // Write the data as a single compound write operation
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// Loads a bar from a binary file store.
        /// </summary>
        /// <param name="ms">Memory stream that was read from the binary file store.</param>
        internal static Bar ReadBinaryReader(MemoryStream ms)
        {
            // Rebuilds a Bar from a record that SaveBinaryWriter wrote, checking the magic number
            // before reading any field.
            DateTime m_dDate;
            double m_dOpen, m_dHigh, m_dLow, m_dClose;
            long m_lTickCount;

            if (ms == null) return null;

            // Rewinds first, so the caller's stream position does not matter.
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            // Disposing this BinaryReader also closes the caller's MemoryStream, on every path out
            // of the block, including a null return.
            using (var rd = new BinaryReader(ms))
            {
                // A wrong magic number gives null; a stream that ends too early throws
                // EndOfStreamException instead.
                if (rd.ReadInt32() != MAGIC_NUMBER)
                    return null;

                // The version decides only how the volume field is read.
                int n = rd.ReadInt32();
                m_dDate = new DateTime(rd.ReadInt64());

                m_dOpen = rd.ReadDouble();
                m_dHigh = rd.ReadDouble();
                m_dLow = rd.ReadDouble();
                m_dClose = rd.ReadDouble();
                double m_dVolume;

                // Old records (version 0) store volume as a 64-bit integer, which is widened to
                // double here.
                if (n < 1)
                    m_dVolume = rd.ReadInt64();
                else
                    m_dVolume = rd.ReadDouble();

                m_lTickCount = rd.ReadInt64();
                // The bar comes back with its default OpenInterest, since the record does not
                // store it.
                return new Bar(m_dDate, m_dOpen, m_dHigh, m_dLow, m_dClose, m_dVolume, m_lTickCount);
            }
        }

        #endregion
    }
}
