/*
 * Computes indicators whose parameters may change from bar to bar. Each method first validates its
 * parameter series with TryCheckBarRange and takes the largest returned start bar. It then walks
 * the bars, reads that bar's parameter values, and computes a fixed-parameter result for each
 * distinct combination only once, caching it in a dictionary local to the call. Only the value at
 * the current bar is copied into pre-sized output fields. A failed check returns an empty output,
 * and bars before the start keep the fields' initial values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static TaSdkField CommodityChannelIndex(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, int maType, string name)
        {
            int size = GetSize(high);
            TaSdkField result = new TaSdkField(size, name);
            int m;

            // The out value m is the first bar the loop processes. If the check fails, the named
            // but unfilled result is returned.
            if (!TryCheckBarRange(periods, 1d, size, out m, true)) return result;
            Dictionary<int, TaSdkField> searches = new Dictionary<int, TaSdkField>();
            for (int i = m; i < size; i++)
            {
                // The bar's period is passed through ApplyMathFunction and cast to int, and that
                // int is the cache key. For periods 14, 14, 20 on three bars, only two full
                // computations run.
                int s = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ɦ', 'ȸ');
                TaSdkField rInst = default;

                if (!searches.TryGetValue(s, out rInst) || rInst == null)
                {
                    // This calls the overload taking an int period, which computes the whole
                    // series for one fixed period. The name argument is not forwarded to it.
                    rInst = CommodityChannelIndex(high, low, close, s, maType);
                    searches.Add(s, rInst);
                }
                // Only bar i is copied, so each output bar reflects the period in effect at that
                // bar, not a single series.
                if (rInst != null)
                    result.Data[i] = rInst.Data[i];
            }
            return result;
        }
        /// <summary>
        /// Convenience overload that passes an empty name to the full version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static TaSdkField CommodityChannelIndex(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, int maType) { return CommodityChannelIndex(high, low, close, periods, maType, string.Empty); }

        /// <summary>
        /// Returns two series keyed by field name. The cache key is every distinct combination of
        /// the four per-bar parameters.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> StochasticMomentumIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, Variable kPeriods, Variable kSmooth, Variable kDoubleSmooth, Variable dPeriods, int maType, int pctD_maType)
        {
            int size = GetSize(open);
            TaSdkField internalResults = new TaSdkField(size, Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 14L, 857715999, 7));
            TaSdkField pctDResults = new TaSdkField(size, Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis), 3, 1652895829, null));
            ConcurrentDictionary<string, TaSdkField> fields = new ConcurrentDictionary<string, TaSdkField>();
            Dictionary<Tuple<int, int, int, int>, ConcurrentDictionary<string, TaSdkField>> searches = new Dictionary<Tuple<int, int, int, int>, ConcurrentDictionary<string, TaSdkField>>();
            int mValue;
            int mPeriods;
            int mSmooth;
            int mDblSmooth;
            int mDPeriods;

            // Moving-average types below 1 fall back to type 2 instead of aborting, unlike
            // KeltnerChannel and BollingerBands.
            if (maType < 1) maType = 2;
            if (pctD_maType < 1) pctD_maType = 2;
            // If any of the four parameter series fails its range check, the empty dictionary is
            // returned without either series.
            if (!TryCheckBarRange(kPeriods, 1d, size, out mPeriods, true)) return fields;
            if (!TryCheckBarRange(kSmooth, 1d, size, out mSmooth, true)) return fields;
            if (!TryCheckBarRange(kDoubleSmooth, 1d, size, out mDblSmooth, true)) return fields;
            if (!TryCheckBarRange(dPeriods, 1d, size, out mDPeriods, true)) return fields;
            // The loop starts at the latest start bar of the four checks, so every parameter is
            // usable. For starts 3, 1, 5 and 2, the loop begins at bar 5.
            mValue = Math.Max(Math.Max(Math.Max(mPeriods, mSmooth), mDblSmooth), mDPeriods);
            for (int i = mValue; i < size; i++)
            {
                int kp = (int)BacktestErrorArgs.ApplyMathFunction(kPeriods[i], '̨', 'Ͷ');
                int ks = (int)BacktestErrorArgs.ApplyMathFunction(kSmooth[i], 'ɢ', 'ȼ');
                int ds = (int)BacktestErrorArgs.ApplyMathFunction(kDoubleSmooth[i], 'Ɏ', 'Ȑ');
                int dp = (int)BacktestErrorArgs.ApplyMathFunction(dPeriods[i], 'ȿ', 'ɡ');
                // The tuple compares by value, so bars sharing all four parameters reuse one
                // computation.
                Tuple<int, int, int, int> tKey = new Tuple<int, int, int, int>(kp, ks, ds, dp);
                ConcurrentDictionary<string, TaSdkField> rResults;

                if (!searches.TryGetValue(tKey, out rResults) || rResults == null)
                    searches.Add(tKey, rResults = StochasticMomentumIndex(open, high, low, close, kp, ks, ds, dp, maType, pctD_maType));

                // If the fixed-parameter computation returned null, this bar is skipped and both
                // outputs keep their initial value there.
                if (rResults == null) continue;

                // Both series are looked up by name in the cached result. A missing series leaves
                // only that output untouched at this bar.
                TaSdkField kIndex = GetField(Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 3L, 857715995, 3), rResults);
                TaSdkField pctDIndex = GetField(Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis), 8, 1652895838, null), rResults);

                if (kIndex != null) internalResults.Data[i] = kIndex.Data[i];
                if (pctDIndex != null) pctDResults.Data[i] = pctDIndex.Data[i];
            }

            // The filled series are published under their own names, and AddOrUpdate replaces any
            // entry with the same name.
            fields.AddOrUpdate(internalResults.Name, internalResults, (key, existing) => internalResults);
            fields.AddOrUpdate(pctDResults.Name, pctDResults, (key, existing) => pctDResults);
            return fields;
        }

        /// <summary>
        /// Returns upper, middle and lower bands for a per-bar period and a per-bar multiplier.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> KeltnerChannel(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, int maType, Variable multiplier)
        {
            int size = GetSize(high);
            TaSdkField upper = new TaSdkField(size, Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 0L, 857716021, 5));
            TaSdkField mid = new TaSdkField(size, Engine.ScriptState.DecodeText(6, null, 289584380));
            TaSdkField lower = new TaSdkField(size, SerializationSupport.DecodeCachedString(5, null, 1586999571));
            ConcurrentDictionary<string, TaSdkField> fields = new ConcurrentDictionary<string, TaSdkField>();
            Dictionary<Tuple<int, double>, ConcurrentDictionary<string, TaSdkField>> searches = new Dictionary<Tuple<int, double>, ConcurrentDictionary<string, TaSdkField>>();
            int mValue;
            int m;

            // A negative moving-average type aborts with an empty dictionary, while zero is
            // allowed through.
            if (maType < 0) return fields;
            if (!TryCheckBarRange(periods, 1d, size, out mValue, true)) return fields;
            // Only the period series sets the start bar. The multiplier is read at every bar from
            // there without its own range check.
            for (m = mValue; m < size; m++)
            {
                int p = (int)BacktestErrorArgs.ApplyMathFunction(periods[m], 'Ń', 'ĝ');
                // The multiplier joins the key as a raw double, and doubles match only when
                // exactly equal. Values differing in the last digit therefore cause separate full
                // computations.
                double a = multiplier[m];
                Tuple<int, double> tKey = new Tuple<int, double>(p, a);
                ConcurrentDictionary<string, TaSdkField> rResults;

                if (!searches.TryGetValue(tKey, out rResults) || rResults == null)
                    searches.Add(tKey, rResults = KeltnerChannel(high, low, close, p, maType, a));

                if (rResults == null) continue;

                // Each band is fetched by name from the cached result and copied only at bar m.
                TaSdkField kUpper = GetField(Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 0L, 857716020, 4), rResults);
                TaSdkField kMid = GetField(Engine.ScriptState.DecodeText(1, null, 289584379), rResults);
                TaSdkField kLower = GetField(SerializationSupport.DecodeCachedString(6, null, 1586999568), rResults);

                if (kUpper != null) upper.Data[m] = kUpper.Data[m];
                if (kMid != null) mid.Data[m] = kMid.Data[m];
                if (kLower != null) lower.Data[m] = kLower.Data[m];
            }

            // All three bands are returned even if some bars were skipped, and skipped bars keep
            // their initial values.
            fields.AddOrUpdate(upper.Name, upper, (key, existing) => upper);
            fields.AddOrUpdate(lower.Name, lower, (key, existing) => lower);
            fields.AddOrUpdate(mid.Name, mid, (key, existing) => mid);
            return fields;
        }

        /// <summary>
        /// Bollinger bands over one source, with per-bar period and per-bar standard-deviation
        /// count.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> BollingerBands(TaSdkField source, Variable periods, Variable standardDeviations, int maType)
        {
            // The size comes from source.DataLength directly rather than from GetSize.
            int size = source.DataLength;
            TaSdkField upper = new TaSdkField(size, Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis), 4, 1652895830, null));
            TaSdkField lower = new TaSdkField(size, Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 0L, 857716024, 1));
            TaSdkField mid = new TaSdkField(size, Engine.ScriptState.DecodeText(0, null, 289584374));
            ConcurrentDictionary<string, TaSdkField> fields = new ConcurrentDictionary<string, TaSdkField>();
            Dictionary<Tuple<int, double>, ConcurrentDictionary<string, TaSdkField>> searches = new Dictionary<Tuple<int, double>, ConcurrentDictionary<string, TaSdkField>>();
            int mValue;
            int mDev;

            if (maType < 0) return fields;
            if (!TryCheckBarRange(periods, 1d, size, out mValue, true)) return fields;
            // The deviation series is checked against the range 0 to 100, with the flag false
            // where the period check uses true. Its out value still feeds the start bar.
            if (!TryCheckBarRange(standardDeviations, 0d, 100d, out mDev, false)) return fields;
            // The later of the two start bars is used, so both parameters are valid from the first
            // processed bar.
            mValue = Math.Max(mValue, mDev);

            for (int i = mValue; i < size; i++)
            {
                int p = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ν', 'σ');
                // The deviation is not converted like the period. It keys the cache as an exact
                // double, as in KeltnerChannel.
                double d = standardDeviations[i];
                Tuple<int, double> key = new Tuple<int, double>(p, d);
                ConcurrentDictionary<string, TaSdkField> rResults;

                if (!searches.TryGetValue(key, out rResults) || rResults == null)
                    searches.Add(key, rResults = BollingerBands(source, p, d, maType));

                // A null result skips the bar and leaves all three bands unchanged at i.
                if (rResults == null) continue;

                TaSdkField kUpper = GetField(Engine.ScriptState.DecodeString(typeof(TaSdkField), 2, 1652895824, null), rResults);
                TaSdkField kLower = GetField(Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 8L, 857716029, 4), rResults);
                TaSdkField kMid = GetField(Engine.ScriptState.DecodeText(3, null, 289584373), rResults);

                if (kUpper != null) upper.Data[i] = kUpper.Data[i];
                if (kLower != null) lower.Data[i] = kLower.Data[i];
                if (kMid != null) mid.Data[i] = kMid.Data[i];
            }

            fields.AddOrUpdate(upper.Name, upper, (k, existing) => upper);
            fields.AddOrUpdate(mid.Name, mid, (k, existing) => mid);
            fields.AddOrUpdate(lower.Name, lower, (k, existing) => lower);
            return fields;
        }
    }
}
