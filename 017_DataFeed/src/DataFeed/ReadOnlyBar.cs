/*
 * Holds a bar whose values are fixed at construction and can be written to and read from a binary
 * form. The getters read through the base class's Get methods. Every setter and SetValues overload
 * is a no-op, so changes are silently ignored. Clone returns a mutable Bar copy. SaveBinaryWriter
 * and ReadBinaryReader share one record layout: a magic number, a version, the date ticks, four
 * prices, the volume and the tick count.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;

using calneVo;

namespace DataFeed
{
	public class ReadOnlyBar : BarInterface
    {
        /// <summary>
        /// Written first in each record and checked on read; a stream that starts with any other
        /// value is rejected.
        /// </summary>
        internal const int MAGIC_NUMBER = 109013006;

        public override DateTime Date
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetDate(); }
        }

        public override double Open
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetOpen(); }
        }

        public override double High
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetHigh(); }
        }

        public override double Low
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetLow(); }
        }

        public override double Close
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetClose(); }
        }

        public override double Volume
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetVolume(); }
        }

        public override long TickCount
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return GetTickCount(); }
        }

        public ReadOnlyBar(DateTime dtDate, double dOpen, double dHigh, double dLow, double dClose, double lVolume)
            : base(dtDate, dOpen, dHigh, dLow, dClose, lVolume) { }

        public ReadOnlyBar(DateTime dtDate, double dOpen, double dHigh, double dLow, double dClose, double lVolume, long lTickCount)
            : base(dtDate, dOpen, dHigh, dLow, dClose, lVolume, lTickCount) { }

        public ReadOnlyBar(ReadOnlyBar src) : base(src) { }
        public ReadOnlyBar(Bar src) : base(src) { }
        public ReadOnlyBar(BarInterface src) : base(src) { }

        /// <summary>
        /// Returns a mutable Bar rather than a ReadOnlyBar, with all seven values copied from
        /// m_data.
        /// </summary>
        public override BarInterface Clone()
        {
            return new Bar(m_data.Date, m_data.Open, m_data.High, m_data.Low, m_data.Close, m_data.Volume, m_data.TickCount);
        }

        /// <summary>
        /// Intentionally empty, which keeps the bar's values unchanged after construction; the same
        /// applies to each setter below.
        /// </summary>
        public override void SetValues(DateTime dt, double open, double high, double low, double close, double volume)
        {
        }

        public override void SetValues(DateTime dt, double open, double high, double low, double close, double volume, long tickCount)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetDate(DateTime dt) { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetOpen(double o) { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetHigh(double h) { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetLow(double l) { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetClose(double c) { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetVolume(double v) { }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void SetTickCount(long t) { }

        /// <summary>
        /// Orders bars by Date only. A null or non-ReadOnlyBar argument compares as greater-than,
        /// returning 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            var rh = obj as ReadOnlyBar;
            if      (rh == null) return 1;
            else
            {
                DateTime dt = this.Date;
                return dt.CompareTo(rh.Date);
            }
        }

		/// <summary>
		/// A null writer writes nothing. Otherwise the record is built in a separate memory buffer,
		/// then passed with bw to calneVo.LoadSave.Write.
		/// </summary>
		internal override void SaveBinaryWriter( BinaryWriter bw)
        {
            if (bw  == null) return;

            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter ser = new BinaryWriter(ms))
                {
                    ser.Write(MAGIC_NUMBER);
                    // Version 2 marks the volume as a double; the reader relies on this to choose
                    // how to decode volume.
                    ser.Write(2);
                    ser.Write(m_data.Date.Ticks);
                    ser.Write(m_data.Open);
                    ser.Write(m_data.High);
                    ser.Write(m_data.Low);
                    ser.Write(m_data.Close);
                    ser.Write(m_data.Volume);
                    ser.Write(m_data.TickCount);

                    calneVo.LoadSave.Write(bw, ms);
                }
            }
            finally              { ms.Dispose(); }
        }

        /// <summary>
        /// Rewinds ms before reading. It returns null on a null stream or a wrong magic number. A
        /// truncated stream makes the BinaryReader throw EndOfStreamException. Disposing the reader
        /// also closes ms.
        /// </summary>
        internal static ReadOnlyBar ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null) return null;
            ms.Seek(0, SeekOrigin.Begin);

            using (var binReader = new BinaryReader(ms))
            {
                if      (binReader.ReadInt32() != MAGIC_NUMBER) return null;

                int version = binReader.ReadInt32();
                DateTime dt = new DateTime(binReader.ReadInt64());

                double open  = binReader.ReadDouble();
                double high  = binReader.ReadDouble();
                double low   = binReader.ReadDouble();
                double close = binReader.ReadDouble();
                double volume = 0.0;

                // Version 2 and later store volume as a double. Earlier versions store it as a
                // 64-bit integer, which is converted to double here.
                if (version >= 2)
                {
                    volume = binReader.ReadDouble();
                }
                else
                {
                    volume = binReader.ReadInt64();
                }

                long tickCount = binReader.ReadInt64();

                return new ReadOnlyBar(dt, open, high, low, close, volume, tickCount);
            }
        }
    }
}
