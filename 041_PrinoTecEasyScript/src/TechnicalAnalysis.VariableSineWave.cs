/*
 * Builds per-bar indicator series whose period-like inputs can change from bar to bar. Each method
 * except Restrict and RestrictPeriods reads the parameter at each bar, converts it where needed,
 * and calls the fixed-parameter overload of the same name once per distinct value, caching the
 * full result series. It then copies only element i of that series into the output. Restrict and
 * RestrictPeriods instead clamp each bar against per-bar limits in a parallel loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Technical Analysis Software Development Kit
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Autocorrelation coefficient
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="periods">Lags</param>
        /// <param name="length">Data window length</param>
        /// <returns>Autocorrelation coefficient</returns>
        public static TaSdkField Autocorrelation(TaSdkField source, Variable periods, Variable length)
        {
            var srcLen = source.Data.Length;
            // The output has one slot per source bar; slots before the start bar are never written
            // and keep whatever the TaSdkField constructor put there.
            var output = new TaSdkField(srcLen);

            // A failed range check returns the output untouched; on success lagsLast is the bar
            // the loop starts from.
            if (!TryCheckBarRange(periods, 1d, srcLen, out var lagsLast, true))
            {
                return output;
            }
            
            // Unlike lags, the length check is called with NaN bounds.
            if (!TryCheckBarRange(length, double.NaN, double.NaN, out var lengthLast, true))
            {
                return output;
            }

            // The start bar combines the results of both checks, so the loop begins only where
            // both parameters were accepted.
            lagsLast = MathHelpers.ComputeExtremum(lagsLast, lengthLast, 377, 325);

            // Keyed by the converted (lag, length) pair, so each distinct pair costs one full
            // computation. For example, if bars 10 to 99 all carry lag 5 and length 20, a single
            // overload call serves all 90 bars.
            var cache = new Dictionary<Tuple<int, int>, TaSdkField>();
            for (var i = lagsLast; i < srcLen; i++)
            {
                var i1 = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], '˲', 'ʬ');
                var i2 = (int)BacktestErrorArgs.ApplyMathFunction(length[i], 'Ϻ', 'Τ');
                var tuple = new Tuple<int, int>(i1, i2);
                // A null result is stored and still found by TryGetValue, so that pair is not
                // recomputed and its bars are skipped at the null check below.
                if (!cache.TryGetValue(tuple, out var field))
                {
                    field = Autocorrelation(source, i1, i2);
                    cache.Add(tuple, field);
                }

                if (field != null)
                {
                    output.Data[i] = field.Data[i];
                }
            }

            return output;
        }

        /// <summary>
        /// Generic oscillator
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="periods">Oscillator periods</param>
        /// <returns>Generic oscillator</returns>
        public static TaSdkField GenericOscillator(TaSdkField source, Variable periods)
        {
            var dataLength = source.Data.Length;
            var output = new TaSdkField(dataLength);

            // Periods are checked against the range 1 to the bar count; minLength becomes the
            // first bar processed.
            if (!TryCheckBarRange(periods, 1d, dataLength, out var minLength, true))
            {
                return output;
            }

            var cache = new Dictionary<int, TaSdkField>();
            for (var i = minLength; i < dataLength; i++)
            {
                var intervalLength = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ǝ', 'ƃ');
                // Unlike Autocorrelation, a cached null counts as a miss, so the overload is
                // called again for that period on every bar that uses it.
                if (!cache.TryGetValue(intervalLength, out var value) || value == null)
                {
                    value = GenericOscillator(source, intervalLength);
                    cache[intervalLength] = value;
                }

                if (value != null)
                {
                    output.Data[i] = value.Data[i];
                }
            }
		
            return output;
        }

        /// <summary>
        /// Sinewave indicator
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="periods">intervalPeriodsLength</param>
        /// <returns>dictionary of 2 fields (sine/lead)</returns>
        public static ConcurrentDictionary<string, TaSdkField> SineWave(TaSdkField source, Variable periods)
        {
            var dataLength = source.DataLength;

            // Each anonymous holder pairs an output field, named after a SineWave member, with an
            // update delegate that returns the value already stored, so AddOrUpdate never replaces
            // a field already present under that name.
            var f1 = new
            {
                item = new TaSdkField(dataLength, nameof(EasyScript.SineWave.Sine)),
                update = new Func<string, TaSdkField, TaSdkField>((key, field) => field)
            };

            var f2 = new
            {
                item = new TaSdkField(dataLength, nameof(EasyScript.SineWave.Lead)),
                update = new Func<string, TaSdkField, TaSdkField>((key, field) => field)
            };

            // Both named fields are inserted before the range check, so even the early return
            // gives callers the Sine and Lead keys.
            var infoFields = new ConcurrentDictionary<string, TaSdkField>();
            infoFields.AddOrUpdate(f1.item.Name, f1.item, f1.update);
            infoFields.AddOrUpdate(f2.item.Name, f2.item, f2.update);

            // On failure both fields are returned as constructed, with no bar written.
            if (!(TryCheckBarRange(periods, 1d, dataLength, out var minLength, true)))
            {
                return infoFields;
            }

            var cache = new Dictionary<int, ConcurrentDictionary<string, TaSdkField>>();
            for (var i = minLength; i < dataLength;)
            {
                var periodLength = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], '˴', 'ʪ');
                ConcurrentDictionary<string, TaSdkField> sinewaveInfo;
                // A missing key and a cached null both leave sinewaveInfo null, which forces a
                // fresh computation, the same retry rule as GenericOscillator.
                if (cache.ContainsKey(periodLength))
                {
                    if (!cache.TryGetValue(periodLength, out sinewaveInfo))
                    {
                        sinewaveInfo = null;
                    }
                }
                else
                {
                    sinewaveInfo = null;
                }

                if (sinewaveInfo == null)
                {
                    sinewaveInfo = SineWave(source, periodLength);
                    cache[periodLength] = sinewaveInfo;
                }

                if (sinewaveInfo != null)
                {
                    // Fields are looked up by name in the per-period result; if either is absent,
                    // only that output stays unwritten for this bar.
                    var sin = GetField(nameof(EasyScript.SineWave.Sine), sinewaveInfo);
                    var lead = GetField(nameof(EasyScript.SineWave.Lead), sinewaveInfo);

                    if (sin != null)
                    {
                        f1.item.Data[i] = sin.Data[i];
                    }

                    if (lead != null)
                    {
                        f2.item.Data[i] = lead.Data[i];
                    }
                }

                // The counter advances only here, at the end of the body; nothing in the loop
                // skips this step, so each bar is visited exactly once.
                i++;
            }

            return infoFields;
        }

        /// <summary>
        /// ZScore calculation
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="periods">Periods parameter</param>
        /// <returns>ZScore</returns>
        public static TaSdkField ZScore(TaSdkField source, Variable periods)
        {         
            var intervalTicksLength = source.DataLength;
            var output = new TaSdkField(intervalTicksLength);

            // Periods are checked against the range 1 to the bar count; the out value is the first
            // bar processed.
            if (!TryCheckBarRange(periods, 1d, intervalTicksLength, out var intervalPeriodsLength, true))
            {
                return output;
            }

            var cache = new Dictionary<int, TaSdkField>();
            for (var i = intervalPeriodsLength; i < intervalTicksLength; i++)
            {
                var periodLength = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ú', '\u0084');
                // As in Autocorrelation, a cached null is found by TryGetValue and is not retried.
                if (!cache.TryGetValue(periodLength, out var field))
                {
                    field = ZScore(source, periodLength);
                    cache.Add(periodLength, field);
                }

                if (field != null)
                {
                    output.Data[i] = field.Data[i];
                }
            }
            
            return output;
        }

        /// <summary>
        /// Standard error
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="periods">Periods</param>
        /// <param name="smooth">Smooth periods</param>
        /// <returns>Standard error</returns>
        public static TaSdkField StandardError(TaSdkField source, Variable periods, Variable smooth)
        {
            var dataLength = source.DataLength;
            var output = new TaSdkField(dataLength);

            // Periods must be at least 2 while smoothing may be 1, and either failure returns the
            // unwritten output.
            if (!TryCheckBarRange(periods, 2d, dataLength, out var periodsLast, true))
            {
                return output;
            }

            if (!TryCheckBarRange(smooth, 1d, dataLength, out var smoothLast, true))
            {
                return output;
            }

            // The loop's start bar is taken from both checks through ComputeExtremum.
            smoothLast = MathHelpers.ComputeExtremum(periodsLast, smoothLast, 1008, 972);

            var cache = new Dictionary<Tuple<int, int>, TaSdkField>();
            for (var i = smoothLast; i < dataLength; i++)
            {
                var p1 = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ɰ', 'Ȯ');
                var p2 = (int)BacktestErrorArgs.ApplyMathFunction(smooth[i], 'ˤ', 'ʺ');
                var tuple = new Tuple<int, int>(p1, p2);
                
                TaSdkField field;               
                // A missing pair and a cached null both lead to a recomputation at the null check
                // below.
                if (cache.ContainsKey(tuple))
                {
                    if (!cache.TryGetValue(tuple, out field))
                    {
                        field = null;
                    }
                }
                else
                {
                    field = null;
                }

                if (field == null)
                {
                    field = StandardError(source, p1, p2);
                    cache[tuple] = field;
                }

                if (field != null)
                {
                    // The value is read through the field's indexer rather than its Data array.
                    output.Data[i] = field[i];
                }
            }

            return output;
        }

        /// <summary>
        /// Restrict values to the range between the limits
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="minLimit">Minimal value</param>
        /// <param name="maxLimit">Maximal value</param>
        public static TaSdkField Restrict(TaSdkField source, Variable minLimit, Variable maxLimit)
        {
            var length = source.DataLength;
            var output = new TaSdkField(length);

            // Each iteration reads only its own index and writes only its own output slot, so the
            // bars are independent and can run in parallel. The lower limit is tested first: with
            // value 5, min 10 and max 3 the result is 10, while value 7, min 2 and max 3 gives 3.
            // A NaN value fails both comparisons and is copied through unchanged.
            Parallel.For(0, length, i =>
            {
                var value = source[i];
                if (value < minLimit[i])
                {
                    output.Data[i] = minLimit[i];
                }
                else if (value > maxLimit[i])
                {
                    output.Data[i] = maxLimit[i];
                }
                else
                {
                    output.Data[i] = value;
                }
            });

            return output;
        }

        /// <summary>
        /// Restrict values from less than limit
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="minLimit">Minimal value</param>
        public static TaSdkField RestrictPeriods(TaSdkField source, Variable minLimit)
        {
            var length = source.DataLength;
            var output = new TaSdkField(length);

            // Only the lower bound is applied. For example, value 4 with limit 6 becomes 6, while
            // 8 stays 8.
            Parallel.For(0, length, i =>
            {
                var value = source[i];
                output.Data[i] = value < minLimit[i] ? minLimit[i] : value;
            });

            return output;
        }

        /// <summary>
        /// Trailing indicator
        /// </summary>
        /// <param name="source">Source data</param>
        /// <param name="percent">Percent parameter</param>
        public static TaSdkField Trailing(TaSdkField source, Variable percent)
        {
            var dataLength = source.DataLength;
            var output = new TaSdkField(dataLength);

            // There is no bar range check, and the loop starts at bar 0. The cache is keyed by the
            // raw double percent, with no integer conversion, so 1.5 and 1.50001 are computed
            // separately. NaN keys match each other because double.Equals treats NaN as equal to
            // NaN.
            var cache = new Dictionary<double, TaSdkField>();
            for (var i = 0; i < dataLength; i++)
            {
                var percentValue = percent[i];
                if (!cache.TryGetValue(percentValue, out var field))
                {
                    field = Trailing(source, percentValue);
                    cache.Add(percentValue, field);
                }

                // A null result leaves that bar as constructed.
                if (field != null)
                {
                    output.Data[i] = field.Data[i];
                }
            }

            return output;
        }
    }
}
