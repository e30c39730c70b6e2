/*
 * Keeps an ordered, lock-protected list of price bars (date, open, high, low, close, volume, tick
 * count) and exposes it through overrides of BarSerieInterface. Most accessors take the private
 * locker before touching m_list, and many simply wrap the base implementation in that lock so base
 * logic runs under the same lock as appends and edits. Methods that return lists build new Bar
 * copies, while GetItem, GetLastItem and GetFirstItem hand out the stored instances themselves.
 * SaveBinaryWriter and ReadBinaryReader share one versioned binary record layout: magic number,
 * revision, bar count, seven fields per bar, then the zero-price flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using calneVo;

namespace DataFeed
{
    /// <summary>
    /// Methods treat the final list element as the newest bar, and GetIndexByDate's early break
    /// only gives a meaningful answer when dates ascend, so bars are expected to be appended in
    /// time order.
    /// </summary>
    public class BarSerie : BarSerieInterface
    {
        /// <summary>
        /// Written as the first Int32 of every binary record and compared on read; ReadBinaryReader
        /// returns null when it differs.
        /// </summary>
        internal const int MAGIC_NUMBER = 596492032;

        /// <summary>
        /// Number of bars in the data serie.
        /// </summary>
        public override int Count
        {
            get
            {
                int cnt = 0;
                // Reading under the lock gives a count that matches the list at one instant while
                // Append or Clear run on other threads.
                lock (locker)
                {
                    cnt = m_list.Count;
                }
                return cnt;
            }
        }

        /// <summary>
        /// Last Date Time in this data serie - entry with the latest datetime in this serie.
        /// </summary>
        public override System.DateTime LastBarDateTime
        {
            get
            {
                System.DateTime dtres;

                lock (locker)
                {
                    // Returns MinValue both when no list exists and when it is empty; otherwise
                    // the Date of the final element is used.
                    if (m_list == null || m_list.Count < 1)
                        dtres = System.DateTime.MinValue;
                    else
                    {
                        dtres = m_list[m_list.Count - 1].Date;
                    }
                }
                return dtres;
            }
        }

        /// <summary>
        /// Excluded from serialization, so it has to be recreated before a deserialized instance is
        /// used; ProtoBeforeDeserialization does that.
        /// </summary>
        [NonSerialized]
        object locker = new object();

        /// <summary>
        /// Protobuf-net reconstruct the lock.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            locker = new object();
        }

        /// <summary>
        /// Replaces a null m_list with an empty one so later accessors that dereference it do not
        /// fail.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if(m_list == null)
                m_list = new List<BarInterface>();
        }

        /// <summary>
        /// Hooks the standard serializer's deserializing event and runs the same lock reset as
        /// ProtoBeforeDeserialization.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        public BarSerie()
        {

        }

        public BarSerie(BarSerieInterface src)
            : base(src)
        {
        }

        /// <summary>
        /// Only the source lock is taken while copying. With deepCopy each entry is cloned through
        /// new Bar(bar); otherwise both series share the same bar instances, so an edit to a bar
        /// object through one is seen by the other. The zero-price flag is copied in both cases,
        /// and a null source returns without copying anything.
        /// </summary>
        public BarSerie(BarSerie src, bool deepCopy = false)
        {
            if (src == null)
                return;
            lock (src.locker)
            {
                if(deepCopy)
                    foreach(Bar bar in src.m_list) {
                        m_list.Add(new Bar(bar));
                    }
                else
                    m_list.AddRange(src.m_list);
                m_zeroIsValidPrice.Value = src.m_zeroIsValidPrice.Value;
            }
        }

        /// <summary>
        /// Goes through INT_SetFromList, so bars failing its date and price checks are dropped,
        /// unlike the List&lt;Bar&gt; overload.
        /// </summary>
        public BarSerie(List<BarInterface> bars)
        {
            INT_SetFromList(bars);
        }

        public BarSerie(List<Bar> bars)
        {
            SetFromList(bars);
        }

        /// <summary>
        /// Initialize with given list.
        /// </summary>
        /// <param name="bars"></param>
        public override void SetFromList(List<BarInterface> bars)
        {
            INT_SetFromList(bars);
        }

        /// <summary>
        /// Initialize with given Bar list.
        /// </summary>
        /// <param name="bars"></param>
        public void SetFromList(List<Bar> bars)
        {
            // Unlike the BarInterface overload there is no filtering: the list is cleared and
            // every bar reference is added, and a null argument leaves the current contents
            // untouched.
            if (bars == null)
                return;
            lock (locker)
            {
                m_list.Clear();
                m_list.AddRange(bars);
            }
        }

        /// <summary>
        /// Get deep copy of all bar items in the list.
        /// </summary>
        /// <returns></returns>
        public override List<BarInterface> GetList()
        {
            // Each entry is cloned, so callers can modify the returned bars without affecting the
            // serie.
            List<BarInterface> lst = new List<BarInterface>();
            lock (locker)
            {
                foreach (var o in m_list)
                {
                    Bar d = new Bar(o);
                    lst.Add(d);
                }
            }
            return lst;
        }

        /// <summary>
        /// Generates list of last bars (as required). Maintains order (so first item is the oldest).
        /// </summary>
        /// <param name="numBars">Number of bars.</param>
        /// <returns></returns>
        public override List<BarInterface> Tail(int numBars)
        {
            List<BarInterface> lst;
            int i, j, idx;

            // A non-positive count returns null rather than an empty list.
            if (numBars <= 0)
                return null;
            
            lst = new List<BarInterface>();
            lock (locker)
            {
                // The start index clamps at zero: with 10 bars, Tail(3) copies indices 7..9, while
                // Tail(25) copies all 10.
                i = m_list.Count - numBars;
                if (i < 0)
                    i = 0;
                for (j = 0, idx = i; idx < m_list.Count; idx++, j++)
                {
                    Bar bar = new Bar(m_list[idx]);
                    lst.Add(bar);
                }
            }
            return lst;
        }

        public List<Bar> GetBarList()
        {
            List<Bar> lst = new List<Bar>();
            lock (locker)
            {
                foreach (var o in m_list)
                {
                    Bar d = new Bar(o);
                    lst.Add(d);
                }
            }
            return lst;
        }

        /// <summary>
        /// Truncate the array to just last n bars.
        /// </summary>
        /// <param name="numBars"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Truncate(int numBars)
        {
            // Runs the base truncation under this serie's lock so it cannot interleave with
            // appends or reads.
            lock (locker)
                base.Truncate(numBars);
        }

        public override void EditLast(DateTime dt, double open, double high, double low, double close, double volume)
        {
            BarInterface f;
            int idx;

            // Modifies the last stored bar in place through SetValues, so anyone holding that
            // instance (from GetLastItem or a shallow copy) sees the new values. With an empty
            // list or a null last entry nothing changes.
            lock (locker)
            {
                idx = m_list.Count - 1;
                if (idx >= 0)
                {

                    f = m_list[idx];
                    if (f != null)
                    {
                        f.SetValues(dt, open, high, low, close, volume);
                        m_list[idx] = f;
                    }
                }
            }
        }

        public override void EditLast(BarInterface b)
        {
            lock (locker)
            {
                // With no bars the call is ignored rather than appending; otherwise the last slot
                // receives the caller's instance itself, not a copy.
                if (m_list.Count < 1)
                    return;
                m_list[m_list.Count - 1] = b;
            }
        }

        public override void Append(DateTime dt, double open, double high, double low, double close, double volume)
        {
            Bar b;

            lock (locker)
            {
                // A fresh Bar is built from the values, whereas the single-bar and list overloads
                // store the caller's instances.
                b = new Bar(dt, open, high, low, close, volume);
                m_list.Add(b);
            }
        }

        /// <summary>
        /// Append given bar list.
        /// </summary>
        /// <param name="b">Data for append.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Append(List<BarInterface> b)
        {
            // Stores the given references as they are; the date and price filter of
            // INT_SetFromList is not applied here.
            lock (locker)
                m_list.AddRange(b);
        }

        /// <summary>
        /// Append given bar.
        /// </summary>
        /// <param name="b">Data for append.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Append(BarInterface b)
        {
            lock (locker)
                m_list.Add(b);
        }

        /// <summary>
        /// Clear all data.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Clear()
        {
            lock (locker)
                m_list.Clear();
        }

        /// <summary>
        /// Get copy of arrays with data.
        /// </summary>
        /// <param name="maxBars"></param>
        /// <param name="arDate"></param>
        /// <param name="arOpen"></param>
        /// <param name="arHigh"></param>
        /// <param name="arLow"></param>
        /// <param name="arClose"></param>
        /// <param name="arVolume"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void GetArrays(int maxBars, ref double[] arDate, ref double[] arOpen, ref double[] arHigh, ref double[] arLow, ref double[] arClose, ref double[] arVolume)
        {
            // The base implementation reads m_list; wrapping it in the lock makes the copied
            // arrays a snapshot of one moment. The other GetArrays, GetClose, GetDate and
            // FindIndexByExactDate overrides follow the same pattern.
            lock (locker)
                base.GetArrays(maxBars, ref arDate, ref arOpen, ref arHigh, ref arLow, ref arClose, ref arVolume);
        }

        /// <summary>
        /// Get copy of arrays with data.
        /// </summary>
        /// <param name="maxBars"></param>
        /// <param name="arDate"></param>
        /// <param name="arOpen"></param>
        /// <param name="arHigh"></param>
        /// <param name="arLow"></param>
        /// <param name="arClose"></param>
        /// <param name="arVolume"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void GetArrays(int maxBars, ref double[] arDate, ref double[] arOpen, ref double[] arHigh, ref double[] arLow, ref double[] arClose, ref double[] arVolume, ref double[] arTicks)
        {
            lock (locker)
                base.GetArrays(maxBars, ref arDate, ref arOpen, ref arHigh, ref arLow, ref arClose, ref arVolume, ref arTicks);
        }

        /// <summary>
        /// Get copy of arrays with data.
        /// </summary>
        /// <param name="maxBars"></param>
        /// <param name="arDate"></param>
        /// <param name="arOpen"></param>
        /// <param name="arHigh"></param>
        /// <param name="arLow"></param>
        /// <param name="arClose"></param>
        /// <param name="arVolume"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void GetArrays(int maxBars, ref List<double> arDate, ref List<double> arOpen, ref List<double> arHigh, ref List<double> arLow, ref List<double> arClose, ref List<double> arVolume)
        {
            lock (locker)
                base.GetArrays(maxBars, ref arDate, ref arOpen, ref arHigh, ref arLow, ref arClose, ref arVolume);
        }

        /// <summary>
        /// Get array of close values. Probably last N bars.
        /// </summary>
        /// <param name="maxBars">Maximum data length. If lower than 1 then whole serie saved.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override double[] GetCloseAsArray(int maxBars)
        {
            double[] ret;
            lock (locker)
            {
                ret = base.GetCloseAsArray(maxBars);
            }
            return ret;
        }

        /// <summary>
        /// Get list of close values. Probably last N bars.
        /// </summary>
        /// <param name="maxBars">Maximum data length. If lower than 1 then whole serie saved.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override List<double> GetCloseAsList(int maxBars)
        {
            List<double> ret;
            lock (locker)
            {
                ret = base.GetCloseAsList(maxBars);
            }
            return ret;
        }

        /// <summary>
        /// Get array of datetime values.
        /// </summary>
        /// <param name="maxBars">If &lt; 0 then get all.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override System.DateTime[] GetDateAsArray(int maxBars)
        {
            System.DateTime[] ret;
            lock (locker)
            {
                ret = base.GetDateAsArray(maxBars);
            }
            return ret;
        }

        /// <summary>
        /// Get list of DateTime values.
        /// </summary>
        /// <param name="maxBars">If &lt; 0 then get all.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override List<System.DateTime> GetDateAsList(int maxBars)
        {
            // Returning from inside the lock still releases it, because lock expands to a
            // try/finally.
            lock (locker)
                return base.GetDateAsList(maxBars);
        }

        /// <summary>
        /// Gte all properties of given indexed bar.
        /// </summary>
        /// <param name="idx">Bar index.</param>
        /// <param name="dt">DateTime of bar.</param>
        /// <param name="open">Open price.</param>
        /// <param name="high">High price.</param>
        /// <param name="low">Low price.</param>
        /// <param name="close">Close price.</param>
        /// <param name="volume">Volume of bar.</param>
        public override void GetItem(int idx, out System.DateTime dt, out double open, out double high, out double low, out double close, out double volume)
        {
            BarInterface itm;

            // Outputs are set to defaults first, so a negative or out-of-range index or a null
            // entry yields MinValue and zeros instead of an exception.
            dt = System.DateTime.MinValue;
            open = high = low = close = volume = 0;
            // The negative check needs no lock; the upper bound is checked under the lock because
            // Count can change between calls.
            if (idx < 0)
                return;
            lock (locker)
            {
                if (idx >= m_list.Count)
                    return;
                itm = m_list[idx];
                if (itm != null)
                {
                    itm.GetValues(out dt, out open, out high, out low, out close, out volume);
                }
            }
        }

        public override void GetLastItem(out System.DateTime dt, out double open, out double high, out double low, out double close, out double volume)
        {
            int idx;
            BarInterface itm;

            // Same default-first pattern as the indexed overload: an empty serie or a null last
            // entry returns MinValue and zeros.
            dt = System.DateTime.MinValue;
            open = high = low = close = volume = 0;
            lock (locker)
            {
                idx = m_list.Count;
                if (idx < 1)
                    return;
                itm = m_list[idx - 1];
                if (itm != null)
                {
                    itm.GetValues(out dt, out open, out high, out low, out close, out volume);
                }
            }
        }

        /// <summary>
        /// Retrieve the lastly appended close value.
        /// </summary>
        /// <returns></returns>
        public override double GetLastPrice()
        {
            BarInterface itm;
            int idx;
            double closeprice;

            // An empty serie and a null last entry both give 0, which a caller cannot tell apart
            // from a real zero close.
            lock (locker)
            {
                idx = m_list.Count;
                if (idx < 1)
                    closeprice = 0;
                else
                {
                    itm = m_list[idx - 1];
                    if (itm == null)
                        closeprice = 0;
                    else
                        closeprice = itm.Close;
                }
            }
            return closeprice;
        }

        /// <summary>
        /// Retrieve the lastly appended item DateTime.
        /// </summary>
        /// <returns></returns>
        public override System.DateTime GetLastDateTime()
        {
            BarInterface itm;
            int idx;
            System.DateTime closedt;

            // MinValue marks both the empty case and a null last entry.
            lock (locker)
            {
                idx = m_list.Count;
                if (idx < 1)
                    closedt = System.DateTime.MinValue;
                else
                {
                    itm = m_list[idx - 1];
                    if (itm == null)
                        closedt = System.DateTime.MinValue;
                    else
                        closedt = itm.Date;
                }
            }
            return closedt;
        }

        /// <summary>
        /// Get bar instance from given index.
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public override BarInterface GetItem(int idx)
        {
            // Returns the stored instance, not a copy, so changes to it alter the serie; null
            // means the index is out of range.
            BarInterface itm;
            if (idx < 0 || idx >= m_list.Count)
                return null;
            lock (locker)
                itm = m_list[idx];
            return itm;
        }

        /// <summary>
        /// Get the last Bar instance.
        /// </summary>
        /// <returns></returns>
        public override BarInterface GetLastItem()
        {
            int idx;
            BarInterface itm;

            lock (locker)
            {
                idx = m_list.Count;
                if (idx < 1)
                    return null;
                itm = m_list[idx - 1];
            }
            return itm;
        }

        /// <summary>
        /// Get the last bar that has certain property. 
        /// </summary>
        /// <param name="predicate">Function that tells about bar property that should be found.</param>
        /// <returns></returns>
        public override BarInterface GetLastItem(Func<BarInterface, bool> predicate)
        {
            lock (locker)
            {
                // A null predicate matches any bar, giving the last element; the result is the
                // stored reference, or null when nothing matches.
                if (predicate == null)
                    return m_list.LastOrDefault();
                return m_list.LastOrDefault(b => predicate(b));
            }
        }

        /// <summary>
        /// Get the first bar instance.
        /// </summary>
        /// <returns></returns>
        public BarInterface GetFirstItem()
        {
            // Returns the stored first instance, or null when the serie is empty.
            BarInterface itm;

            lock (locker)
            {
                if (m_list.Count < 1)
                    return null;
                itm = m_list[0];
            }
            return itm;
        }

        /// <summary>
        /// Get the first Bar instance witch matches the predicate
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public BarInterface GetFirstItem(Func<BarInterface, bool> predicate)
        {
            // A null predicate returns the first element; the result is the stored instance, or
            // null when nothing matches.
            if (predicate == null)
                return m_list.FirstOrDefault();
            return m_list.FirstOrDefault(b => predicate(b));
        }

        /// <summary>
        /// Get direct list. Not thread safe!
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<BarInterface>GetListFastNOThreadSafe()
        {
            // Hands out m_list itself, so additions or removals through it change this serie
            // directly and bypass locker.
            return m_list;
        }

        /// <summary>
        /// Get deep copy of all items.
        /// </summary>
        /// <returns></returns>
        public override List<BarInterface> GetItems()
        {
            // Same cloning as GetList, giving an independent copy of every bar.
            List<BarInterface> lst;
            Bar f;

            lst = new List<BarInterface>();
            lock (locker)
            {
                foreach (BarInterface intf in m_list)
                {
                    f = new Bar(intf);
                    lst.Add(f);
                }
            }
            return lst;
        }

        /// <summary>
        /// Get deep copy of last n items.
        /// </summary>
        /// <returns></returns>
        public override List<BarInterface> GetItems(int count)
        {
            BarInterface f;
            List<BarInterface> lst;
            int idx, i, j;

            lst = new List<BarInterface>();
            lock (locker)
            {
                idx = m_list.Count;
                // This returns the last count bars when enough exist, e.g. 10 bars and count 3
                // gives indices 7..9, three bars.
                i = idx - count;
                // Clamping means a count larger than the serie returns every bar; a count of zero
                // or less makes i at least idx, so the loop is skipped and an empty list comes
                // back, unlike Tail which returns null.
                if (i < 0)
                    i = 0;
                for (j = 0; i < idx; j++, i++)
                {
                    f = new Bar(m_list[i]);
                    lst.Add(f);
                }
            }
            return lst;
        }

        /// <summary>
        /// Get bar index with given datetime.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public override int GetIndexByDate(System.DateTime dt)
        {
            int i;

            lock (locker)
            {
                // Starts at -1 and counts bars until the first one dated after dt, giving the
                // index of the last bar with Date <= dt. With daily bars on the 1st, 2nd and 3rd
                // and dt at noon on the 2nd, two bars are counted and i ends at 1; a dt before the
                // first bar or an empty serie gives -1, and a dt after every bar gives Count - 1.
                i = -1;
                foreach (BarInterface intf in m_list)
                {
                    if (intf.Date > dt)
                        break;
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Get the highest high and the lowest low price in given index range.
        /// </summary>
        /// <param name="startIdx"></param>
        /// <param name="endIdx"></param>
        /// <param name="highest"></param>
        /// <param name="lowest"></param>
        public override void GetHighestLowest(int startIdx, int endIdx, ref double highest, ref double lowest)
        {
            int i;
            double hi, lo;

            // NaN is the result whenever either index lies outside 0..Count-1; both ends of the
            // range are inclusive.
            highest = lowest = double.NaN;
            lock (locker)
            {
                if (startIdx < 0)
                    return;
                if (startIdx >= m_list.Count)
                    return;
                if (endIdx < 0)
                    return;
                if (endIdx >= m_list.Count)
                    return;

                // Starting from the infinities lets the first bar set both values; if startIdx is
                // greater than endIdx the loop never runs and these infinities are returned as
                // they are.
                highest = double.NegativeInfinity;
                lowest = double.PositiveInfinity;

                for(i = startIdx; i <= endIdx; i++)
                {
                    BarInterface itm = m_list[i];
                    hi = lo = 0;
                    itm.GetHighLow(out hi, out lo);
                    if (hi > highest)
                        highest = hi;
                    if (lo < lowest)
                        lowest = lo;
                }
            }
        }

        /// <summary>
        /// Find index with exactely same datetime.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public override int FindIndexByExactDate(System.DateTime dt)
        {
            lock (locker)
                return base.FindIndexByExactDate(dt);
        }

        void INT_SetFromList(List<BarInterface> bars)
        {
            if (bars == null) {
                m_list = null;
                return;
            }

            lock (locker)
            {
                // ToList builds a new list, so the serie never shares the caller's list object,
                // though the bar instances themselves are shared. A bar is kept only if its Date
                // is after MinValue and each of open, high, low and close has an absolute value
                // above double.Epsilon; volume is not checked. A bar with close 0 is dropped,
                // while one with close -1.5 stays.
                m_list = bars.Where(b => b.Date > DateTime.MinValue && Math.Abs(b.Close) > double.Epsilon && Math.Abs(b.High) > double.Epsilon && Math.Abs(b.Low) > double.Epsilon && Math.Abs(b.Open) > double.Epsilon).ToList();
            }
            
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            int cnt, revisionnum;
            MemoryStream ms;
            BinaryWriter bw2;

            if (bw == null)
                return;

            // The whole record is built in a memory buffer first and handed to LoadSave.Write
            // together with the outer writer only once it is complete.
            ms = new MemoryStream();
            try
            {
                bw2 = new BinaryWriter(ms);
                try
                {
                    // Field order here has to match ReadBinaryReader exactly: magic, revision,
                    // count, seven fields per bar, then the flag.
                    bw2.Write(MAGIC_NUMBER);
                    // Revision 3 makes the reader expect double volumes and the trailing
                    // zero-price flag; the reader treats revisions below 2 as having Int64
                    // volumes.
                    revisionnum = 3;
                    bw2.Write(revisionnum);

                    // This placeholder, built from null, supplies the field values written for
                    // null entries, so the number of records always equals cnt and the reader
                    // stays aligned.
                    ReadOnlyBar bres = new ReadOnlyBar((BarInterface)null);
                    lock (locker)
                    {
                        // Count takes the same lock again; Monitor locks are re-entrant, so this
                        // does not block.
                        cnt = this.Count;
                        bw2.Write(cnt);

                        if (cnt > 0)
                        {
                            foreach (var feature in m_list)
                            {
                                if (feature == null)
                                {
                                    bw2.Write(bres.Date.Ticks);
                                    bw2.Write(bres.Open);
                                    bw2.Write(bres.High);
                                    bw2.Write(bres.Low);
                                    bw2.Write(bres.Close);
                                    bw2.Write(bres.Volume);
                                    bw2.Write(bres.TickCount);
                                    continue;
                                }
                                // The seven-value GetValues overload also yields the tick count,
                                // which is written last as an Int64.
                                feature.GetValues(out DateTime dt, out double open, out double high, out double low, out double close, out double volume, out long ticks);
                                bw2.Write(dt.Ticks);
                                bw2.Write(open);
                                bw2.Write(high);
                                bw2.Write(low);
                                bw2.Write(close);
                                bw2.Write(volume);
                                bw2.Write(ticks);
                            }
                        }
                    }

                    // change 3
                    bw2.Write(m_zeroIsValidPrice.Value);

                    LoadSave.Write(bw, ms);
                }
                finally
                {
                    // Disposing the BinaryWriter also closes ms by default, so the later
                    // ms.Dispose has no further effect.
                    if (bw2 != null)
                        bw2.Dispose();
                }
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }

        internal static BarSerie ReadBinaryReader(MemoryStream ms)
        {
            BarSerie res;
            int revisionnum, cnt, i;
            double dblf1, dblf2, dblf3, dblf4, dblf5;
            long tick;
            Bar b;

            if (ms == null)
                return null;

            // Reading always starts from position 0, wherever the caller left the stream.
            ms.Seek(0, SeekOrigin.Begin);
            // Disposing this reader in the finally block also closes ms, so the caller's stream is
            // closed after the call, including when null is returned for a wrong magic number.
            BinaryReader br = new BinaryReader(ms);
            try
            {
                if (br.ReadInt32() != MAGIC_NUMBER)
                    return null;
                revisionnum = br.ReadInt32();
                // Bars are added straight into res.m_list, bypassing the filter in
                // INT_SetFromList, so zero-price bars in the record are kept.
                res = new BarSerie();
                cnt = br.ReadInt32();
                if (cnt > 0) {
                    for (i = 0; i < cnt; i++)
                    {
                        DateTime dt = new DateTime(br.ReadInt64());
                        dblf1 = br.ReadDouble();
                        dblf2 = br.ReadDouble();
                        dblf3 = br.ReadDouble();
                        dblf4 = br.ReadDouble();
                        dblf5 = 0;
                        // Records before revision 2 stored volume as an Int64, which is widened to
                        // double here.
                        if (revisionnum < 2)
                            dblf5 = br.ReadInt64();
                        else
                            dblf5 = br.ReadDouble();
                        tick = br.ReadInt64();
                        // The four doubles map to open, high, low and close in the order
                        // SaveBinaryWriter wrote them.
                        b = new Bar(dt, dblf1, dblf2, dblf3, dblf4, dblf5, tick);
                        res.m_list.Add(b);
                    }
                }

                // change 3
                if (revisionnum > 2)
                    res.m_zeroIsValidPrice.Value = br.ReadBoolean();
            }
            finally
            {
                if (br != null)
                    br.Dispose();
            }
            return res;
        }
    }
}
