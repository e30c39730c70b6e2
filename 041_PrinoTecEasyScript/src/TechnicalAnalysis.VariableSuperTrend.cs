/*
 * Builds indicator series whose parameters can change from bar to bar by reusing calculations done
 * with fixed parameters. Each method first checks every parameter series with TryCheckBarRange,
 * merges the returned start rows, then walks the bars from that row to the end. At each bar it
 * reads the parameter values and looks them up in a local cache keyed by those values. On a miss
 * it calls the same-named method with plain numeric arguments to compute a whole series. Only the
 * value at the current bar is copied into the output, and multi-output indicators copy each named
 * field separately and return them in a new ConcurrentDictionary keyed by field name.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Calculate Klinger Volume Oscillator
        /// </summary>
        public static TaSdkField KlingerVolumeOscillator(
            TaSdkField high,
            TaSdkField low,
            TaSdkField close,
            TaSdkField volume,
            Variable SignalPeriods,
            Variable LongCycle,
            Variable ShortCycle,
            int MAType)
        {
            // The bar count comes from high alone and sets both the output length and the loop
            // bound.
            int start = GetSize(high);
            int RowStart = 0;
            int RowStart_LongCycle = 0;
            int RowStart_ShortCycle = 0;
            int Row_SignalPeriods;
            int Row_LongCycle;
            int Row_ShortCycle;
            TaSdkField result = new TaSdkField(start);
            object DicOut;
            object RowKey;
            TaSdkField temp1;
            // Each parameter series is checked against 1 and the bar count; any failed check
            // returns the freshly created output with no bars computed.
            if (!TryCheckBarRange(SignalPeriods, 1d, start, out RowStart, true))
                return result;
            if (!TryCheckBarRange(LongCycle, 1d, start, out RowStart_LongCycle, true))
                return result;
            if (!TryCheckBarRange(ShortCycle, 1d, start, out RowStart_ShortCycle, true))
                return result;
            // Merges the three start rows through MathHelpers.ComputeExtremum so the loop begins
            // at one row derived from every parameter series.
            RowStart = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(RowStart, RowStart_LongCycle, 829, 769), RowStart_ShortCycle, 431, 403);
            // Caches whole series keyed by the (signal, long, short) triple, so each combination
            // is computed once however many bars use it. For example, with signal 13 on all bars
            // and long/short switching between (55,34) and (89,55), only two full series are
            // computed.
            DicOut = new Dictionary<Tuple<int, int, int>, TaSdkField>();
            for (int ii = RowStart; ii < start; ii++)
            {
                // Each per-bar value goes through BacktestErrorArgs.ApplyMathFunction and is then
                // cast to int, which truncates any remaining fraction toward zero before it
                // becomes part of the key.
                Row_SignalPeriods = (int)BacktestErrorArgs.ApplyMathFunction(SignalPeriods[ii], 'Į', 'Ű');
                Row_LongCycle = (int)BacktestErrorArgs.ApplyMathFunction(LongCycle[ii], 'ğ', 'Ł');
                Row_ShortCycle = (int)BacktestErrorArgs.ApplyMathFunction(ShortCycle[ii], '˝', 'ʃ');
                RowKey = new Tuple<int, int, int>(Row_SignalPeriods, Row_LongCycle, Row_ShortCycle);
                temp1 = null;
                // A cached null counts as a miss, and the indexer assignment below overwrites that
                // entry with the retried result.
                if (!((Dictionary<Tuple<int, int, int>, TaSdkField>)DicOut).TryGetValue((Tuple<int, int, int>)RowKey, out temp1) || temp1 == null)
                {
                    // Calls the overload that takes plain integer parameters, producing a series
                    // for one fixed combination across all bars.
                    temp1 = KlingerVolumeOscillator(high, low, close, volume, Row_SignalPeriods, Row_LongCycle, Row_ShortCycle, MAType);
                    ((Dictionary<Tuple<int, int, int>, TaSdkField>)DicOut)[RowKey as Tuple<int, int, int>] = temp1;
                }

                // Only the current bar is taken from the cached series. If bar 5 uses (13,55,34),
                // result[5] equals index 5 of that combination's series.
                if (temp1 != null)
                    result.Data[ii] = temp1.Data[ii];

            }
            // Bars before the start row, or whose computation returned null, keep the values the
            // new TaSdkField was created with.
            return result;

        }

        /// <summary>
        /// 计算高低通道和通道中轨
        /// </summary>
        /// <returns>Dictionary返回高低通道和中轨</returns>
        public static ConcurrentDictionary<string, TaSdkField> HighLowBands(
            TaSdkField high,
            TaSdkField low,
            TaSdkField close,
            Variable periods)
        {
            int start = GetSize(high);
            // Held as object and cast at each use. If the period check fails, it is returned
            // empty, with none of the three band fields.
            object DicOut = new ConcurrentDictionary<string, TaSdkField>();
            int RowStart = 0;
            int Row_periods;
            ConcurrentDictionary<string, TaSdkField> temp1;
            TaSdkField chan_up, chan_mid, chan_down;
            if (!TryCheckBarRange(periods, 1d, start, out RowStart, true))
                return DicOut as ConcurrentDictionary<string, TaSdkField>;

            // The three output fields are named by decoded strings. Those names are also the keys
            // used to find matching bands in each cached result and to label the returned
            // dictionary.
            chan_up = new TaSdkField(start, Engine.TradeSimulator2.DecodeStringFromIntKey(606463311, 9, 6));
            chan_mid = new TaSdkField(start, Engine.TradeSimulator2.DecodeStringFromCharKey('\u001D', 642964897, 5));
            chan_down = new TaSdkField(start, BacktestErrorArgs.ResolveCachedText(1, null, 1371957082, 4L));

            // Cache keyed by the integer period alone.
            Dictionary<int, ConcurrentDictionary<string, TaSdkField>> CalcTempDic = new Dictionary<int, ConcurrentDictionary<string, TaSdkField>>();

            for (int ii = RowStart; ii < start; ii++)
            {
                // Converted and cast to int the same way as the other per-bar parameters, so the
                // cache key is a whole number.
                Row_periods = (int)BacktestErrorArgs.ApplyMathFunction(periods[ii], 'Ɣ', 'Ǌ');
                temp1 = null;
                if (!CalcTempDic.TryGetValue(Row_periods, out temp1) || temp1 == null)
                {
                    // With periods [20,20,50,20], bar 0 computes the 20-period bands, bar 1 reuses
                    // them, bar 2 computes the 50-period bands, and bar 3 takes index 3 from the
                    // 20-period result.
                    temp1 = HighLowBands( high, low, close, Row_periods);
                    CalcTempDic.Add(Row_periods, temp1);
                }

                if (temp1 == null)
                    continue;

                // GetField finds each band by name in the cached dictionary. The is-checks below
                // are false for null, so a band missing from the cached result leaves that bar at
                // its initial value.
                var State_chan_up = GetField(chan_up.Name, temp1);
                var State_chan_mid = GetField(chan_mid.Name, temp1);
                var State_chan_down = GetField(chan_down.Name, temp1);

                if (State_chan_up is TaSdkField)
                    chan_up.Data[ii] = State_chan_up.Data[ii];

                if (State_chan_mid is TaSdkField)
                    chan_mid.Data[ii] = State_chan_mid.Data[ii];

                if (State_chan_down is TaSdkField)
                    chan_down.Data[ii] = State_chan_down.Data[ii];

            }
            ((ConcurrentDictionary<string, TaSdkField>)DicOut).AddOrUpdate(chan_up.Name, chan_up, (key, oldValue) => chan_up);
            (DicOut as ConcurrentDictionary<string, TaSdkField>).AddOrUpdate(chan_mid.Name, chan_mid, (key, oldValue) => chan_mid);
            (DicOut as ConcurrentDictionary<string, TaSdkField>).AddOrUpdate(chan_down.Name, chan_down, (key, oldValue) => chan_down);

            // The new dictionary holds the three bands. Their values start at the merged start
            // row; earlier rows stay at their initial values.
            return DicOut as ConcurrentDictionary<string, TaSdkField>;

        }

        /// <summary>
        /// 计算Elder温度计指数
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> ElderThermometerIndex(
            TaSdkField high,
            TaSdkField low,
            Variable periods,
            int MAType)
        {
            // Same per-bar caching as HighLowBands, with a single period parameter and two
            // outputs.
            int start = GetSize(high);
            object DicOut = new ConcurrentDictionary<string, TaSdkField>();
            int RowStart = 0;
            int Row_periods;
            ConcurrentDictionary<string, TaSdkField> temp1;
            TaSdkField eti, eti_r;
            // A failed period check returns an empty dictionary rather than two unfilled fields.
            if (!TryCheckBarRange(periods, 1d, start, out RowStart, true))
                return DicOut as ConcurrentDictionary<string, TaSdkField>;

            // Both output names come from decoded strings and serve as lookup keys into each
            // cached result.
            eti = new TaSdkField(start, SerializationSupport.DecodeCachedString(0, null, 1586999677));
            eti_r = new TaSdkField(start, StringTables.DecodeString(2, 1232954442, ']'));

            Dictionary<int, ConcurrentDictionary<string, TaSdkField>> CalcTempDic = new Dictionary<int, ConcurrentDictionary<string, TaSdkField>>();

            for (int ii = RowStart; ii < start; ii++)
            {
                // The period is turned into an integer key before the cache lookup. MAType is a
                // plain int shared by every bar, so it stays out of the key.
                Row_periods = (int)BacktestErrorArgs.ApplyMathFunction(periods[ii], '\u0310', '\u034E');
                temp1 = null;
                if (!CalcTempDic.TryGetValue(Row_periods, out temp1) || temp1 == null)
                {
                    // Each distinct period triggers one full computation over all bars with the
                    // fixed MAType.
                    temp1 = ElderThermometerIndex(high, low, Row_periods, MAType);
                    CalcTempDic.Add(Row_periods, temp1);
                }

                if (temp1 == null)
                    continue;
                // Either field may be absent from a cached result; that output bar is then left
                // unchanged.
                var State_eti = GetField(eti.Name, temp1);
                var State_eti_r = GetField(eti_r.Name, temp1);

                if (State_eti is TaSdkField)
                    eti.Data[ii] = State_eti.Data[ii];

                if (State_eti_r is TaSdkField)
                    eti_r.Data[ii] = State_eti_r.Data[ii];

            }
            ((ConcurrentDictionary<string, TaSdkField>)DicOut).AddOrUpdate(eti.Name, eti, (key, oldValue) => eti);
            (DicOut as ConcurrentDictionary<string, TaSdkField>).AddOrUpdate(eti_r.Name, eti_r, (key, oldValue) => eti_r);

            return DicOut as ConcurrentDictionary<string, TaSdkField>;

        }

        /// <summary>
        /// 计算Quantitative Stick
        /// </summary>
        public static TaSdkField QStick(
            TaSdkField open,
            TaSdkField close,
            Variable periods,
            int MAType)
        {
            // Sized from open, the first price series this indicator takes.
            int start = GetSize(open);
            TaSdkField result = new TaSdkField(start);
            var RowStart = 0;
            int Row_periods;
            object DicOut;
            TaSdkField temp1;
            if (!TryCheckBarRange(periods, 1d, start, out RowStart, true))
                return result;

            // Keyed only by period, since MAType does not vary across bars.
            DicOut = new Dictionary<int, TaSdkField>();

            for (int ii = RowStart; ii < start; ii++)
            {
                Row_periods = (int)BacktestErrorArgs.ApplyMathFunction(periods[ii], 'Į', 'Ű');
                temp1 = null;
                // A cached null counts as a miss, so the computation for that period is retried.
                if (!(DicOut as Dictionary<int, TaSdkField>).TryGetValue(Row_periods, out temp1) || temp1 == null)
                {
                    temp1 = QStick(open, close, Row_periods, MAType);
                    ((Dictionary<int, TaSdkField>)DicOut).Add(Row_periods, temp1);
                }

                if (temp1 == null)
                    continue;

                // Copies the single bar value from the series computed for this bar's period.
                result.Data[ii] = temp1.Data[ii];

            }


            // Bars before the start row, or whose computation returned null, keep their initial
            // values.
            return result;

        }
        /// <summary>
        /// 计算SuperTrend
        /// </summary>
        public static TaSdkField SuperTrend(
            TaSdkField high,
            TaSdkField low,
            TaSdkField close,
            Variable periods,
            Variable strength,
            Variable multiplier,
            Variable MAType)
        {
            int start = GetSize(high);
            TaSdkField result = new TaSdkField(start);
            var RowStart = 0;
            int RowStart_strength = 0, RowStart_multiplier = 0, RowStart_MAType = 0;
            int Row_periods, Row_strength, Row_MAType;
            double Row_multiplier;
            object DicOut;
            object RowKey;
            TaSdkField temp1;
            if (!TryCheckBarRange(periods, 1d, start, out RowStart, true))
                return result;
            // strength and multiplier are checked with NaN for both bounds, unlike periods (1 to
            // the bar count) and MAType (1 to 10).
            if (!TryCheckBarRange(strength, double.NaN, double.NaN, out RowStart_strength, true))
                return result;
            if (!TryCheckBarRange(multiplier, double.NaN, double.NaN, out RowStart_multiplier, true))
                return result;
            if (!TryCheckBarRange(MAType, 1d, 10d, out RowStart_MAType, true))
                return result;
            // Merges all four start rows into the row where the loop begins.
            RowStart = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(RowStart, RowStart_strength, 563, 527), RowStart_multiplier, 745, 725), RowStart_MAType, 599, 619);
            // The key mixes integer periods, strength and MAType with a double multiplier.
            DicOut = new Dictionary<Tuple<int, int, double, int>, TaSdkField>();
            for (int ii = RowStart; ii < start; ii++)
            {
                Row_periods = (int)BacktestErrorArgs.ApplyMathFunction(periods[ii], 'œ', 'č');
                Row_strength = (int)BacktestErrorArgs.ApplyMathFunction(strength[ii], 'ƃ', 'ǝ');
                // multiplier is kept as a double rather than converted like the others, so the key
                // compares it exactly. 2.0 and 2.05 give separate entries and separate full
                // computations.
                Row_multiplier = (double)multiplier[ii];
                Row_MAType = (int)BacktestErrorArgs.ApplyMathFunction(MAType[ii], 'Ǣ', 'Ƽ');
                RowKey = new Tuple<int, int, double, int>(Row_periods, Row_strength, Row_multiplier, Row_MAType);
                temp1 = null;
                if (!((Dictionary<Tuple<int, int, double, int>, TaSdkField>)DicOut).TryGetValue(RowKey as Tuple<int, int, double, int>, out temp1) || temp1 == null)
                {
                    // Runs the fixed-parameter SuperTrend for this bar's four values and caches
                    // the whole series.
                    temp1 = SuperTrend(high, low, close, Row_periods, Row_strength, Row_multiplier, Row_MAType);
                    ((Dictionary<Tuple<int, int, double, int>, TaSdkField>)DicOut).Add((Tuple<int, int, double, int>)RowKey, temp1);
                }

                // A null result leaves this bar at its initial value.
                if (temp1 != null)
                    result.Data[ii] = temp1.Data[ii];

            }
            return result;

        }

        /// <summary>
        /// 计算简化Super Trend
        /// </summary>
        public static TaSdkField SimpleSuperTrend(
            TaSdkField high,
            TaSdkField low,
            TaSdkField close,
            Variable periods,
            Variable multiplier,
            Variable MAType)
        {
            int start = GetSize(high);
            TaSdkField result = new TaSdkField(start);
            var RowStart = 0;
            int RowStart_multiplier = 0, RowStart_MAType = 0;
            int Row_periods, Row_MAType;
            double Row_multiplier;
            object DicOut;
            object RowKey;
            TaSdkField temp1;
            // Same validation as SuperTrend, without the strength parameter.
            if (!TryCheckBarRange(periods, 1d, start, out RowStart, true))
                return result;
            if (!TryCheckBarRange(multiplier, double.NaN, double.NaN, out RowStart_multiplier, true))
                return result;
            if (!TryCheckBarRange(MAType, 1d, 10d, out RowStart_MAType, true))
                return result;
            // Merges the three start rows into the row where the loop begins.
            RowStart = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(RowStart, RowStart_multiplier, 262, 314), RowStart_MAType, 926, 930);
            DicOut = new Dictionary<Tuple<int, double, int>, TaSdkField>();
            for (int ii = RowStart; ii < start; ii++)
            {
                Row_periods = (int)BacktestErrorArgs.ApplyMathFunction(periods[ii], 'ħ', 'Ź');
                // The multiplier stays a double in the key, so values that differ only slightly
                // still trigger separate computations.
                Row_multiplier = (double)multiplier[ii];
                Row_MAType = (int)BacktestErrorArgs.ApplyMathFunction(MAType[ii], '˷', 'ʩ');
                RowKey = new Tuple<int, double, int>(Row_periods, Row_multiplier, Row_MAType);
                temp1 = null;
                if (!((Dictionary<Tuple<int, double, int>, TaSdkField>)DicOut).TryGetValue(RowKey as Tuple<int, double, int>, out temp1) || temp1 == null)
                {
                    // Computed once per distinct (period, multiplier, MAType) triple and then
                    // reused for every bar with the same triple.
                    temp1 = SimpleSuperTrend(high, low, close, Row_periods, Row_multiplier, Row_MAType);
                    ((Dictionary<Tuple<int, double, int>, TaSdkField>)DicOut).Add(RowKey as Tuple<int, double, int>, temp1);
                }

                if (temp1 != null)
                    result.Data[ii] = temp1.Data[ii];

            }
            // Bars before the start row, or whose computation returned null, keep their initial
            // values.
            return result;

        }
    }

}
