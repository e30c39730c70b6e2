using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using calneVo;
using zalneBex;
using System.IO.Compression;

namespace DataFeed
{
    /// <summary>
    /// Means for serialize/deserialize BarSerie and ReadOnlyBarSerie.
    /// BarSerieInterface object is atomic.
    /// </summary>
    public abstract class BarSerieInterface
    {
        #region PROPERTIES

        /// <summary>
        /// Interface version. Determines the way how the object is saved and loaded.
        /// </summary>
        protected const int BINARYWRITER_VERSION = 3; // 1=old, 2:volume+tick, 3:ticks=int

        /// <summary>
        /// List of bars.
        /// </summary>
        protected List<BarInterface> m_list = new List<BarInterface>();

        /// <summary>
        /// Are bars like Bar(0,0,0,0,0,0) considered valid ? Default is false.
        /// </summary>
        protected readonly ThreadSafeBool m_zeroIsValidPrice = new ThreadSafeBool(false);

        #endregion PROPERTIES

        #region CONSTRUCTION

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public BarSerieInterface()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="src"></param>
        public BarSerieInterface(BarSerieInterface src)
        {
            if ( src != null)
            {
                // Copies the bar references, not the bars, so both series share the same bar
                // objects.
                this.m_list.AddRange(src.m_list);
                this.m_zeroIsValidPrice.Value = src.m_zeroIsValidPrice.Value;
            }
        }

        /// <summary>
        /// Construct and preload with bar list supplied.
        /// </summary>
        /// <param name="bars">List of bars</param>
        public BarSerieInterface(List<BarInterface> bars)
        {
            if (bars != null)
                SetFromList(bars);
        }

        /// <summary>
        /// Set from the list supplied.
        /// </summary>
        /// <param name="bars">List of bars</param>
        public virtual void SetFromList(List<BarInterface> bars)
        {
            // Keeps only bars with a non-MinValue date and non-zero open, high, low and close.
            // Volume and ticks are not checked, and m_zeroIsValidPrice is not consulted here. The
            // result is a new list, so later changes to the caller's list do not reach this serie.
            m_list = bars.Where(b => b.Date != DateTime.MinValue && Math.Abs(b.Close) > double.Epsilon && Math.Abs(b.High) > double.Epsilon && Math.Abs(b.Low) > double.Epsilon && Math.Abs(b.Open) > double.Epsilon).ToList();
        }

        /// <summary>
        /// Make sure the bar list exists after deserialization.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            // A deserializer may leave the list null; later members index m_list without checking
            // for null.
            if (m_list == null)
                m_list = new List<BarInterface>();
        }

        #endregion CONSTRUCTION

        /// <summary>
        /// Get the list of bars.
        /// </summary>
        /// <returns>List of bars.</returns>
        public abstract List<BarInterface> GetList();

        /// <summary>
        /// Get the last bars.
        /// </summary>
        /// <param name="numBars">Number of bars.</param>
        /// <returns>List of the last bars.</returns>
        public abstract List<BarInterface> Tail(int numBars);

        /// <summary>
        /// Append one single bar given by date and OHLCV.
        /// </summary>
        /// <param name="dt">Date of the bar.</param>
        /// <param name="open">Open price.</param>
        /// <param name="high">High price.</param>
        /// <param name="low">Low price.</param>
        /// <param name="close">Close price.</param>
        /// <param name="volume">Volume.</param>
        public abstract void Append(DateTime dt, double open, double high, double low, double close, double volume);

        /// <summary>
        /// Get all bars.
        /// </summary>
        /// <returns>List of bars.</returns>
        public abstract List<BarInterface> GetItems();

        /// <summary>
        /// Get given number of bars.
        /// </summary>
        /// <param name="count">Number of bars.</param>
        /// <returns>List of bars.</returns>
        public abstract List<BarInterface> GetItems(int count);

