/*
 * Builds a simulated future price path for a strategy's main underlying from user-defined
 * segments, each running from a start price and date to an end price and date. Generate copies the
 * historical bars on a background task and asks CalculateSegmentXAxis for each segment's future
 * timestamps. It appends flat bars at each segment's ends and randomly perturbed bars in between,
 * using CalculateStandardDeviation and GetValore, then computes closes, Bollinger Bands and
 * volatility for the appended bars only. The generated dictionaries and bar series are swapped in
 * under one lock and announced through the start and complete events. Only the segments and the
 * adapted-timeframe flag survive SaveBinaryWriter/ReadBinaryReader or formatter deserialization;
 * all generated state is reset afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using PrinoTec.EasyScript;
using galdaLio.Strategies;
using galdaLio;
using calneVo;
using DataFeed;
using ForwardTestUi;

namespace IxroLio.WhatIf
{
    /// <summary>
    /// Fields marked NonSerialized are rebuilt or cleared by ProtoAfterDeserialization, because
    /// formatter deserialization runs neither the constructor nor field initializers, so the lock
    /// object and random generator would otherwise stay null.
    /// </summary>
    [Serializable()]
    public class ForwardCurve
    {
        #region Members

        [NonSerialized]
        protected const int MAX_CHART_POINTS = 4096;

        /// <summary>
        /// Upper bound on generated timestamps per segment; both branches of CalculateSegmentXAxis
        /// widen the bar spacing once a segment would exceed it and then set m_adaptedTimeframe.
        /// </summary>
        [NonSerialized]
        protected const int MAX_SEGMENT_POINTS = 1024;

        /// <summary>
        /// Number of bars in the Bollinger Band window used for the display data.
        /// </summary>
        [NonSerialized]
        protected const int BB_PERIODS = 20;

        /// <summary>
        /// Written first in the binary block; ReadBinaryReader returns null when the first integer
        /// read differs from it.
        /// </summary>
        private const int MAGIC_NUMBER = 26930876;

        private const int BINARYWRITER_VERSION = 1;
        
        /// <summary>
        /// Guards the published generated state and m_adaptedTimeframe; it is recreated after
        /// deserialization because it is not serialized.
        /// </summary>
        [NonSerialized]
        protected object locker = new object();

        /// <summary>
        /// Random source for GetValore, seeded from a new GUID in the constructor and again after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        protected Random mt;

        [NonSerialized]
        protected Dictionary<DateTime, double> m_results;

        [NonSerialized]
        protected Dictionary<DateTime, ForwardCurveItemData> m_displayData;

        [NonSerialized]
        protected BarSerie m_bars;

        [NonSerialized]
        protected bool m_dataGenerated;

        /// <summary>
        /// Index of the first appended bar in m_bars, equal to the historical bar count; -1 means
        /// nothing has been generated.
        /// </summary>
        [NonSerialized]
        protected int m_initialBarIndex = -1;

        /// <summary>
        /// Set when CalculateSegmentXAxis had to widen the bar spacing for a segment; unlike the
        /// generated data, this is persisted.
        /// </summary>
        protected bool m_adaptedTimeframe;

        protected List<ForwardCurveSegment> m_segments = new List<ForwardCurveSegment>();
        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list rather than a copy, and Generate's background task reads segments
        /// from this same list; the lock covers only reading the reference.
        /// </summary>
        public List<ForwardCurveSegment> Segments
        {
            get
            {
                lock (locker)
                {
                    return m_segments;
                }
            }
        }

        /// <summary>
        /// Close prices of the appended bars keyed by date. Generate assigns a new dictionary
        /// instead of filling the current one, so a reference obtained here is not changed by a
        /// later run; it is null until a run finishes or after a reset.
        /// </summary>
        public Dictionary<DateTime, double> Results
        {
            get { lock (locker) { return m_results; } }
        }

        public Dictionary<DateTime, ForwardCurveItemData> DisplayData
        {
            get { lock (locker) { return m_displayData; } }
        }

        public BarSerie Bars
        {
            get { lock (locker) { return m_bars; } }
        }

        public int InitialBarIndex
        {
            get { lock (locker) { return m_initialBarIndex; } }
        }

        public bool AdaptedTimeframe
        {
            get { lock (locker) { return m_adaptedTimeframe; } }
        }

        public bool DataGenerated
        {
            get { lock (locker) { return m_dataGenerated; } }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised from a task continuation on a thread-pool thread after the background work ends,
        /// or synchronously when Generate has nothing to do.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> OnGenerateComplete;

        protected void FireOnGenerateComplete()
        {
            OnGenerateComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised synchronously on the calling thread, before the background work is scheduled.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> OnGenerateStart;

        protected void FireOnGenerateStart()
        {
            OnGenerateStart?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Restores runtime state that is not persisted: ensures a segment list, reseeds the random
        /// generator, creates a new lock object and clears every generated result, so DataGenerated
        /// reads false until Generate runs again.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (m_segments is null)
            {
                m_segments = new List<ForwardCurveSegment>();
            }

            Guid guid = Guid.NewGuid();
            // The seed is the last four bytes of a fresh GUID read as an Int32, so each instance
            // gets its own random sequence.
            int seed = BitConverter.ToInt32(guid.ToByteArray(), 12);
            mt = MersenneTwister.DsfmtRandom.Create(seed);
            locker = new object();
            m_results = null;
            m_displayData = null;
            m_bars = null;
            m_initialBarIndex = -1;
            m_dataGenerated = false;
        }

        /// <summary>
        /// Called by the formatter after the object graph is restored.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized()]
        protected void OnDeserialized(System.Runtime.Serialization.StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        #region Constructor

        public ForwardCurve()
        {
            Guid guid = Guid.NewGuid();
            int seed = BitConverter.ToInt32(guid.ToByteArray(), 12);
            mt = MersenneTwister.DsfmtRandom.Create(seed);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns right after scheduling the work; results appear only once OnGenerateComplete
        /// fires. With no strategy, no main underlying or no segments, it clears the generated
        /// state and raises only OnGenerateComplete, never OnGenerateStart.
        /// </summary>
        public void Generate(StrategyContext strategy)
        {
            try
            {
                if (strategy is null || strategy.MainUnderlying is null || m_segments is null || m_segments.Count < 1)
                {
                    lock (locker)
                    {
                        m_results = null;
                        m_displayData = null;
                        m_bars = null;
                        m_initialBarIndex = -1;
                        m_dataGenerated = false;
                    }

                    FireOnGenerateComplete();
                    return;
                }

                FireOnGenerateStart();

                // Results are built in locals and published together at the end, so readers never
                // see a half-filled dictionary.
                Dictionary<DateTime, double> m_tempResults = new Dictionary<DateTime, double>();
                Dictionary<DateTime, ForwardCurveItemData> m_tempDisplayData = new Dictionary<DateTime, ForwardCurveItemData>();
                BarSerie bars = new BarSerie();
                // Stays -1 if historical data never arrives, and that value is still published.
                int initialRecordCount = -1;
                lock (locker)
                {
                    m_adaptedTimeframe = false;
                }

                Task task = Task.Run(() =>
                {
                    BarSerieInterface serie = bars;
                    bool timedOut = false;
                    DateTime waitStart = DateTime.Now;
                    // Polls every 100 ms for up to 30 seconds for the historical data; on timeout
                    // generation is skipped, but the empty results are still published with
                    // DataGenerated set to true.
                    while (strategy.MainUnderlying.HistoricalData is null)
                    {
                        TimeSpan waited = DateTime.Now - waitStart;
                        if (waited.TotalSeconds > 30)
                        {
                            timedOut = true;
                            break;
                        }

                        Thread.Sleep(100);
                    }

                    if (!timedOut)
                    {
                        // bars and serie are the same object, seen through its concrete type and
                        // through its interface.
                        serie.SetFromList(strategy.MainUnderlying.HistoricalData.GetList());
                        // Every bar from this index onward is generated, and the results loop
                        // below starts here.
                        initialRecordCount = serie.Count;
                        Script script = new Script();

                        foreach (ForwardCurveSegment segment in m_segments)
                        {
                            if (segment is null || !segment.IsValid)
                            {
                                continue;
                            }

                            // The x-axis is computed against bars that already hold earlier
                            // segments' appended bars, and only timestamps after the last bar come
                            // back, so segments chain one after another and a segment lying wholly
                            // before the last bar is skipped.
                            List<DateTime> dates = CalculateSegmentXAxis(segment, strategy.MainUnderlying.Symbol, bars);
                            if (dates is null || dates.Count < 1)
                            {
                                continue;
                            }

                            dates.Sort();
                            // A segment with a single date gets only the end bar at EndPrice.
                            if (dates.Count > 1)
                            {
                                //first we create the start and end, flat at the real price
                                serie.Append(new Bar(dates[0], segment.StartPrice, segment.StartPrice, segment.StartPrice, segment.StartPrice, 0));

                                // The step divides by the number of dates, while the intermediate
                                // bars run from index 1 to Count-2. Example: start 100, end 110
                                // and 5 dates give a step of 2 and centres of 102, 104 and 106
                                // before the end bar at 110.
                                double interval = (segment.EndPrice - segment.StartPrice) / dates.Count;
                                for (int i = 1; i < dates.Count - 1; i++)
                                {
                                    //get random data for the date (i) price
                                    DateTime theDate = dates[i];
                                    // Volatility is recomputed over all bars so far, including the
                                    // random bars just appended, so each new bar's spread depends
                                    // on the path generated before it.
                                    double volat = CalculateStandardDeviation(script, bars);
                                    double currentPrice = segment.StartPrice + interval * i;
                                    double randomPrice = GetValore(currentPrice, volat);
                                    Bar randomBar = new Bar(theDate, randomPrice, randomPrice, randomPrice, randomPrice, 0);
                                    serie.Append(randomBar);
                                }
                            }

                            // The last date receives a flat bar at EndPrice, also when the segment
                            // has only one date.
                            serie.Append(new Bar(dates[dates.Count - 1], segment.EndPrice, segment.EndPrice, segment.EndPrice, segment.EndPrice, 0));
                        }

                        int barCount = serie.Count;
                        // When no segment added a bar, the indicators are skipped and the empty
                        // dictionaries are published.
                        if (barCount - initialRecordCount != 0)
                        {
                            script.m_records = bars;
                            script.LoadSymbolData(serie.Count);
                            script.GetPredefinedField(Script.PredefinedRecorsetFields.Date);

                            TaSdkField tasdkClose = script.GetPredefinedField(Script.PredefinedRecorsetFields.Close);
                            // Indicators run over the whole series, historical bars included, so
                            // the window for the first appended bars reaches back into real data.
                            ConcurrentDictionary<string, TaSdkField> taSdkBB = TechnicalAnalysis.BollingerBands(tasdkClose, BB_PERIODS, 2d, 1);
                            TaSdkField volatility = TechnicalAnalysis.HistoricalVolatility(tasdkClose, 15, 365, 1d);

                            // Indicator fields are indexed like the series, so index i addresses
                            // the same bar in the closes, the bands and the volatility.
                            for (int i = initialRecordCount; i < barCount; i++)
                            {
                                DateTime barDate = serie.GetItem(i).Date;
                                // When two appended bars share a date, only the first is kept, in
                                // both dictionaries.
                                if (m_tempResults.ContainsKey(barDate))
                                {
                                    continue;
                                }

                                double res = tasdkClose[i];
                                m_tempResults.Add(barDate, res);

                                ForwardCurveItemData displayData = new ForwardCurveItemData();
                                displayData.Price = res;

                                // A band is left unset when the indicator result lacks that key.
                                if (taSdkBB != null && taSdkBB.ContainsKey("Bollinger Top"))
                                {
                                    double bbTop = taSdkBB["Bollinger Top"][i];
                                    displayData.BollingerTop = bbTop;
                                }

                                if (taSdkBB != null && taSdkBB.ContainsKey("Bollinger Bottom"))
                                {
                                    displayData.BollingerBottom = taSdkBB["Bollinger Bottom"][i];
                                }
                        
                                displayData.Volatility = volatility[i];

                                m_tempDisplayData.Add(barDate, displayData);
                            }
                        }
                    }

                    // All five fields are swapped under one lock, so the properties never mix
                    // values from different runs.
                    lock (locker)
                    {
                        m_results = m_tempResults;
                        m_displayData = m_tempDisplayData;
                        m_bars = bars;
                        m_initialBarIndex = initialRecordCount;
                        m_dataGenerated = true;
                    }
                });

                // ContinueWith without options runs whether the task completed or faulted, so
                // OnGenerateComplete is raised in both cases.
                task?.ContinueWith((t) => FireOnGenerateComplete());
            }
            catch (Exception ex)
            {
                // Only exceptions from the synchronous part reach this handler; the task body runs
                // outside it.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Draws a price uniformly in (start - var/2, start + var/2]. Example: start 100, var 4 and
        /// a draw of 0.25 give an offset of (0.5 - 0.25) * 4 = 1, so 101. A non-positive start or
        /// var yields 0, and a result below double.Epsilon falls back to start.
        /// </summary>
        protected virtual double GetValore(double start, double var)
        {
            double res;
            try
            {
                if (start <= 0 || var <= 0)
                {
                    return 0;
                }

                double multipliedVar = (0.5 - mt.NextDouble()) * var;
                double adjust = multipliedVar + start;
                if (adjust < double.Epsilon)
                {
                    res = start;
                }
                else
                {
                    res = adjust;
                }
            }
            catch
            {
                res = start;
            }
            return res;
        }

        /// <summary>
        /// Points the script at the given bars, reloads all of them and returns the Value of the
        /// StandardDeviation indicator on the closes; with fewer than 3 bars or no indicator result
        /// it returns NaN.
        /// </summary>
        protected virtual double CalculateStandardDeviation(Script script, BarSerie bars)
        {
            double res = double.NaN;
            if (script != null && bars != null)
            {
                script.m_records = bars;
                if (script.m_records != null && script.m_records.Count >= 3)
                {
                    script.LoadSymbolData(script.m_records.Count);
                    TaSdkField sd = TechnicalAnalysis.StandardDeviation(script.GetPredefinedField(Script.PredefinedRecorsetFields.Close), 21, 1d, 1);
                    if (sd != null)
                    {
                        res = sd.Value;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Returns one segment's future timestamps, leaving out every date already in bars and
        /// anything not after the last existing bar; returns null on invalid input, no bars, no
        /// session hours or an exception.
        /// </summary>
        protected virtual List<DateTime> CalculateSegmentXAxis(ForwardCurveSegment segment, SymbolSelection selection, BarSerieInterface bars)
        {
            List<DateTime> res = null;
            try
            {
                if (segment is null || !segment.IsValid)
                {
                    return null;
                }

                if (selection == null)
                {
                    return null;
                }

                if (bars is null)
                {
                    return null;
                }

                IList<BarInterface> currentList = bars.GetItems();
                if (currentList is null)
                {
                    return null;
                }

                List<DateTime> existingDates = new List<DateTime>();
                foreach (BarInterface bar in currentList)
                {
                    existingDates.Add(bar.Date);
                }
                existingDates.Sort();

                if (existingDates.Count < 1)
                {
                    return null;
                }

                // endTime is the latest existing bar, and only later timestamps are generated.
                DateTime endTime = existingDates[existingDates.Count - 1];
                List<DateTime> resList = new List<DateTime>();

                // Intraday timeframes need the symbol's session hours; only their hour, minute and
                // second are used, applied to each day of the segment.
                if (segment.TimeFrame.Periodicity != Periodicity.Daily)
                {
                    DateTime sessionStart;
                    DateTime sessionEnd;
                    if (!CheckMarketSessions(selection, out sessionStart, out sessionEnd))
                    {
                        return null;
                    }

                    int barSeconds = ChartSelection.GetPeriodicity(segment.TimeFrame.Periodicity, segment.TimeFrame.Interval);

                    DateTime startDay = segment.StartDate.Date;
                    DateTime firstSessionStart = new DateTime(startDay.Year, startDay.Month, startDay.Day, sessionStart.Hour, sessionStart.Minute, sessionStart.Second);
                    DateTime currentTime = startDay;
                    // Steps from midnight in one-minute increments, so a session start that has
                    // seconds is rounded up to the next whole minute.
                    while (currentTime < firstSessionStart)
                    {
                        currentTime = currentTime.AddSeconds(60.0);
                    }

                    // The first candidate is one bar width before the first session opens, e.g.
                    // 08:55 for a 09:00 open with 300-second bars.
                    currentTime = currentTime.AddSeconds(-barSeconds);
                    if (!existingDates.Contains(currentTime) && currentTime > endTime)
                    {
                        resList.Add(currentTime);
                    }

                    DateTime endDay = segment.EndDate.Date;
                    DateTime lastSessionEnd = new DateTime(endDay.Year, endDay.Month, endDay.Day, sessionEnd.Hour, sessionEnd.Minute, sessionEnd.Second);
                    currentTime = endDay;
                    while (currentTime < lastSessionEnd)
                    {
                        currentTime = currentTime.AddSeconds(60.0);
                    }

                    // The last session's close is added as its own candidate; if the main loop
                    // reaches it too, the resList.Contains check there keeps it single.
                    if (!existingDates.Contains(currentTime) && currentTime > endTime)
                    {
                        resList.Add(currentTime);
                    }

                    TimeSpan sessionLength = sessionEnd - sessionStart;
                    int sessionMinutes = (int)Math.Round(sessionLength.TotalMinutes);
                    // Example: a 510-minute session with 300-second bars gives 102 bars per
                    // session.
                    int barsPerSession = (int)Math.Round(sessionMinutes * 60.0 / barSeconds);

                    TimeSpan segmentLength = segment.EndDate.Date - segment.StartDate.Date;
                    // Counts calendar days inclusive, weekends included; Monday to the Thursday of
                    // the following week is 11.
                    int segmentDays = (int)Math.Round(segmentLength.TotalDays + 1.0);

                    // Past 1022 points the spacing is stretched to spread the segment over 1024
                    // points: 11 days of 510 minutes at 102 bars a day is 1122 points, so
                    // barSeconds becomes 11 * 510 * 60 / 1024 = 328 by integer division.
                    if (segmentDays * barsPerSession > 1022)
                    {
                        barSeconds = segmentDays * sessionMinutes * 60 / MAX_SEGMENT_POINTS;
                        lock (locker)
                        {
                            m_adaptedTimeframe = true;
                        }
                    }

                    currentTime = firstSessionStart;
                    // Advances one bar width at a time from the first open. A Saturday time moves
                    // to Monday through the two one-day steps. A time is skipped if it lies
                    // outside that day's session, already exists, is not after endTime or is
                    // already listed.
                    while (currentTime < lastSessionEnd)
                    {
                        currentTime = currentTime.AddSeconds(barSeconds);

                        if (currentTime.DayOfWeek == DayOfWeek.Saturday)
                        {
                            currentTime = currentTime.AddDays(1.0);
                        }

                        if (currentTime.DayOfWeek == DayOfWeek.Sunday)
                        {
                            currentTime = currentTime.AddDays(1.0);
                        }

                        DateTime dayStart = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, sessionStart.Hour, sessionStart.Minute, sessionStart.Second);
                        DateTime dayEnd = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, sessionEnd.Hour, sessionEnd.Minute, sessionEnd.Second);

                        if (currentTime < dayStart)
                        {
                            continue;
                        }

                        if (currentTime > dayEnd)
                        {
                            continue;
                        }

                        if (existingDates.Contains(currentTime))
                        {
                            continue;
                        }

                        if (!(currentTime > endTime))
                        {
                            continue;
                        }

                        if (resList.Contains(currentTime))
                        {
                            continue;
                        }

                        resList.Add(currentTime);
                    }

                    // The pre-open and closing candidates were added first, so sorting restores
                    // time order.
                    resList.Sort();
                }
                else
                {
                    // Daily points are stamped at 23:59:59; the start day is kept only if it falls
                    // on a later calendar day than the last existing bar.
                    DateTime currentDate = new DateTime(segment.StartDate.Year, segment.StartDate.Month, segment.StartDate.Day, 23, 59, 59, 0);
                    if (!existingDates.Contains(currentDate) && currentDate.Date > endTime.Date)
                    {
                        resList.Add(currentDate);
                    }

                    // NumWorkingDays sets how many points are produced; below 1 it counts as 1,
                    // and with 2 or fewer only the start and end points are emitted.
                    int numDays = segment.NumWorkingDays;
                    if (numDays < 1)
                    {
                        numDays = 1;
                    }

                    if (numDays > 2)
                    {
                        double barInterval = 1;
                        // Above 1024 days the step grows fractionally: 2048 days give a step of
                        // 2.0 days and 1022 intermediate points.
                        if (numDays > MAX_SEGMENT_POINTS)
                        {
                            barInterval = numDays / 1024.0;
                            numDays = MAX_SEGMENT_POINTS;
                            lock (locker)
                            {
                                m_adaptedTimeframe = true;
                            }
                        }

                        for (int i = 1; i < numDays - 1; i++)
                        {
                            currentDate = currentDate.AddDays(barInterval);
                            // Landing on Saturday jumps to Monday and Sunday to Monday, keeping
                            // the 23:59:59 time; the shift carries into the later steps.
                            if (currentDate.DayOfWeek == DayOfWeek.Saturday)
                            {
                                currentDate = currentDate.AddDays(2.0);
                            }

                            if (currentDate.DayOfWeek == DayOfWeek.Sunday)
                            {
                                currentDate = currentDate.AddDays(1.0);
                            }

                            if (existingDates.Contains(currentDate))
                            {
                                continue;
                            }

                            if (currentDate > endTime)
                            {
                                resList.Add(currentDate);
                            }
                        }
                    }

                    // The end point uses midnight of EndDate, unlike the 23:59:59 of the other
                    // daily points, and is added only when the last generated point is after
                    // endTime.
                    if (!existingDates.Contains(segment.EndDate.Date) && currentDate > endTime)
                    {
                        resList.Add(segment.EndDate.Date);
                    }
                }

                res = resList;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Reads the symbol's trading hours for now and returns them as times on today's date;
        /// callers use only the time of day. Returns false when the symbol is null or either time
        /// equals DateTime.MinValue.
        /// </summary>
        private static bool CheckMarketSessions(SymbolSelection symbol, out DateTime startTime, out DateTime endTime)
        {
            endTime = (startTime = DateTime.MinValue);
            if (symbol == null)
            {
                return false;
            }

            TimeSpan sessionStart;
            TimeSpan sessionEnd;
            bool isOpen;
            symbol.GetTradingHours(DateTime.Now, out sessionStart, out sessionEnd, out isOpen);

            DateTime dateTime = DateTime.Now.Date;
            startTime = dateTime.AddSeconds(sessionStart.TotalSeconds);

            dateTime = DateTime.Now.Date;
            endTime = dateTime.AddSeconds(sessionEnd.TotalSeconds);

            if (startTime != DateTime.MinValue)
            {
                return endTime != DateTime.MinValue;
            }

            return false;
        }

        /// <summary>
        /// Parses a dot-separated time such as 09.05.00 into today's date at 9:05:00. A string with
        /// fewer than three parts, or any parse failure including an empty part, returns the
        /// current time.
        /// </summary>
        protected static DateTime StrToTime(string s)
        {
            DateTime res = DateTime.Now;
            try
            {
                string[] parts = s.Split('.');
                if (parts.Length >= 3)
                {
                    if (parts[0][0] == '0')
                    {
                        parts[0] = parts[0].Substring(1);
                    }

                    if (parts[1][0] == '0')
                    {
                        parts[1] = parts[1].Substring(1);
                    }

                    if (parts[2][0] == '0')
                    {
                        parts[2] = parts[2].Substring(1);
                    }

                    int sHour = int.Parse(parts[0]);
                    int sMinutes = int.Parse(parts[1]);
                    int sSeconds = int.Parse(parts[2]);

                    res = new DateTime(res.Year, res.Month, res.Day, sHour, sMinutes, sSeconds);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return res;
            }
            return res;
        }

        /// <summary>
        /// Writes the segments and the adapted-timeframe flag into a separate memory block, which
        /// is then written to bw as one unit; generated results are not saved, and a null writer
        /// writes nothing.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw is null)
            {
                return;
            }

            using (MemoryStream insideStream = new MemoryStream())
            {
                using (BinaryWriter bWriter = new BinaryWriter(insideStream))
                {
                    // Layout: magic number, version, segment count, each segment, then the flag;
                    // ReadBinaryReader reads them in exactly this order.
                    bWriter.Write(MAGIC_NUMBER);
                    bWriter.Write(BINARYWRITER_VERSION);

                    int count;
                    if (m_segments != null)
                    {
                        count = m_segments.Count;
                    }
                    else
                    {
                        count = 0;
                    }

                    bWriter.Write(count);
                    if (count > 0)
                    {
                        foreach (ForwardCurveSegment segment in m_segments)
                        {
                            ChartHelper.WriteForwardCurveSegment(bWriter, segment);
                        }
                    }

                    bWriter.Write(m_adaptedTimeframe);
                    bw.Write(insideStream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number. Segments the helper returns as
        /// null are dropped, so the loaded count can be lower than the stored one.
        /// </summary>
        internal static ForwardCurve ReadBinaryReader(BinaryReader br)
        {
            if (br is null)
            {
                return null;
            }

            ForwardCurve res = null;
            using (MemoryStream insideStream = new MemoryStream())
            {
                // Reads back the length-prefixed block SaveBinaryWriter wrote.
                br.Read(insideStream);
                insideStream.Seek(0L, SeekOrigin.Begin);

                using (BinaryReader bReader = new BinaryReader(insideStream))
                {
                    if (bReader.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }

                    // The version is read to keep the stream position in step with the layout.
                    _ = bReader.ReadInt32();
                    res = new ForwardCurve();
                    if (res.m_segments is null)
                    {
                        res.m_segments = new List<ForwardCurveSegment>();
                    }

                    int count = bReader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        ForwardCurveSegment seg = ChartHelper.ReadForwardCurveSegment(bReader);
                        if (seg != null)
                        {
                            res.m_segments.Add(seg);
                        }
                    }

                    res.m_adaptedTimeframe = bReader.ReadBoolean();
                    // Clears generated state and reseeds, so a loaded curve needs Generate before
                    // any results are available.
                    res.ProtoAfterDeserialization();
                }
            }

            return res;
        }
        #endregion
    }
}
