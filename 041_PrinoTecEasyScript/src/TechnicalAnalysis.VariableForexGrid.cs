/*
 * Wrappers that let per-bar Variable inputs drive fixed-parameter indicators: for each bar they
 * turn that bar's parameter values into a key, compute the matching fixed-parameter overload once
 * per distinct key through a local cache, and copy only that bar's value into the output. The
 * class also holds a powers-of-ten table, a cached spline, a public flag and a small pair type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using beeUserFunctionManager;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static ConcurrentDictionary<string, TaSdkField> ForexGrid(TaSdkField high, TaSdkField low, TaSdkField close, Variable atrPeriods, Variable numLevels)
        {
            int size = GetSize(close);
            var output = new ConcurrentDictionary<string, TaSdkField>();
            var inputCache = new Dictionary<Tuple<int, int>, ConcurrentDictionary<string, TaSdkField>>();

            // First bar
            int start;
            // An invalid atrPeriods range returns an empty dictionary instead of the three series.
            if (!TryCheckBarRange(atrPeriods, 2d, size, out start, true)) return output;
            if (!CheckBarRange(numLevels, 1d, size, false)) return output;
            // The loop reads bar i-1, so start is raised to at least 1.
            if (start < 1) start = 1;

            var baseline = new TaSdkField(size);
            var up = new TaSdkField(size);
            var down = new TaSdkField(size);
            for (int i = start; i < size; i++)
            {
                // Baseline falls back to 0 when a result lacks it, while up and down repeat the
                // previous bar's value.
                baseline.Data[i] = 0d;
                up.Data[i] = up.Data[i - 1];
                down.Data[i] = down.Data[i - 1];

                // Get values of current bar
                int period = (int)BacktestErrorArgs.ApplyMathFunction(atrPeriods[i], 'Ɵ', 'ǁ');
                int levels = (int)BacktestErrorArgs.ApplyMathFunction(numLevels[i], 'Ŷ', 'Ĩ');

                // Tuple equality compares the values, so bars sharing a pair reuse one result;
                // constant inputs of 14 and 3 over 500 bars make a single fixed-parameter call.
                var tuple = new Tuple<int, int>(period, levels);

                ConcurrentDictionary<string, TaSdkField> result;
                if (inputCache.TryGetValue(tuple, out result) == false)
                {
                    result = ForexGrid(high, low, close, period, levels);
                    // A null result is cached too, so that combination is not recomputed on later
                    // bars.
                    inputCache.Add(tuple, result);
                }

                if (result == null) continue;

                TaSdkField baselineTemp;
                TaSdkField upperTemp;
                TaSdkField lowerTemp;

                result.TryGetValue("ForexGrid", out baselineTemp);
                result.TryGetValue("GridUpper", out upperTemp);
                result.TryGetValue("GridLower", out lowerTemp);

                if (baselineTemp != null) baseline.Data[i] = baselineTemp.Data[i];

                if (upperTemp != null) up.Data[i] = upperTemp.Data[i];

                if (lowerTemp != null) down.Data[i] = lowerTemp.Data[i];
            }

            // The keys match those read from each cached result, so callers see the same names as
            // the fixed-parameter overload.
            output.AddOrUpdate("ForexGrid", baseline, (key, existing) => baseline);
            output.AddOrUpdate("GridUpper", up, (key, existing) => up);
            output.AddOrUpdate("GridLower", down, (key, existing) => down);
            return output;
        }

        public static TaSdkField VolatilityStop(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, Variable multiplier)
        {
            var cachedFields = new ConcurrentDictionary<Tuple<int, double>, TaSdkField>();
            int size = GetSize(close);
            var closeFast = new TaSdkField(size);
            int start;
            if (!TryCheckBarRange(periods, 1d, size, out start, true)) return closeFast;
            for (int i = start; i < size; i++)
            {
                int periodValue = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ζ', 'ψ');
                // The multiplier is used as a key with exact double equality, so 2.0 and 2.0000001
                // are computed separately.
                double multiplierValue = multiplier[i];
                var tuple = new Tuple<int, double>(periodValue, multiplierValue);
                TaSdkField resultFieldFast;
                if (cachedFields.TryGetValue(tuple, out resultFieldFast) == false)
                {
                    resultFieldFast = null;
                }

                // A cached null is not trusted: that combination is recomputed on every bar that
                // uses it.
                if (resultFieldFast == null)
                {
                    resultFieldFast = VolatilityStop(high, low, close, periodValue, multiplierValue);
                    cachedFields.AddOrUpdate(tuple, resultFieldFast, (key, existing) => resultFieldFast);
                }

                // A bar with no result keeps the value closeFast was created with.
                if (resultFieldFast == null) continue;

                closeFast.Data[i] = resultFieldFast.Data[i];
            }
            return closeFast;
        }

        /// <summary>
        /// Entry k holds 10 to the power k-10, so index 10 is 1 and the table covers 1e-10 to 1e10.
        /// </summary>
        private static double[] PowersOfTen = { 1e-10, 1e-09, 1e-08, 1e-07, 1e-06, 1e-05, 0.0001, 0.001, 0.01, 0.1, 1d, 10d, 100d, 1000d, 10000d, 100000d, 1e+06, 1e+07, 1e+08, 1e+09, 1e+10 };

        private static calneVo.Spline cachedSpline = null;

        public static bool notEnoughBars = false;

        private sealed class Observation
        {
            public double First;
            public double Second;
        }
    }
}