        /// <summary>
        /// Truncate serie for preset number of bars only.
        /// </summary>
        /// <param name="numBars">Number of bars.</param>
        public virtual void Truncate(int numBars)
        {
            if (numBars < 1)
                return;
            // Removes the oldest bars so that only the newest numBars remain. Example: with 100
            // bars and numBars 30, bars 0 to 69 are removed. A value below 1, or a serie no longer
            // than numBars, leaves the list unchanged.
            int r = m_list.Count - numBars;
            if (r < 1)
                return;
            m_list.RemoveRange(0, r);
        }

        /// <summary>
        /// Number of bars in serie.
        /// </summary>
        public virtual int Count
        {
            // Guards against a null list, which can occur before ProtoAfterDeserialization runs.
            get { return m_list == null ? 0 : m_list.Count; }
        }

        /// <summary>
        /// Date of the last bar. If there is no bar, MinValue is returned.
        /// </summary>
        public virtual DateTime LastBarDateTime
        {
            get
            {
                if (m_list == null || m_list.Count < 1)
                    return DateTime.MinValue;
                return m_list[m_list.Count - 1].Date;
            }
        }

        /// <summary>
        /// Set date, OHLCV of the last bar.
        /// </summary>
        /// <param name="dt">Date of the last bar.</param>
        /// <param name="open">Open price.</param>
        /// <param name="high">High price.</param>
        /// <param name="low">Low price.</param>
        /// <param name="close">Close price.</param>
        /// <param name="volume">Volume.</param>
        public virtual void EditLast(DateTime dt, double open, double high, double low, double close, double volume)
        {
            int i = m_list.Count - 1;
            if (i < 0)
                return;
            BarInterface b = m_list[i];
            if (b == null)
                return;
            // The bar is changed in place, so every holder of this bar reference sees the new
            // values.
            b.SetValues(dt, open, high, low, close, volume);
            m_list[i] = b;
        }


        /// <summary>
        /// Replaces the last bar with the reference given, which may be null. Nothing happens on an
        /// empty serie.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void EditLast(BarInterface b)
        {
            if (m_list.Count < 1)
                return;
            m_list[m_list.Count-1] = b;
        }

        /// <summary>
        /// Append bar list supplied.
        /// </summary>
        /// <param name="b"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void Append(List<BarInterface> b)
        {
            // Bars are appended without the validity filter used by SetFromList.
            m_list.AddRange(b);
        }

        /// <summary>
        /// Append one single bar.
        /// </summary>
        /// <param name="b">Bar to append.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void Append(BarInterface b)
        {
            m_list.Add(b);
        }

        /// <summary>
        /// Clear the serie.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void Clear()
        {
            m_list.Clear();
        }

        /// <summary>
        /// Get date, open, high, low, close, volume as double arrays.
        /// </summary>
        /// <param name="maxBars">Maximal bars, if there is more bars than maxBars, oldest bars are skipped. Zero or negative value means all items to be loaded.</param>
        /// <param name="arDate">Array of date ticks.</param>
        /// <param name="arOpen">Array of open prices.</param>
        /// <param name="arHigh">Array of high prices.</param>
        /// <param name="arLow">Array of low prices.</param>
        /// <param name="arClose">Array of close prices.</param>
        /// <param name="arVolume">Array of volumes.</param>
        public virtual void GetArrays(int maxBars,
                                      ref double[] arDate,
                                      ref double[] arOpen,
                                      ref double[] arHigh,
                                      ref double[] arLow,
                                      ref double[] arClose,
                                      ref double[] arVolume)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx, i;
            DateTime dt = DateTime.MinValue;
            double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
            BarInterface b;

            // The window covers only the newest maxBars bars. Example: with cnt 100 and maxBars
            // 30, startIdx is 70 and ln is 30. A maxBars of zero or less, or one above cnt, gives
            // the whole list.
            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            i = 0;
            arDate = new double[ln];
            arOpen = new double[ln];
            arHigh = new double[ln];
            arLow = new double[ln];
            arClose = new double[ln];
            arVolume = new double[ln];

