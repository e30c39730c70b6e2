/*
 * Provides three indicators that build on other TechnicalAnalysis helpers. IcebergVolatilityIndex
 * has IcebergState.BuildCache fill a cache in parallel, one entry per period, then walks the bars
 * choosing a cache entry by period. It restarts that period after a price gap.
 * IcebergForecastOscillator feeds a Gaussian filter into GenericOscillator and rescales the
 * output. IcebergTALibCorrelation computes a rolling Pearson correlation, updating its sums as the
 * window slides.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        #region Indicators

        #region Volatility

        /// <summary>
        /// Bars before index periods keep their allocated values, since the loop reads bar j-1.
        /// After a price gap, the previous value is carried into that bar and up to two more.
        /// currentPeriod then restarts at 2 and grows by one per bar. For example, with periods =
        /// 10 and a gap at bar 50, bars 50–52 are copied and bar 53 uses period 3.
        /// </summary>
        public static TaSdkField IcebergVolatilityIndex(TaSdkField high, TaSdkField low, TaSdkField close,
            int periods, int barHistory, double standardDeviations)
        {
            var state = new IcebergState();
            state.InputSeries = close;
            state.Period = barHistory;
            state.Threshold = standardDeviations;

            if (high == null || low == null || state.InputSeries == null)
                return null;

            state.MinLength = GetSize(state.InputSeries);

            var result = new TaSdkField(state.MinLength);

            if (!TryCompareBars(periods, 1d, state.MinLength / 2, true)) return result;

            state.ResultCache = new ConcurrentDictionary<int, Tuple<TaSdkField, TaSdkField>>();

            // Each period from 2 to periods is passed to BuildCache concurrently, so the cache
            // must allow concurrent writes.
            Parallel.For(2, periods + 1, new Action<int>(state.BuildCache));

            // When entry 5 exists and has a spread series, that spread is used for every bar
            // instead of the current period's own spread.
            state.ResultCache.TryGetValue(5, out var firstNonZeroMP);

            var currentPeriod = periods;

            for (var j = periods; j < state.MinLength; j++)
            {
                if (currentPeriod < periods)
                    currentPeriod++;

                bool reset = false;

                // A gap is a high more than 7.5% below the previous low, or a low more than 7.5%
                // above the previous high.
                if (high.Data[j] < low.Data[j - 1] * 0.925)
                    reset = true;
                else if (low.Data[j] > high.Data[j - 1] * 1.075)
                    reset = true;

                if (reset)
                {
                    currentPeriod = 2;
                    result.Data[j] = result.Data[j - 1];

                    // These checks stop the carry-forward at the last bar, so j never passes the
                    // end of the data.
                    if (j >= state.MinLength - 1) continue;

                    j++;
                    result.Data[j] = result.Data[j - 1];

                    if (j >= state.MinLength - 1) continue;

                    j++;
                    result.Data[j] = result.Data[j - 1];
                    continue;
                }

                state.ResultCache.TryGetValue(currentPeriod, out var mp);

                if (mp == null)
                {
                    result.Data[j] = result.Data[j - 1];
                    continue;
                }

                var basis = mp.Item1;
                var spread = firstNonZeroMP != null && firstNonZeroMP.Item2 != null
                    ? firstNonZeroMP.Item2
                    : mp.Item2;

                var deviation = spread.Data[j];
                // If the result falls under 0.5, the deviation is added instead, or the basis
                // alone is used when the deviation is effectively zero. For example, basis 0.4,
                // deviation 2 and threshold 2 give 0.4 − 0.5 = −0.1, so the result becomes 0.9.
                result.Data[j] = basis.Data[j] - deviation / (state.Threshold * 2);

                if (result.Data[j] < 0.5)
                {
                    if (deviation > double.Epsilon)
                        result.Data[j] = basis.Data[j] + deviation / (state.Threshold * 2);
                    else
                        result.Data[j] = basis.Data[j];
                }
            }

            return result;
        }

        #endregion

        #region Oscillators

        public static TaSdkField IcebergForecastOscillator(TaSdkField close, int periods, int poles, int oscPeriods)
        {
            if (close == null)
                return null;

            var size = GetSize(close);
            if (!TryCompareBars(periods, 1d, size / 2, true))
                return null;

            var gf = GaussianFilter(close, periods, poles);

            // Returns null if either stage yields a series whose length differs from the input's.
            if (!(gf is TaSdkField) || gf.Data == null || gf.DataLength != size)
                return null;

            var genOsc = GenericOscillator(gf, oscPeriods);

            if (!(genOsc is TaSdkField) || genOsc.Data == null || genOsc.DataLength != size)
                return null;

            // The oscillator output is rescaled through Multiply by 2 and then Difference with
            // 100.
            var intermed = Multiply(genOsc, 2.0d, 0);
            return Difference(intermed, 100.0d, 0);
        }

        #endregion

        #region Functions

        public static TaSdkField IcebergTALibCorrelation(TaSdkField source1, TaSdkField source2, int periods)
        {
            if (source1 == null || source2 == null)
                return null;

            // Only source1's length is checked, so source2 must hold at least as many values.
            int size = source1.DataLength;

            if (size < periods)
                return null;

            var result = new TaSdkField(size);

            if (!TryCompareBars(periods, 1d, size - 1, true))
                return result;

            int startIdx = 0;
            int endIdx = size - 1;
            int lookback = periods - 1;

            if (startIdx < lookback)
                startIdx = lookback;

            if (startIdx > endIdx)
                return result;

            int trailingIdx = startIdx - lookback;
            int today = trailingIdx;

            var sumXY = 0.0d;
            var sumX = 0.0d;
            var sumY = 0.0d;
            var sumX2 = 0.0d;
            var sumY2 = 0.0d;

            // The first window covers indices 0 to periods − 1, and its value is stored at
            // startIdx.
            for (; today <= startIdx; today++)
            {
                var x = source1.Data[today];
                sumX += x;
                sumX2 += x * x;
                var y = source2.Data[today];
                sumXY += x * y;
                sumY += y;
                sumY2 += y * y;
            }

            var trailingX = source1.Data[trailingIdx];
            var trailingY = source2.Data[trailingIdx++];

            // This is n times the product of the two variances. When it is not above epsilon, as
            // with a flat series, the output is 0 rather than a division by zero.
            var divisor = (sumX2 - sumX * sumX / periods) * (sumY2 - sumY * sumY / periods);
            if (divisor > double.Epsilon)
                result.Data[startIdx] = (sumXY - sumX * sumY / periods) / Candlestick.SqrtValue(divisor, '\u0016', 106);
            else
                result.Data[startIdx] = 0.0d;

            int outIdx = startIdx + 1;

            // Each step removes the oldest pair and adds the newest. For example, with periods 3
            // and size 5, outputs land at 2, 3 and 4, using windows 0–2, 1–3 and 2–4; earlier
            // entries stay as allocated.
            while (today <= endIdx)
            {
                sumX -= trailingX;
                sumX2 -= trailingX * trailingX;
                sumXY -= trailingX * trailingY;
                sumY -= trailingY;
                sumY2 -= trailingY * trailingY;

                var x = source1.Data[today];
                sumX += x;
                sumX2 += x * x;
                var y = source2.Data[today++];
                sumXY += x * y;
                sumY += y;
                sumY2 += y * y;

                trailingX = source1.Data[trailingIdx];
                trailingY = source2.Data[trailingIdx++];

                divisor = (sumX2 - sumX * sumX / periods) * (sumY2 - sumY * sumY / periods);
                if (divisor > double.Epsilon)
                    result.Data[outIdx++] = (sumXY - sumX * sumY / periods) / Candlestick.SqrtValue(divisor, '\u00BD', 193);
                else
                    result.Data[outIdx++] = 0.0d;
            }

            return result;
        }

        #endregion

        #endregion
    }
}
