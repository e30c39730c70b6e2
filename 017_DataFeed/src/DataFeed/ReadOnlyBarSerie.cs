/*
 * Holds a bar series whose contents are fixed after construction: the constructors fill the
 * inherited list, and each mutating override returns at once, leaving the bars unchanged. Reads
 * hand out new lists in which each stored bar is wrapped in a new ReadOnlyBar, so changing a
 * returned list does not change the series itself. SaveBinaryWriter builds a format-3 record in a
 * memory stream, headed by MAGIC_NUMBER, and passes it to LoadSave.Write. ReadBinaryReader parses
 * such a stream back into a new series and also accepts earlier formats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using zalneBex;
using calneVo;
using System.Runtime.CompilerServices;

namespace DataFeed
{
    public class ReadOnlyBarSerie : BarSerieInterface
    {
        /// <summary>
        /// Header value written first by SaveBinaryWriter; ReadBinaryReader returns null if the
        /// stream does not begin with it.
        /// </summary>
        internal const int MAGIC_NUMBER = 82725051;

        /// <summary>
        /// Replaces a null bar list with an empty one, so later loops over m_list do not meet null.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (m_list == null)
            {
                m_list = new List<BarInterface>();
            }
        }

        public ReadOnlyBarSerie() : base()
        {
        }

        public ReadOnlyBarSerie(BarSerieInterface src) : base(src)
        {
        }

        public ReadOnlyBarSerie(ReadOnlyBarSerie src) : base(src)
        {
        }

        /// <summary>
        /// Wraps each bar of the source in a ReadOnlyBar and carries over its zero-price flag; a
        /// null source leaves the series as the base default constructor set it up.
        /// </summary>
        public ReadOnlyBarSerie(BarSerie src)
        {
            if (src != null)
            {
                foreach (var b in src.GetItems())
                {
                    ReadOnlyBar r = new ReadOnlyBar(b);
                    m_list.Add(r);
                }
                m_zeroIsValidPrice.Value = src.ZeroIsValidPrice;
            }
        }

        public ReadOnlyBarSerie(List<BarInterface> bars)
        {
            // Calls the base SetFromList directly, because this class's override ignores its
            // input.
            if (bars != null)
                base.SetFromList(bars);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void SetFromList(List<BarInterface> bars)
        {
            // Does nothing, so callers cannot replace the bars after construction; Truncate,
            // EditLast, Append and Clear below behave the same way.
            return;
        }

        /// <summary>
        /// Builds a new list with one ReadOnlyBar per stored bar, the same result as GetItems().
        /// </summary>
        public override List<BarInterface> GetList()
        {
            List<BarInterface> list = new List<BarInterface>();
            foreach (var b in m_list)
            {
                ReadOnlyBar tmp = new ReadOnlyBar(b);
                list.Add(tmp);
            }
            return list;
        }

        public override List<BarInterface>Tail(int numBars)
        {
            // Non-positive counts give null here, while GetItems(count) gives an empty list for
            // the same input.
            if (numBars <= 0)
                return null;

            List<BarInterface> tail = new List<BarInterface>();
            int cnt = m_list.Count - numBars;
            // Asking for more bars than exist returns them all: 5 bars and numBars 8 give cnt -3,
            // clamped to 0.
            if (cnt < 0)
                cnt = 0;
            for (int i = cnt; i < m_list.Count; i++)
            {
                var b = new ReadOnlyBar(m_list[i]);
                tail.Add(b);
            }
            return tail;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Truncate(int numBars)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void EditLast(DateTime dt, double open, double high, double low, double close, double volume)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void EditLast(BarInterface b)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Append(DateTime dt, double open, double high, double low, double close, double volume)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Append(List<BarInterface> b)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Append(BarInterface b)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Clear()
        {
            return;
        }

        public override List<BarInterface> GetItems()
        {
            var tmp = new List<BarInterface>();
            foreach (var b in m_list)
            {
                ReadOnlyBar x = new ReadOnlyBar(b);
                tmp.Add(x);
            }
            return tmp;
        }

        public override List<BarInterface> GetItems(int count)
        {
            var tmp = new List<BarInterface>();
            int cnt = m_list.Count;
            // This gives the last count bars when there are enough. For example, 10 bars and
            // count 3 gives a start of 7, so indices 7 to 9 come back.
            int start = cnt - count;
            if (start < 0)
                start = 0;
            for (int i = start; i < cnt; i++)
            {
                ReadOnlyBar b = new ReadOnlyBar(m_list[i]);
                tmp.Add(b);
            }
            return tmp;
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter tmpbw = new BinaryWriter(ms))
                {
                    tmpbw.Write(MAGIC_NUMBER);
                    // Format number; ReadBinaryReader uses it to decide how volume is read and
                    // whether the zero-price flag follows the bars.
                    tmpbw.Write(3);

                    // A bar built from null supplies the values written for null entries, so every
                    // slot has the same fixed width and the written count matches the number of
                    // slots.
                    ReadOnlyBar quoteBlank = new ReadOnlyBar((ReadOnlyBar)null);
                    int cnt = Count;
                    tmpbw.Write(cnt);
                    if (cnt > 0)
                    {
                        // Each bar takes 56 bytes: date ticks as Int64, five doubles, then the
                        // tick count as Int64.
                        foreach (var q in m_list)
                        {
                            if (q == null)
                            {
                                tmpbw.Write(quoteBlank.Date.Ticks);
                                tmpbw.Write(quoteBlank.Open);
                                tmpbw.Write(quoteBlank.High);
                                tmpbw.Write(quoteBlank.Low);
                                tmpbw.Write(quoteBlank.Close);
                                tmpbw.Write(quoteBlank.Volume);
                                tmpbw.Write(quoteBlank.TickCount);
                                continue;
                            }

                            DateTime date;
                            double open, high, low, close, volume;
                            long tickCount;
                            q.GetValues(out date, out open, out high, out low, out close, out volume, out tickCount);
                            tmpbw.Write(date.Ticks);
                            tmpbw.Write(open);
                            tmpbw.Write(high);
                            tmpbw.Write(low);
                            tmpbw.Write(close);
                            tmpbw.Write(volume);
                            tmpbw.Write(tickCount);
                        }
                    }
                    // The flag goes after all bars, which is where ReadBinaryReader looks for it
                    // in formats above 2.
                    tmpbw.Write(m_zeroIsValidPrice.Value);
                    // ms holds the whole record at this point; it is handed over before the using
                    // block disposes the inner writer and with it ms.
                    LoadSave.Write(bw, ms);
                }
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }

        internal static ReadOnlyBarSerie ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;

            // Rewinds so parsing starts at the header whatever position the stream was left at.
            ms.Seek(0, SeekOrigin.Begin);
            // Disposing the reader also closes ms, so the caller cannot reuse the stream after
            // this call.
            using (BinaryReader br = new BinaryReader(ms))
            {
                if (br.ReadInt32() != MAGIC_NUMBER)
                    return null;
                int format = br.ReadInt32();

                ReadOnlyBarSerie serie = new ReadOnlyBarSerie();
                int cnt = br.ReadInt32();
                for (int i = 0; i < cnt; i++)
                {
                    DateTime time = new DateTime(br.ReadInt64());
                    double open = br.ReadDouble();
                    double high = br.ReadDouble();
                    double low = br.ReadDouble();
                    double close = br.ReadDouble();
                    double temp = 0;
                    // Formats 0 and 1 stored volume as Int64, later ones as a double; either way
                    // it ends up as a double in the bar.
                    if (format < 2)
                        temp = br.ReadInt64();
                    else
                        temp = br.ReadDouble();
                    long tickCount = br.ReadInt64();
                    ReadOnlyBar q = new ReadOnlyBar(time, open, high, low, close, temp, tickCount);
                    serie.m_list.Add(q);
                }
                // Only format 3 and above carry the zero-price flag; for older data the flag stays
                // as the new series set it.
                if (format > 2)
                    serie.m_zeroIsValidPrice.Value = br.ReadBoolean();
                return serie;
            }
        }
    }
}