            idx = startIdx;
            while (idx < cnt)
            {
                b = m_list[idx];
                // A null bar leaves zeros in its slot, so the arrays stay index-aligned with the
                // bar list.
                if (b != null)
                {
                    b.GetValues(out dt, out open, out high, out low, out close, out volume);
                    // The date is stored as DateTime.Ticks converted to double.
                    arDate[i] = dt.Ticks;
                    arOpen[i] = open;
                    arHigh[i] = high;
                    arLow[i] = low;
                    arClose[i] = close;
                    arVolume[i] = volume;
                }
                idx++;
                i++;
            }
        }

        /// <summary>
        /// Get date, open, high, low, close, volume, tick as double arrays.
        /// </summary>
        /// <param name="maxBars">Maximal bars, if there is more bars than maxBars, oldest bars are skipped. Zero or negative value means all items to be loaded.</param>
        /// <param name="arDate">Array of date ticks.</param>
        /// <param name="arOpen">Array of open prices.</param>
        /// <param name="arHigh">Array of high prices.</param>
        /// <param name="arLow">Array of low prices.</param>
        /// <param name="arClose">Array of close prices.</param>
        /// <param name="arVolume">Array of volumes.</param>
        /// <param name="arTicks">Array of ticks.</param>
        public virtual void GetArrays(int maxBars,
                                      ref double[] arDate,
                                      ref double[] arOpen,
                                      ref double[] arHigh,
                                      ref double[] arLow,
                                      ref double[] arClose,
                                      ref double[] arVolume,
                                      ref double[] arTicks)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx, i;
            DateTime dt;
            double open, high, low, close, volume;
            long ticks;
            BarInterface b;

            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            i = 0;
            arDate = new double[ln];
            arOpen = new double[ln];
            arHigh = new double[ln];
            arLow = new double[ln];
            arClose = new double[ln];
            arVolume = new double[ln];
            arTicks = new double[ln];

            idx = startIdx;
            while (idx < cnt)
            {
                b = m_list[idx];
                // A null bar leaves zeros in its slot, so all seven arrays stay index-aligned with
                // the bar list.
                if (b != null)
                {
                    b.GetValues(out dt, out open, out high, out low, out close, out volume, out ticks);
                    arDate[i] = dt.Ticks;
                    arOpen[i] = open;
                    arHigh[i] = high;
                    arLow[i] = low;
                    arClose[i] = close;
                    arVolume[i] = volume;
                    // The long tick count is widened to double.
                    arTicks[i] = ticks;
                }
                idx++;
                i++;
            }
        }

        /// <summary>
        /// Get date, open, high, low, close, volume as list of doubles.
        /// </summary>
        /// <param name="maxBars">Maximal bars, if there is more bars than maxBars, oldest bars are skipped. Zero or negative value means all items to be loaded.</param>
        /// <param name="arDate">List of date ticks.</param>
        /// <param name="arOpen">Array of open prices.</param>
        /// <param name="arHigh">Array of high prices.</param>
        /// <param name="arLow">Array of low prices.</param>
        /// <param name="arClose">Array of close prices.</param>
        /// <param name="arVolume">Array of volumes.</param>
        public virtual void GetArrays(int maxBars,
                                      ref List<double> arDate,
                                      ref List<double> arOpen,
                                      ref List<double> arHigh,
                                      ref List<double> arLow,
                                      ref List<double> arClose,
                                      ref List<double> arVolume)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx;
            DateTime dt;
            double open, high, low, close, volume;
            BarInterface b;

            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            // The capacity works out to twice the window length. Example: ln 500 gives 1000.
            int sz = (int)(1024 * ((ln * 2) / 1024.0));
            arDate = new List<double>(sz);
            arOpen = new List<double>(sz);
            arHigh = new List<double>(sz);
            arLow = new List<double>(sz);
            arClose = new List<double>(sz);
            arVolume = new List<double>(sz);

            idx = startIdx;
            while (idx < cnt)
            {
                b = m_list[idx];
                // Unlike the array overloads, null bars are skipped here, so the lists can be
                // shorter than the window and are not index-aligned with the bar list.
                if (b != null)
                {
                    b.GetValues(out dt, out open, out high, out low, out close, out volume);
                    arDate.Add(dt.Ticks);
                    arOpen.Add(open);
                    arHigh.Add(high);
                    arLow.Add(low);
                    arClose.Add(close);
                    arVolume.Add(volume);
                }
                idx++;
            }
        }

        /// <summary>
        /// Returns close prices of the newest maxBars bars; a value of zero or less means all bars.
        /// </summary>
        public virtual double[] GetCloseAsArray(int maxBars)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx;
            double[] ar;
            BarInterface b;

            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            ar = new double[ln];

            idx = startIdx;
            int i = 0;

            while (idx < cnt)
            {
                b = m_list[idx];
                // A null bar leaves 0.0 at its position.
                if (b != null)
                    ar[i] = b.Close;
                idx++;
                i++;
            }
            return ar;
        }


        /// <summary>
        /// Returns close prices of the newest maxBars bars as a list; a value of zero or less means
        /// all bars.
        /// </summary>
        public virtual List<double> GetCloseAsList(int maxBars)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx;
            List<double> ar;
            BarInterface b;

            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            int sz = (int)(1024 * ((ln * 2) / 1024.0));
            ar = new List<double>(sz);

            idx = startIdx;

            while (idx < cnt)
            {
                b = m_list[idx];
                // Null bars are skipped, so the list can be shorter than the window.
                if (b != null)
                    ar.Add(b.Close);
                idx++;
            }
            return ar;
        }

        /// <summary>
        /// Get dates as array of DateTime values.
        /// </summary>
        /// <param name="maxBars">Maximal bars, if there is more bars than maxBars, oldest bars are skipped. Zero or negative value means all items to be loaded.</param>
        /// <returns>Array of dates.</returns>
        public virtual DateTime[] GetDateAsArray(int maxBars)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx;
            DateTime[] ar;
            BarInterface b;

            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            ar = new DateTime[ln];

            idx = startIdx;
            int i = 0;
            while (idx < cnt)
            {
                b = m_list[idx];
                // A null bar leaves default(DateTime) at its position.
                if (b != null)
                    ar[i] = b.Date;
                idx++;
                i++;
            }
            return ar;
        }

        /// <summary>
        /// Returns dates of the newest maxBars bars as a list; a value of zero or less means all
        /// bars.
        /// </summary>
        public virtual List<DateTime> GetDateAsList(int maxBars)
        {
            int cnt = m_list.Count, startIdx = 0, ln, idx;
            List<DateTime> ar;
            BarInterface b;

            if (maxBars > 0)
                startIdx = cnt - maxBars;

            if (startIdx < 0)
                startIdx = 0;

            ln = cnt - startIdx;
            int sz = (int)(1024 * ((ln * 2) / 1024.0));
            ar = new List<DateTime>(sz);

            idx = startIdx;

            while (idx < cnt)
            {
                b = m_list[idx];
                // Null bars are skipped, so the list can be shorter than the window.
                if (b != null)
                    ar.Add(b.Date);
                idx++;
            }
            return ar;
        }

        /// <summary>
        /// Get OHLCV at given index.
        /// </summary>
        /// <param name="idx">Index.</param>
        /// <param name="dt">Bar date.</param>
        /// <param name="open">Open price.</param>
        /// <param name="high">High price.</param>
        /// <param name="low">Low price.</param>
        /// <param name="close">Close price.</param>
        /// <param name="volume">Volume.</param>
        public virtual void GetItem(int idx, out DateTime dt, out double open, out double high, out double low, out double close, out double volume)
        {
            // The outputs are preset to MinValue and zeros, which are what an out-of-range index
            // or a null bar returns.
            dt = DateTime.MinValue;
            close = open = high = low = volume = 0.0;
            if (idx < 0 || idx >= m_list.Count)
                return;
            BarInterface b = m_list[idx];
            if (b == null)
                return;
            b.GetValues(out dt, out open, out high, out low, out close, out volume);
        }

        /// <summary>
        /// Get date of the last bar.
        /// </summary>
        /// <param name="dt">Date-time of the last bar.</param>
        /// <param name="open">Open price of the last bar.</param>
        /// <param name="high">High price of the last day.</param>
        /// <param name="low">Low price of the last day.</param>
        /// <param name="close">Close price of the last day.</param>
        /// <param name="volume">Volume of the last day.</param>
        public virtual void GetLastItem(out DateTime dt, out double open, out double high, out double low, out double close, out double volume)
        {
            // An empty serie or a null last bar yields MinValue and zeros.
            dt = DateTime.MinValue;
            close = open = high = low = volume = 0.0;
            int cnt = m_list.Count;
            if (cnt < 1)
                return;
            BarInterface b = m_list[cnt - 1];
            if (b == null)
                return;
            b.GetValues(out dt, out open, out high, out low, out close, out volume);
        }

        /// <summary>
        /// Get last price (last close price).
        /// </summary>
        /// <returns>Returns close price from the last bar. Zero if there is no bar.</returns>
        public virtual double GetLastPrice()
        {
            int cnt = m_list.Count;
            if (cnt < 1)
                return 0.0;
            BarInterface b = m_list[cnt - 1];
            if (b == null)
                return 0.0;
            return b.Close;
        }

        /// <summary>
        /// Get date of the last bar.
        /// </summary>
        public virtual DateTime GetLastDateTime()
        {
            int cnt = m_list.Count;
            if (cnt < 1)
                return DateTime.MinValue;
            BarInterface b = m_list[cnt - 1];
            if (b == null)
                return DateTime.MinValue;
            return b.Date;
        }

        /// <summary>
        /// Get bar at given index.
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public virtual BarInterface GetItem(int idx)
        {
            if (idx < 0 || idx >= m_list.Count)
                return null;
            return m_list[idx];
        }

        /// <summary>
        /// Get last bar or return null if no bar.
        /// </summary>
        /// <returns>Last bar or null.</returns>
        public virtual BarInterface GetLastItem()
        {
            int cnt = m_list.Count;
            if (cnt < 1)
                return null;
            return m_list[cnt - 1];
        }

        /// <summary>
        /// Get last bar or return null if no bar.
        /// </summary>
        /// <param name="predicate">Predicate used to find sorted last item. Example: GetLastItem(x => x.Open != 0)</param>
        /// <returns>Last bar or null.</returns>
        public virtual BarInterface GetLastItem(Func<BarInterface, bool> predicate)
        {
            // A null predicate returns the last bar, which may itself be null. Otherwise this
            // returns the newest bar that matches, or null.
            if (predicate == null)
                return m_list.LastOrDefault();
            return m_list.LastOrDefault(b => predicate(b));
        }

        /// <summary>
        /// Get index of the bar with the date closest to the given date.
        /// </summary>
        /// <param name="dt">Date of the bar to search</param>
        /// <returns>Bar index if found or -1.</returns>
        public virtual int GetIndexByDate(DateTime dt)
        {
            int idx = -1;
            foreach (var bar in m_list)
            {
                idx++;
                if (bar.Date < dt)
                    continue;
                return idx;
            }
            return -1;
        }

        /// <summary>
        /// Get the highest and the lowest value within given bar indexes.
        /// </summary>
        /// <param name="startIdx">Start bar index.</param>
        /// <param name="endIdx">End bar index.</param>
        /// <param name="highest">The highest value.</param>
        /// <param name="lowest">The lowest value.</param>
        public virtual void GetHighestLowest(int startIdx, int endIdx, ref double highest, ref double lowest)
        {
            // NaN in both outputs signals an index out of range. Both indexes must be inside the
            // list. If startIdx is greater than endIdx, the loop does not run and the results stay
            // at -Infinity and +Infinity.
            highest = lowest = double.NaN;
            if (startIdx < 0 || startIdx >= m_list.Count)
                return;
            if (endIdx < 0 || endIdx >= m_list.Count)
                return;

            highest = double.NegativeInfinity;
            lowest = double.PositiveInfinity;
            double vHigh, vLow;
            for (int i = startIdx; i <= endIdx; i++)
            {
                // Every bar in the range is dereferenced without a null check, so the range must
                // not contain null bars.
                m_list[i].GetHighLow(out vHigh, out vLow);
                if (vHigh > highest) highest = vHigh;
                if (vLow < lowest) lowest = vLow;
            }
        }

        /// <summary>
        /// If the prices equal zero, consider it valid or not.
        /// </summary>
        public virtual bool ZeroIsValidPrice
        {
            get { return m_zeroIsValidPrice.Value; }
            set { m_zeroIsValidPrice.Value = value; }
        }

        /// <summary>
        /// Test if the price is valid or not.
        /// </summary>
        /// <param name="price">Actual price.</param>
        /// <returns>True if the price is valid.</returns>
        public virtual bool IsValidPrice(double price)
        {
            // When zeros are allowed, only NaN is rejected. Otherwise the decision is left to the
            // IsValidPrice extension.
            return m_zeroIsValidPrice.Value ? !Double.IsNaN(price) : price.IsValidPrice();
        }

        /// <summary>
        /// Find the closest index to the date supplied.
        /// </summary>
        /// <param name="dt">Desired date and time.</param>
        /// <returns>-1 if not found, else index.</returns>
        public virtual int FindIndexByExactDate(DateTime dt)
        {
            int cnt = m_list.Count;
            if (cnt < 1)
                return -1;
            // The last bar is checked first because lookups usually target the newest bar. A bar
            // within one hour either side counts as a match.
            BarInterface b = m_list[cnt - 1];
            TimeSpan ts;
            if (b != null)
            {
                DateTime dtBar = b.Date;
                ts = (dtBar - dt);
                if (Math.Abs(ts.TotalHours) < 1.0)
                    return cnt - 1;
                // If the requested date lies after the last bar by an hour or more, no earlier bar
                // can match, so the scan is skipped.
                if (dt > dtBar)
                    return -1;
            }
            // The remaining bars are scanned from the oldest, and the first bar within one hour of
            // dt wins. Null bars are skipped.
            for (int i = 0; i < cnt - 1; i++)
            {
                b = m_list[i];
                if (b == null)
                    continue;
                ts = (b.Date - dt);
                if (Math.Abs(ts.TotalHours) < 1.0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Merge series with BarTimeFrame.Period1 to series with BarTimeFrame.Period4 together into one single BarSerie object.
        /// </summary>
        /// <param name="series">Bar series.</param>
        /// <returns>Merged multi-frame bar serie.</returns>
        public static List<Bar> MergeMultiTimeFrame(IList<List<Bar>> series)
        {
            // A null or empty input yields null rather than an empty list.
            if (series == null || series.Count < 1)
                return null;
            List<Bar> result = new List<Bar>();
            DateTime[] first = new DateTime[series.Count];

            for (int i = 0; i < series.Count; i++)
            {
                var s = series[i];
                if (s != null && s.Count >= 1)
                {
                    // Sorts each input list in place, so callers see their own lists reordered.
                    // After sorting, s[0] is the earliest bar and marks where that series begins.
                    s.Sort();
                    first[i] = s[0].Date;
                }
                else
                    first[i] = DateTime.MinValue;
            }

            // Each series n keeps only bars older than the first bar of the nearest lower-index
            // series that has data. Example: if series 0 starts on 10 March and series 1 on 1
            // January, series 1 contributes only its bars dated before 10 March. Series 0 has no
            // limit and contributes all its bars.
            var mergeLimit = new DateTime[series.Count];
            mergeLimit[0] = DateTime.MinValue;

            DateTime dt;
            int idx = first.Length - 1;
            int k;
            // Walks from the last series down to index 1. It searches lower indexes for the
            // nearest non-empty series, so an empty series in between does not cut the limit
            // short. If every lower series is empty, the limit stays MinValue and that series is
            // not filtered.
            while (idx > 0)
            {
                dt = DateTime.MinValue;
                k = idx - 1;
                while (k >= 0)
                {
                    if (first[k] != DateTime.MinValue)
                    {
                        dt = first[k];
                        break;
                    }
                    k--;
                }
                mergeLimit[idx] = dt;
                idx--;
            }

            int n = series.Count - 1;

            List<Bar> ar;
            while (n >= 0)
            {
                ar = series[n];
                // Null or empty series add nothing. A series whose limit is MinValue is added
                // whole.
                if (ar != null && ar.Count > 0)
                    if (mergeLimit[n] != DateTime.MinValue)
                        result.AddRange(ar.Where(b => b.Date < mergeLimit[n]));
                    else
                        result.AddRange(ar);
                n--;
            }

            // Bars are added from the last series to the first, so a final sort is needed to put
            // the merged list in order.
            result.Sort();

            return result;
        }

        #region READ-WRITE

        //------------------------------

        /// <summary>
        /// Binary serialization hook.
        /// </summary>
        /// <param name="bw">BinaryWriter for binary writing.</param>
        internal virtual void SaveBinaryWriter(BinaryWriter bw)
        {
        }

        /// <summary>
        /// Binary deserialization hook.
        /// </summary>
        /// <param name="br">BinaryWriter for binary reading.</param>
        /// <returns>Loaded BarSerieInterface.</returns>
        internal static BarSerieInterface ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (var ms = new MemoryStream())
            {
                // The length-prefixed block written by SaveBinaryWriter is copied into memory so
                // that it can be handed to the MemoryStream overload.
                LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }

        /// <summary>
        /// Binary deserialization hook.
        /// </summary>
        /// <param name="ms">ms for binary reading.</param>
        /// <returns>Loaded BarSerieInterface.</returns>
        internal static BarSerieInterface ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;
            BarSerieInterface b;

            // The stream is offered to BarSerie first; ReadOnlyBarSerie is tried only when that
            // returns null. Both readers receive the same MemoryStream, whose position after the
            // first attempt is whatever BarSerie left it at.
            b = BarSerie.ReadBinaryReader(ms);
            if (b != null)
            {
                return b;
            }

            b = ReadOnlyBarSerie.ReadBinaryReader(ms);
            return b;
        }

        /// <summary>
        /// Write serie into the file supplied.
        /// </summary>
        /// <param name="fileName">File name to write into.</param>
        /// <returns>True if everything goes ok.</returns>
        public virtual bool SaveToFile(String fileName)
        {
            if (fileName.IsNullOrWhiteSpace())
                return false;

            // Data is first written to a temporary file and copied to the target only after the
            // whole gzip stream has been written and closed. If serialization throws, the target
            // file is left as it was.
            String tempName = Path.GetTempFileName();

            bool b;
            bool errorFlag = false;

            try
            {
                // GetTempFileName creates an empty file; it is removed before FileMode.Create
                // reopens the same name.
                if (File.Exists(tempName))
                    File.Delete(tempName);
                using (FileStream fs = new FileStream(tempName, FileMode.Create))
                {
                    using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        // The writer, gzip stream and file stream are disposed in nesting order,
                        // so the gzip footer is flushed before the file is closed and copied.
                        using (BinaryWriter bw = new BinaryWriter(gz))
                        {
                            SaveBinaryWriter(bw);
                        }
                    }
                }
                b = true;
            }
            catch (Exception e)
            {
                "3BF708ED-B937-4155-88BF-2ED09F17E62F".ReportCriticalError("Could not save data into file!", e);
                errorFlag = true;
                b = false; 
            }
            finally
            {
                // The copy runs in finally but only when no exception was caught, so a
                // half-written temporary file is never copied to the target.
                if (!errorFlag)
                {
                    if (File.Exists(tempName))
                        File.WriteAllBytes(fileName, File.ReadAllBytes(tempName));
                }

                // The temporary file is deleted in every case, whether saving succeeded or failed.
                if (File.Exists(tempName))
                    File.Delete(tempName);
            }
            if (errorFlag)
                return false;
            return b;
        }


        /// <summary>
        /// Read serie from the file supplied.
        /// </summary>
        /// <param name="fileName">File name to read from.</param>
        /// <returns>Deserialized BarSerieInterface object.</returns>
        public static BarSerieInterface LoadFromFile(String fileName)
        {
            if (fileName.IsNullOrWhiteSpace())
                return null;
            BarSerieInterface data;

            try
            {
                // FileShare.ReadWrite lets the file be read while another process holds it open
                // for writing.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (GZipStream gz = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (BinaryReader bw = new BinaryReader(gz))
                        {
                            data = ReadBinaryReader(bw);
                        }
                    }
                }
            }
            catch
            {
                data = null;
            }

            return data;
        }


        //------------------------------
        #endregion READ-WRITE
    }
}
