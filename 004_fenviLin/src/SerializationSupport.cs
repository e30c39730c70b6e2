/*
 * Writes and reads a fixed binary layout for trading-analysis and chart objects through paired
 * static helpers. Each single-value Write puts a one-byte flag (true means null) ahead of the
 * object's own payload. The matching Read consumes that flag and, only when it is false, hands the
 * reader to the type's own static loader. List writers put an Int32 count first and then call the
 * single-value Write per element; list readers read the count and call the single-value reader
 * that many times. Nothing in the stream names the type, so reads must repeat the exact sequence
 * and types of the writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public static partial class SerializationSupport
    {
        #region WRITING
        #region "Single Value"
        #region "TradingObjects"

        /// <summary>
        /// Writes true alone for a null Order, or false followed by whatever Order.SaveBinaryWriter
        /// emits; ReadAnalyzerOrder reads the same two parts back in the same order.
        /// </summary>
        public static void Write(BinaryWriter bw, Order t)
        {
            // With a null writer the call does nothing and writes no bytes, so the stream holds no
            // entry for this value at all.
            if (bw == null)
                return;

            // The `is null` pattern tests the reference directly and bypasses any == operator
            // Order may define, unlike the == checks in the other overloads.
            if (t is null)
            {
                // BinaryWriter stores a bool as a single byte, so a null Order costs exactly one
                // byte and no payload follows it.
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                // The flag has to come before the payload because the reader decides from it
                // whether to call the loader at all.
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// Same flag-then-payload layout; ReadSubOrder is its counterpart, and ReadListOfSubOrder
        /// calls that counterpart once per element.
        /// </summary>
        public static void Write(BinaryWriter bw, SubOrder t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// Pairs with ReadAnalyzerTrade despite the different name pattern; a Trade written here
        /// must be read with that method at the same position in the stream.
        /// </summary>
        public static void Write(BinaryWriter bw, Trade t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// The winning-series and losing-series overloads produce the same kind of bytes, so the
        /// stream cannot tell them apart; only the order of the reads keeps each one matched to its
        /// loader.
        /// </summary>
        public static void Write(BinaryWriter bw, ConsecutiveWinningSeriesData t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, ConsecutiveLosingSeriesData t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                // Reading this position with ReadConsecutiveWinningSeriesData instead would pass
                // these losing-series bytes to the winning-series loader.
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// Overload resolution picks this method by the argument's compile-time type, so a
        /// DailyAnalysisMarketToMarket held in an object-typed variable would not bind here.
        /// </summary>
        public static void Write(BinaryWriter bw, DailyAnalysisMarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// Mirrors ReadDailyRollingPeriodAnalysisMarketToMarket, which reads the flag and then
        /// calls the type's static ReadBinaryReader.
        /// </summary>
        public static void Write(BinaryWriter bw, DailyRollingPeriodAnalysisMarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, WeeklyAnalysisMarketToMarket t)
        {
            if (bw == null)
                return;

            // A false flag tells the reader that a full WeeklyAnalysisMarketToMarket payload
            // follows immediately.
            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// The reader for this type returns through an `as` conversion rather than a cast, but the
        /// bytes written here have the same flag-plus-payload form.
        /// </summary>
        public static void Write(BinaryWriter bw, WeeklyRollingPeriodAnalysisMarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, Monthly_AverageAnalysis_MarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                // The monthly average, period and rolling-period types each have their own
                // overload and reader; the three must not be swapped in the read sequence.
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, Monthly_PeriodAnalysis_MarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, Monthly_RollingPeriodAnalysis_MarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, AnnualAnalysisMarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        public static void Write(BinaryWriter bw, AnnualRollingPeriodAnalysisMarketToMarket t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// The List&lt;Serie&gt; overload calls this once per element, so each element in a list
        /// carries its own null flag.
        /// </summary>
        public static void Write(BinaryWriter bw, Serie t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// BackTester is handled here only as a single value, read back with ReadBackTester.
        /// </summary>
        public static void Write(BinaryWriter bw, BackTester t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// The List&lt;BackTestResults&gt; overload calls this for each element, nulls included.
        /// </summary>
        public static void Write(BinaryWriter bw, BackTestResults t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
        }

        /// <summary>
        /// The chart-settings types keep the same flag byte but call their own save methods. Here
        /// the payload comes from WriteToStream and is loaded again by
        /// Aggregate_Chart_Settings.ReadFromStream.
        /// </summary>
        public static void Write(BinaryWriter bw, Aggregate_Chart_Settings t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.WriteToStream(bw);
            }
        }

        /// <summary>
        /// The payload comes from the instance method Write, and the static
        /// SingleSignal_Chart_Settings.Read rebuilds it on load.
        /// </summary>
        public static void Write(BinaryWriter bw, SingleSignal_Chart_Settings t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.Write(bw);
            }
        }

        /// <summary>
        /// An instance method named Opr_Binary_Aggregate_Chart_GANTT_Settings writes the payload. A
        /// static method of the same name that takes a BinaryReader rebuilds it in
        /// ReadAggregate_Chart_GANTT_Settings.
        /// </summary>
        public static void Write(BinaryWriter bw, Aggregate_Chart_GANTT_Settings t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.Opr_Binary_Aggregate_Chart_GANTT_Settings(bw);
            }
        }

        /// <summary>
        /// Uses an early return instead of else, but the bytes are the same as in the other
        /// overloads: true alone for null, otherwise false followed by Serialize_forSave's payload.
        /// </summary>
        public static void Write(BinaryWriter bw, Aggregate_Chart_CHARTS_Settings t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
                return;
            }

            bw.Write(false);
            t.Serialize_forSave(bw);
        }

        /// <summary>
        /// The payload comes from Serialize and is rebuilt by the static
        /// Gantt_Functions.Deserialize.
        /// </summary>
        public static void Write(BinaryWriter bw, Gantt_Functions t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
                return;
            }

            bw.Write(false);
            t.Serialize(bw);
        }

        /// <summary>
        /// The payload comes from SaveToBinaryWriter and is rebuilt by
        /// ReportGeneralTemplate.Load_FromBinaryReader.
        /// </summary>
        public static void Write(BinaryWriter bw, ReportGeneralTemplate t)
        {
            if (bw == null)
                return;

            if (t == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                t.SaveToBinaryWriter(bw);
            }
        }

        #endregion
        #endregion
        #region "Collections"



        #region "TradingObjects"

        /// <summary>
        /// Writes an Int32 element count and then each Order through the single-value overload. For
        /// example, the list [order, null] becomes the four-byte count 2, then byte false plus the
        /// order's payload, then byte true.
        /// </summary>
        public static void Write(BinaryWriter bw, List<Order> t)
        {
            if (bw == null)
                return;

            // The count is taken before the loop starts. Adding or removing list items during the
            // foreach would throw from the enumerator, so the written count always matches the
            // elements written.
            int i = default;

            if (t == null)
            {
                // A null list and an empty list produce the same four bytes, so ReadListOfOrder
                // returns an empty list for both; a null list comes back as empty, not as null.
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                // Each element goes through Write(BinaryWriter, Order), so a null element is
                // stored as one true byte instead of being skipped, and the count still matches
                // the entries read back.
                foreach (Order o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        /// <summary>
        /// Same count-then-elements layout; ReadListOfSubOrder reads it back.
        /// </summary>
        public static void Write(BinaryWriter bw, List<SubOrder> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (SubOrder o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<Trade> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                // BinaryWriter writes this Int32 as four little-endian bytes, which the ReadInt32
                // call in ReadListOfTrade expects first.
                bw.Write(i);
                foreach (Trade o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        /// <summary>
        /// Elements go into the stream in list order, so the reader rebuilds the list in the same
        /// order.
        /// </summary>
        public static void Write(BinaryWriter bw, List<ConsecutiveWinningSeriesData> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (ConsecutiveWinningSeriesData o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<ConsecutiveLosingSeriesData> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (ConsecutiveLosingSeriesData o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        /// <summary>
        /// Each element has the static type DailyAnalysisMarketToMarket, so the call in the loop
        /// binds to the single-value overload and not back to this list overload.
        /// </summary>
        public static void Write(BinaryWriter bw, List<DailyAnalysisMarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (DailyAnalysisMarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<DailyRollingPeriodAnalysisMarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (DailyRollingPeriodAnalysisMarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        /// <summary>
        /// A list of n elements costs four count bytes plus at least n flag bytes, one per element,
        /// before any payload bytes.
        /// </summary>
        public static void Write(BinaryWriter bw, List<WeeklyAnalysisMarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (WeeklyAnalysisMarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<WeeklyRollingPeriodAnalysisMarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (WeeklyRollingPeriodAnalysisMarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<Monthly_AverageAnalysis_MarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (Monthly_AverageAnalysis_MarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<Monthly_PeriodAnalysis_MarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (Monthly_PeriodAnalysis_MarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<Monthly_RollingPeriodAnalysis_MarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (Monthly_RollingPeriodAnalysis_MarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<AnnualAnalysisMarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (AnnualAnalysisMarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        public static void Write(BinaryWriter bw, List<AnnualRollingPeriodAnalysisMarketToMarket> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (AnnualRollingPeriodAnalysisMarketToMarket o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        /// <summary>
        /// ReadListOfSerie reads lists written here back.
        /// </summary>
        public static void Write(BinaryWriter bw, List<Serie> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (Serie o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        /// <summary>
        /// ReadListOfBackTestResults reads these back; each element, null or not, adds one to the
        /// count.
        /// </summary>
        public static void Write(BinaryWriter bw, List<BackTestResults> t)
        {
            if (bw == null)
                return;

            int i = default;

            if (t == null)
            {
                bw.Write(0);
            }
            else
            {
                i = t.Count;
                bw.Write(i);
                foreach (BackTestResults o_loopVariable in t)
                    Write(bw, o_loopVariable);
            }
        }

        #endregion
        #endregion
        #endregion

        #region READING

        #region "Single Value"
        #region "TradingObjects"

        /// <summary>
        /// Reads one flag byte. True means a null Order was stored and nothing more is consumed;
        /// false means Order.ReadBinaryReader loads the payload that follows.
        /// </summary>
        public static Order ReadAnalyzerOrder(BinaryReader br)
        {
            // Held as object and cast on return; casting a null reference to Order succeeds and
            // yields null.
            object t = default;

            // With a null reader no bytes are consumed and null is returned, the same result as a
            // stored null.
            if (br != null)
            {
                // Reading this byte first keeps the position in step with the layout from
                // Write(BinaryWriter, Order); BinaryReader throws EndOfStreamException here if the
                // stream has already ended.
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    // The loader must consume exactly the bytes that SaveBinaryWriter wrote, or
                    // every later value in the stream is read from the wrong offset.
                    t = Order.ReadBinaryReader(br);
                }

            }

            return (Order)t;
        }

        /// <summary>
        /// Counterpart of Write(BinaryWriter, SubOrder); ReadListOfSubOrder calls it for each
        /// element.
        /// </summary>
        public static SubOrder ReadSubOrder(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = SubOrder.ReadBinaryReader(br);
                }
            }

            return (SubOrder)t;
        }

        /// <summary>
        /// Counterpart of Write(BinaryWriter, Trade); ReadListOfTrade calls it for each element.
        /// </summary>
        public static Trade ReadAnalyzerTrade(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = Trade.ReadBinaryReader(br);
                }

            }

            return (Trade)t;
        }

        /// <summary>
        /// The winning-series and losing-series readers consume the same flag-then-payload shape,
        /// so the caller must pick the right one by its position in the sequence.
        /// </summary>
        public static ConsecutiveWinningSeriesData ReadConsecutiveWinningSeriesData(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = ConsecutiveWinningSeriesData.ReadBinaryReader(br);
                }
            }

            return (ConsecutiveWinningSeriesData)t;
        }

        public static ConsecutiveLosingSeriesData ReadConsecutiveLosingSeriesData(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = ConsecutiveLosingSeriesData.ReadBinaryReader(br);
                }
            }

            return (ConsecutiveLosingSeriesData)t;
        }

        /// <summary>
        /// Returns null for a null reader or a stored null; otherwise it returns whatever
        /// DailyAnalysisMarketToMarket.ReadBinaryReader builds.
        /// </summary>
        public static DailyAnalysisMarketToMarket ReadDailyAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = DailyAnalysisMarketToMarket.ReadBinaryReader(br);
                }

            }

            return (DailyAnalysisMarketToMarket)t;
        }

        public static DailyRollingPeriodAnalysisMarketToMarket ReadDailyRollingPeriodAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = DailyRollingPeriodAnalysisMarketToMarket.ReadBinaryReader(br);
                }
            }

            return (DailyRollingPeriodAnalysisMarketToMarket)t;
        }

        public static WeeklyAnalysisMarketToMarket ReadWeeklyAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = WeeklyAnalysisMarketToMarket.ReadBinaryReader(br);
                }

            }

            return (WeeklyAnalysisMarketToMarket)t;
        }

        public static WeeklyRollingPeriodAnalysisMarketToMarket ReadWeeklyRollingPeriodAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;


            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = WeeklyRollingPeriodAnalysisMarketToMarket.ReadBinaryReader(br);
                }

            }

            // An `as` conversion yields null instead of throwing if the value is not this type. On
            // the null-flag and null-reader paths it returns null, just like the cast used by the
            // other readers.
            return t as WeeklyRollingPeriodAnalysisMarketToMarket;
        }

        public static Monthly_AverageAnalysis_MarketToMarket ReadMonthly_AverageAnalysis_MarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = Monthly_AverageAnalysis_MarketToMarket.ReadBinaryReader(br);
                }

            }

            return (Monthly_AverageAnalysis_MarketToMarket)t;
        }

        public static Monthly_PeriodAnalysis_MarketToMarket ReadMonthly_PeriodAnalysis_MarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = Monthly_PeriodAnalysis_MarketToMarket.ReadBinaryReader(br);
                }

            }

            return (Monthly_PeriodAnalysis_MarketToMarket)t;
        }

        public static Monthly_RollingPeriodAnalysis_MarketToMarket ReadMonthly_RollingPeriodAnalysis_MarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = Monthly_RollingPeriodAnalysis_MarketToMarket.ReadBinaryReader(br);
                }

            }

            return (Monthly_RollingPeriodAnalysis_MarketToMarket)t;
        }

        public static AnnualAnalysisMarketToMarket ReadAnnualAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = AnnualAnalysisMarketToMarket.ReadBinaryReader(br);
                }

            }

            return (AnnualAnalysisMarketToMarket)t;
        }

        public static AnnualRollingPeriodAnalysisMarketToMarket ReadAnnualRollingPeriodAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = AnnualRollingPeriodAnalysisMarketToMarket.ReadBinaryReader(br);
                }

            }

            return (AnnualRollingPeriodAnalysisMarketToMarket)t;
        }

        /// <summary>
        /// Reads one Serie entry as written by Write(BinaryWriter, Serie); ReadListOfSerie calls it
        /// for each element.
        /// </summary>
        public static Serie ReadSerie(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = Serie.ReadBinaryReader(br);
                }

            }

            return (Serie)t;
        }

        /// <summary>
        /// Reads what Write(BinaryWriter, BackTester) produced; none of the list readers here calls
        /// it.
        /// </summary>
        public static BackTester ReadBackTester(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = BackTester.ReadBinaryReader(br);
                }

            }

            return (BackTester)t;
        }

        public static BackTestResults ReadBackTestResults(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = BackTestResults.ReadBinaryReader(br);
                }

            }

            return (BackTestResults)t;
        }

        /// <summary>
        /// The chart-settings readers each call their type's own static loader after the flag; for
        /// this type that loader is ReadFromStream.
        /// </summary>
        public static Aggregate_Chart_Settings ReadAggregate_Chart_Settings(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    t = Aggregate_Chart_Settings.ReadFromStream(br);
                }

            }

            return t as Aggregate_Chart_Settings;
        }

        public static SingleSignal_Chart_Settings ReadSingleSignal_Chart_Settings(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    // The static Read counterpart of the instance Write used in
                    // Write(BinaryWriter, SingleSignal_Chart_Settings).
                    t = SingleSignal_Chart_Settings.Read(br);
                }

            }

            return t as SingleSignal_Chart_Settings;
        }

        public static Aggregate_Chart_GANTT_Settings ReadAggregate_Chart_GANTT_Settings(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    // The static overload takes the BinaryReader and returns a new settings
                    // object, mirroring the instance method used when writing.
                    t = Aggregate_Chart_GANTT_Settings.Opr_Binary_Aggregate_Chart_GANTT_Settings(br);
                }

            }

            return t as Aggregate_Chart_GANTT_Settings;
        }

        public static Aggregate_Chart_CHARTS_Settings ReadAggregate_Chart_CHARTS_Settings(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    // Serialize_fromLoad is the load side of Serialize_forSave.
                    t = Aggregate_Chart_CHARTS_Settings.Serialize_fromLoad(br);
                }
            }

            return t as Aggregate_Chart_CHARTS_Settings;
        }

        public static Gantt_Functions ReadGantt_Functions(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    // Deserialize is the load side of Serialize in Write(BinaryWriter,
                    // Gantt_Functions).
                    t = Gantt_Functions.Deserialize(br);
                }

            }

            return t as Gantt_Functions;
        }

        public static ReportGeneralTemplate ReadReportGeneralTemplate(BinaryReader br)
        {
            object t = default;

            if (br != null)
            {
                if (br.ReadBoolean())
                {
                    t = null;
                }
                else
                {
                    // Load_FromBinaryReader is the load side of SaveToBinaryWriter.
                    t = ReportGeneralTemplate.Load_FromBinaryReader(br);
                }

            }

            return (ReportGeneralTemplate)t;
        }



        #endregion
        #endregion
        #region "Collections"


        #region "TradingObjects"

        /// <summary>
        /// Reads an Int32 count n and then calls ReadAnalyzerOrder n times, keeping stored nulls as
        /// null entries. A null reader returns null instead of a list.
        /// </summary>
        public static List<Order> ReadListOfOrder(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new List<Order>();
                // i is the last index to read, which is the count minus one. For example, count 3
                // gives i = 2 and the loop runs for k = 0, 1 and 2; count 0 gives i = -1, so the
                // loop never runs and an empty list is returned.
                i = br.ReadInt32() - 1;
                k = 0;
                // The loop leaves through break once k passes i, so a negative count behaves like
                // zero.
                while (true)
                {
                    if ((k <= i))
                    {
                        // Each element reads its own flag byte, so the stored count must match
                        // what Write(BinaryWriter, List<Order>) wrote or the reader drifts out of
                        // step.
                        object w = ReadAnalyzerOrder(br);
                        ((List<Order>)t).Add((Order)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }

                }
            }

            return (List<Order>)t;
        }

        /// <summary>
        /// Same layout as ReadListOfOrder, written with a plain while condition instead of
        /// while(true) and break; it consumes the same bytes.
        /// </summary>
        public static List<SubOrder> ReadListOfSubOrder(BinaryReader br)
        {
            List<SubOrder> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new List<SubOrder>();

                i = br.ReadInt32() - 1;

                k = 0;
                // Runs exactly count times; for example, count 1 gives i = 0 and a single pass.
                while ((k <= i))
                {
                    object w = ReadSubOrder(br);
                    t.Add((SubOrder)w);
                    k += 1;
                }
            }

            return t;
        }

        /// <summary>
        /// Returns from inside the reader branch once the list is filled, so the last return runs
        /// only for a null reader and then yields null.
        /// </summary>
        public static List<Trade> ReadListOfTrade(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<Trade>();
                i = br.ReadInt32() - 1;
                k = 0;
                while (true)
                {
                    if ((k <= i))
                    {
                        object w = ReadAnalyzerTrade(br);
                        ((List<Trade>)t).Add((Trade)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }
                }
                return (List<Trade>)t;
            }

            return t as System.Collections.Generic.List<Trade>;
        }

        public static List<ConsecutiveWinningSeriesData> ReadListOfConsecutiveWinningSeriesData(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<ConsecutiveWinningSeriesData>();

                // The list exists before the count is read, so a count of zero still returns an
                // empty list rather than null.
                i = br.ReadInt32() - 1;
                k = 0;
                while (true)
                {
                    if ((k <= i))
                    {
                        object w = ReadConsecutiveWinningSeriesData(br);
                        ((List<ConsecutiveWinningSeriesData>)t).Add((ConsecutiveWinningSeriesData)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return t as System.Collections.Generic.List<ConsecutiveWinningSeriesData>;
        }

        public static List<ConsecutiveLosingSeriesData> ReadListOfConsecutiveLosingSeriesData(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<ConsecutiveLosingSeriesData>();
                i = br.ReadInt32() - 1;
                k = 0;
                while (true)
                {
                    if ((k <= i))
                    {
                        object w = ReadConsecutiveLosingSeriesData(br);
                        ((List<ConsecutiveLosingSeriesData>)t).Add((ConsecutiveLosingSeriesData)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }

                }
            }

            return t as System.Collections.Generic.List<ConsecutiveLosingSeriesData>;
        }

        /// <summary>
        /// t is typed as the list itself, so no casts are needed when adding or returning.
        /// </summary>
        public static List<DailyAnalysisMarketToMarket> ReadListOfDailyAnalysisMarketToMarket(BinaryReader br)
        {
            List<DailyAnalysisMarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<DailyAnalysisMarketToMarket>();

                i = br.ReadInt32() - 1;

                k = 0;
                while ((k <= i))
                {
                    object w = ReadDailyAnalysisMarketToMarket(br);
                    t.Add((DailyAnalysisMarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        public static List<DailyRollingPeriodAnalysisMarketToMarket> ReadListOfDailyRollingPeriodAnalysisMarketToMarket(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<DailyRollingPeriodAnalysisMarketToMarket>();

                i = br.ReadInt32() - 1;
                k = 0;
                while (true)
                {
                    if ((k <= i))
                    {
                        object w = ReadDailyRollingPeriodAnalysisMarketToMarket(br);
                        ((List<DailyRollingPeriodAnalysisMarketToMarket>)t).Add((DailyRollingPeriodAnalysisMarketToMarket)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }

                }

            }

            return (List<DailyRollingPeriodAnalysisMarketToMarket>)t;
        }

        public static List<WeeklyAnalysisMarketToMarket> ReadListOfWeeklyAnalysisMarketToMarket(BinaryReader br)
        {
            List<WeeklyAnalysisMarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<WeeklyAnalysisMarketToMarket>();


                // If the stream holds fewer elements than the count claims, the element reader's
                // flag read hits the end of the stream and throws EndOfStreamException.
                i = br.ReadInt32() - 1;


                k = 0;
                while ((k <= i))
                {
                    object w = ReadWeeklyAnalysisMarketToMarket(br);
                    t.Add((WeeklyAnalysisMarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        public static List<WeeklyRollingPeriodAnalysisMarketToMarket> ReadListOfWeeklyRollingPeriodAnalysisMarketToMarket(BinaryReader br)
        {
            List<WeeklyRollingPeriodAnalysisMarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<WeeklyRollingPeriodAnalysisMarketToMarket>();


                i = br.ReadInt32() - 1;


                k = 0;
                while ((k <= i))
                {
                    object w = ReadWeeklyRollingPeriodAnalysisMarketToMarket(br);
                    t.Add((WeeklyRollingPeriodAnalysisMarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        public static List<Monthly_AverageAnalysis_MarketToMarket> ReadListOfMonthly_AverageAnalysis_MarketToMarket(BinaryReader br)
        {
            List<Monthly_AverageAnalysis_MarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<Monthly_AverageAnalysis_MarketToMarket>();
                // Entries come back in the order they were written, and each may be null when its
                // flag was true.
                i = br.ReadInt32() - 1;

                k = 0;
                while ((k <= i))
                {
                    object w = ReadMonthly_AverageAnalysis_MarketToMarket(br);
                    t.Add((Monthly_AverageAnalysis_MarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        public static List<Monthly_PeriodAnalysis_MarketToMarket> ReadListOfMonthly_PeriodAnalysis_MarketToMarket(BinaryReader br)
        {
            List<Monthly_PeriodAnalysis_MarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<Monthly_PeriodAnalysis_MarketToMarket>();


                i = br.ReadInt32() - 1;


                k = 0;
                while ((k <= i))
                {
                    object w = ReadMonthly_PeriodAnalysis_MarketToMarket(br);
                    t.Add((Monthly_PeriodAnalysis_MarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        public static List<Monthly_RollingPeriodAnalysis_MarketToMarket> ReadListOfMonthly_RollingPeriodAnalysis_MarketToMarket(BinaryReader br)
        {
            List<Monthly_RollingPeriodAnalysis_MarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<Monthly_RollingPeriodAnalysis_MarketToMarket>();

                i = br.ReadInt32() - 1;

                k = 0;
                while ((k <= i))
                {
                    object w = ReadMonthly_RollingPeriodAnalysis_MarketToMarket(br);
                    t.Add((Monthly_RollingPeriodAnalysis_MarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        public static List<AnnualAnalysisMarketToMarket> ReadListOfAnnualAnalysisMarketToMarket(BinaryReader br)
        {
            List<AnnualAnalysisMarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<AnnualAnalysisMarketToMarket>();

                i = br.ReadInt32() - 1;

                k = 0;
                while ((k <= i))
                {
                    object w = ReadAnnualAnalysisMarketToMarket(br);
                    t.Add((AnnualAnalysisMarketToMarket)w);
                    k += 1;
                }

            }

            return t;
        }

        public static List<AnnualRollingPeriodAnalysisMarketToMarket> ReadListOfAnnualRollingPeriodAnalysisMarketToMarket(BinaryReader br)
        {
            List<AnnualRollingPeriodAnalysisMarketToMarket> t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<AnnualRollingPeriodAnalysisMarketToMarket>();

                i = br.ReadInt32() - 1;

                k = 0;
                while ((k <= i))
                {
                    object w = ReadAnnualRollingPeriodAnalysisMarketToMarket(br);
                    t.Add((AnnualRollingPeriodAnalysisMarketToMarket)w);
                    k += 1;
                }
            }

            return t;
        }

        /// <summary>
        /// Rebuilds the list written by Write(BinaryWriter, List&lt;Serie&gt;) with entries in
        /// stream order.
        /// </summary>
        public static List<Serie> ReadListOfSerie(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<Serie>();

                i = br.ReadInt32() - 1;
                k = 0;
                while (true)
                {
                    if ((k <= i))
                    {
                        object w = ReadSerie(br);
                        ((List<Serie>)t).Add((Serie)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }

                }

            }

            return t as System.Collections.Generic.List<Serie>;
        }

        /// <summary>
        /// Reads BackTestResults entries by calling ReadBackTestResults once per counted element.
        /// </summary>
        public static List<BackTestResults> ReadListOfBackTestResults(BinaryReader br)
        {
            object t = default;
            int i = default, k = default;


            if (br != null)
            {
                t = new System.Collections.Generic.List<BackTestResults>();

                i = br.ReadInt32() - 1;
                k = 0;
                while (true)
                {
                    if ((k <= i))
                    {
                        object w = ReadBackTestResults(br);
                        ((List<BackTestResults>)t).Add((BackTestResults)w);
                        k += 1;
                    }
                    else
                    {
                        break;
                    }

                }

            }

            return t as System.Collections.Generic.List<BackTestResults>;
        }

        #endregion
        #endregion
        #endregion

        #region "Data conversion"

        /// <summary>
        /// Extension method that maps each DateTime to its Ticks, a count of 100-nanosecond
        /// intervals. DateTimeKind is not part of Ticks, so it is not kept; a null list gives null.
        /// </summary>
        public static List<long> ConvertToListOfInt64(this List<DateTime> dateList)
        {
            List<long> t = default;
            DateTime i = default;

            if (dateList == null)
                return null;

            // Capacity only presizes the new list; the result still holds exactly one entry per
            // source element.
            t = new System.Collections.Generic.List<long>(dateList.Capacity);
            foreach (System.DateTime i_loopVariable in dateList)
            {
                i = i_loopVariable;
                t.Add(i.Ticks);
            }

            return t;
        }

        /// <summary>
        /// Rebuilds each value with new DateTime(ticks), so every result has Kind Unspecified. A
        /// tick value outside the DateTime range makes the constructor throw
        /// ArgumentOutOfRangeException. Unlike its counterpart, this is not an extension method.
        /// </summary>
        public static List<System.DateTime> ConvertToListOfDateTime(List<long> dateList)
        {
            object t = default;
            long i = default;


            if (dateList == null)
            {
                t = null;
            }
            else
            {
                t = new System.Collections.Generic.List<System.DateTime>(dateList.Capacity);
                foreach (long i_loopVariable in dateList)
                {
                    i = i_loopVariable;
                    (t as System.Collections.Generic.List<System.DateTime>).Add(new DateTime(i));
                }
                // This assignment through `as` leaves t pointing at the same list.
                t = t as System.Collections.Generic.List<System.DateTime>;
            }

            return (List<DateTime>)t;
        }

        /// <summary>
        /// Extension method that maps each TimeSpan to its Ticks; for example, a 1.5-second span
        /// becomes 15,000,000. A null list gives null.
        /// </summary>
        public static List<long> ConvertToListOfInt64(this List<System.TimeSpan> tsList)
        {
            object t = default;
            TimeSpan i = default;


            if (tsList == null)
            {
                t = null;
            }
            else
            {
                t = new System.Collections.Generic.List<long>(tsList.Capacity);
                foreach (System.TimeSpan i_loopVariable in tsList)
                {
                    i = i_loopVariable;
                    ((System.Collections.Generic.List<long>)t).Add(i.Ticks);
                }

                t = t as System.Collections.Generic.List<long>;
            }

            return t as System.Collections.Generic.List<long>;
        }

        /// <summary>
        /// new TimeSpan(ticks) accepts any long, including negative values, so this direction
        /// cannot fail on range. Converting back values produced by ConvertToListOfInt64 gives
        /// equal spans.
        /// </summary>
        public static List<System.TimeSpan> ConvertToListOfTimeSpan(List<long> tsList)
        {
            object t = default;
            long i = default;


            if (tsList == null)
            {
                t = null;
            }
            else
            {
                t = new System.Collections.Generic.List<System.TimeSpan>(tsList.Capacity);
                foreach (long i_loopVariable in tsList)
                {
                    i = i_loopVariable;
                    (t as System.Collections.Generic.List<System.TimeSpan>).Add(new System.TimeSpan(i));
                }
                t = t as System.Collections.Generic.List<System.TimeSpan>;
            }

            return t as System.Collections.Generic.List<System.TimeSpan>;
        }
        #endregion

    }
}
