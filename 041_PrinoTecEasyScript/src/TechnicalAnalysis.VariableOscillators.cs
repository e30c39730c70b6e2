/*
 * Builds variable-period versions of several oscillators and volatility indicators, where the
 * period may change from bar to bar. Each method checks its period series with TryCheckBarRange,
 * then walks from the returned begin index to the last bar and turns each bar's period into an int
 * through BacktestErrorArgs.ApplyMathFunction. The whole series for each distinct period, or pair
 * of periods, is computed once by the fixed-period call, kept in a dictionary, and reused; only
 * the value at the current bar is copied into the result. Bars before the begin index are never
 * written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        #region ChandeMomentumOscillator
        /// <summary>
        /// Mixes fixed-period Chande Momentum series bar by bar. For example, if periods holds 14,
        /// 14, 20 at bars 5, 6, 7, the 14-bar series is computed once and gives bars 5 and 6, and a
        /// second 20-bar series gives bar 7.
        /// </summary>
        public static TaSdkField ChandeMomentumOscillator(TaSdkField source, Variable periods, string name)
        {
            // The output length follows the source, so periods is only read at indices below
            // source.DataLength.
            int dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            // If the period series fails the range check, the result comes back as freshly
            // constructed, with no bar filled.
            if (!TryCheckBarRange(periods, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            // The cache is keyed by the integer period, so the cost grows with the number of
            // distinct periods, not with the number of bars.
            var results = new Dictionary<int, TaSdkField>();
            int index = beginIndex;
            int length;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                // The period value at this bar is turned into an int before it is used as a cache
                // key, so nearby fractional periods can share one cached series.
                length = (int)BacktestErrorArgs.ApplyMathFunction(periods[index], 'ͭ', '̳');

                if (!results.TryGetValue(length, out TEMP))
                {
                    TEMP = null;
                }

                // A cache miss leaves TEMP null, which triggers the one computation for this
                // period.
                if (TEMP == null)
                {
                    TEMP = ChandeMomentumOscillator(source, length);
                    results.Add(length, TEMP);
                }

                if (TEMP != null)
                {
                    // Only the current bar is taken from the cached series; the other bars of that
                    // series are used when later bars share the same period.
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }
        #endregion

        #region MomentumOscillator
        /// <summary>
        /// Mixes fixed-period Momentum series bar by bar, in the same way as
        /// ChandeMomentumOscillator above.
        /// </summary>
        public static TaSdkField MomentumOscillator(TaSdkField source, Variable periods, string name)
        {
            int dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            if (!TryCheckBarRange(periods, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            var results = new Dictionary<int, TaSdkField>();
            int index = beginIndex;
            int length;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                length = (int)BacktestErrorArgs.ApplyMathFunction(periods[index], 'υ', 'Λ');

                if (!results.TryGetValue(length, out TEMP))
                {
                    TEMP = null;
                }

                if (TEMP == null)
                {
                    // The inner call gets an empty name because its series is only a cache entry;
                    // only the outer result carries the caller's name.
                    TEMP = MomentumOscillator(source, length, String.Empty);
                    results.Add(length, TEMP);
                }

                if (TEMP != null)
                {
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }
        #endregion

        #region TRIX
        /// <summary>
        /// Builds a variable-period TRIX by caching one full TRIX series per distinct integer
        /// period and copying the value at each bar.
        /// </summary>
        public static TaSdkField TRIX(TaSdkField source, Variable periods, string name)
        {
            int dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            if (!TryCheckBarRange(periods, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            var results = new Dictionary<int, TaSdkField>();
            int index = beginIndex;
            int length;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                length = (int)BacktestErrorArgs.ApplyMathFunction(periods[index], 'ã', '½');

                if (!results.TryGetValue(length, out TEMP))
                {
                    TEMP = null;
                }

                if (TEMP == null)
                {
                    // Each distinct period costs one full-length TRIX computation over the whole
                    // source, even if that period appears at only one bar.
                    TEMP = TRIX(source, length, String.Empty);
                    results.Add(length, TEMP);
                }

                if (TEMP != null)
                {
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }
        #endregion

        #region Vertical Horizontal Filter
        /// <summary>
        /// Builds a variable-period Vertical Horizontal Filter by taking each bar's value from the
        /// cached series for that bar's period.
        /// </summary>
        public static TaSdkField VerticalHorizontalFilter(TaSdkField source, Variable periods, string name)
        {
            int dataLength = source.DataLength;
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            if (!TryCheckBarRange(periods, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            var results = new Dictionary<int, TaSdkField>();
            int index = beginIndex;
            int length;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                length = (int)BacktestErrorArgs.ApplyMathFunction(periods[index], 'N', '\u0010');

                if (!results.TryGetValue(length, out TEMP))
                {
                    TEMP = null;
                }

                if (TEMP == null)
                {
                    TEMP = VerticalHorizontalFilter(source, length, String.Empty);
                    results.Add(length, TEMP);
                }

                if (TEMP != null)
                {
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }
        #endregion

        #region WilliamsPctR
        /// <summary>
        /// Builds a variable-period Williams %R from three price series; close sets the output
        /// length, and high and low are passed through unchanged to each fixed-period computation.
        /// </summary>
        public static TaSdkField WilliamsPctR(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods, string name)
        {
            int dataLength = GetSize(close);
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            // Only the period series is checked against close's length here; high and low are not
            // compared with it.
            if (!TryCheckBarRange(periods, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            var results = new Dictionary<int, TaSdkField>();
            int index = beginIndex;
            int length;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                length = (int)BacktestErrorArgs.ApplyMathFunction(periods[index], '͔', '̊');

                if (!results.TryGetValue(length, out TEMP))
                {
                    TEMP = null;
                }

                if (TEMP == null)
                {
                    TEMP = WilliamsPctR(high, low, close, length, String.Empty);
                    results.Add(length, TEMP);
                }

                if (TEMP != null)
                {
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }
        #endregion

        #region Volume Oscillator
        /// <summary>
        /// Both the short-term and long-term periods can vary by bar, so each cached series is
        /// keyed by the pair of integer periods; maType and pointsOrPercent stay the same for all
        /// bars.
        /// </summary>
        public static TaSdkField VolumeOscillator(TaSdkField volume, Variable shortTerm, Variable longTerm, int maType, int pointsOrPercent, string name)
        {
            int dataLength = volume.DataLength;
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            if (!TryCheckBarRange(shortTerm, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            int beginIndexLongTerm;
            // Either period series failing its range check returns the result with no bar filled.
            if (!TryCheckBarRange(longTerm, 1d, dataLength, out beginIndexLongTerm, true))
            {
                return result;
            }

            // The two begin indices are merged into one start bar through
            // MathHelpers.ComputeExtremum, and the loop starts there for both period series.
            beginIndex = MathHelpers.ComputeExtremum(beginIndex, beginIndexLongTerm, 128, 188);

            // Tuple<int, int> compares by value, so two bars with the same pair of periods find
            // the same cached series.
            var results = new Dictionary<Tuple<int, int>, TaSdkField>();
            int index = beginIndex;
            int length1;
            int length2;
            Tuple<int, int> key;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                length1 = (int)BacktestErrorArgs.ApplyMathFunction(shortTerm[index], 'Ͻ', 'Σ');
                length2 = (int)BacktestErrorArgs.ApplyMathFunction(longTerm[index], 'û', '¥');
                key = new Tuple<int, int>(length1, length2);

                if (!results.TryGetValue(key, out TEMP))
                {
                    TEMP = null;
                }

                if (TEMP == null)
                {
                    // For example, pairs (12, 26), (12, 26), (10, 26) on three bars give two
                    // computations, because a change in either period makes a new key.
                    TEMP = VolumeOscillator(volume, length1, length2, maType, pointsOrPercent, String.Empty);
                    results.Add(key, TEMP);
                }

                if (TEMP != null)
                {
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }

        /// <summary>
        /// Forwards to the named overload with an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField VolumeOscillator(TaSdkField volume, Variable shortTerm, Variable longTerm, int maType, int pointsOrPercent)
        {
            return VolumeOscillator(volume, shortTerm, longTerm, maType, pointsOrPercent, String.Empty);
        }
        #endregion

        #region ChaikinVolatility
        /// <summary>
        /// Varies both the averaging period and the rate-of-change length by bar, caching one
        /// Chaikin Volatility series for each pair of integer lengths; high sets the output length.
        /// </summary>
        public static TaSdkField ChaikinVolatility(TaSdkField high, TaSdkField low, Variable periods, Variable roc, int maType, string name)
        {
            int dataLength = GetSize(high);
            var result = new TaSdkField(dataLength, name);

            int beginIndex;
            // Only periods goes through the range check; roc is read at the same bar indices
            // without a check of its own.
            if (!TryCheckBarRange(periods, 1d, dataLength, out beginIndex, true))
            {
                return result;
            }

            var results = new Dictionary<Tuple<int, int>, TaSdkField>();
            int index = beginIndex;
            int length1;
            int length2;
            Tuple<int, int> key;
            TaSdkField TEMP = null;
            while (index < dataLength)
            {
                length1 = (int)BacktestErrorArgs.ApplyMathFunction(periods[index], 'Ý', '\u0083');
                length2 = (int)BacktestErrorArgs.ApplyMathFunction(roc[index], 'ı', 'ů');
                // The key pairs the averaging period with the rate-of-change length, so equal
                // pairs on different bars reuse one computation.
                key = new Tuple<int, int>(length1, length2);

                if (!results.TryGetValue(key, out TEMP))
                {
                    TEMP = null;
                }

                if (TEMP == null)
                {
                    TEMP = ChaikinVolatility(high, low, length1, length2, maType);
                    results.Add(key, TEMP);
                }

                if (TEMP != null)
                {
                    result.Data[index] = TEMP.Data[index];
                }

                index++;
            }
            return result;
        }

        /// <summary>
        /// Forwards to the named overload with an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ChaikinVolatility(TaSdkField high, TaSdkField low, Variable periods, Variable roc, int maType)
        {
            return ChaikinVolatility(high, low, periods, roc, maType, String.Empty);
        }
        #endregion
    }
}
