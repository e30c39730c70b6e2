/*
 * Calculate turns each bar into two volume-weighted log moves, the high-low range and the absolute
 * close-to-close change, and keeps the latest periods of each in sliding lists smoothed by Dema.
 * The sum of the two smoothed levels is appended to a growing signal list. RollingZScore scores
 * the newest signal against the last periods entries, and Calculate negates that score and scales
 * it by the magnitude of totalGex. Dema reruns two EMA passes from scratch on every call, so each
 * bar costs work proportional to periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxroLio.GammaExposure.Classes
{
    /// <summary>
    /// Estimates total dealer gamma exposure from underlying bar series.
    /// </summary>
    public static partial class SyntheticGexEstimator
    {
        /// <summary>
        /// Returns one value per bar of <paramref name="series"/>; bars without enough
        /// history to fill the <paramref name="periods"/> windows stay NaN.
        /// </summary>
        public static List<double> Calculate(DataFeed.BarSerie series, int periods, double totalGex, DateTime gexDateTime)
        {
            if (series == null) return null;

            int n = series.Count;
            // Returns null rather than an all-NaN list when there are fewer bars than one window.
            if (n < periods) return null;

            // z is filled with NaN first so its indexes stay aligned with the bars, even for
            // skipped or unestimated ones.
            List<double> z = new List<double>(n);
            for (int i = 0; i < n; i++)
                z.Add(double.NaN);

            double prevClose = double.NaN;
            List<double> rangeFlows = new List<double>();
            List<double> closeMoves = new List<double>();
            List<double> signals = new List<double>();

            for (int i = 0; i < series.Count; i++)
            {
                DataFeed.BarInterface bar = series.GetItem(i);
                if (bar == null)
                    continue;

                // Bars after the reference date are not estimated; the reference bar takes the known exposure.
                if (gexDateTime != DateTime.MinValue)
                {
                    if (bar.Date.Date == gexDateTime.Date)
                    {
                        // Only the sign is stored here; the scaling pass below multiplies it by
                        // the absolute totalGex, so a totalGex of -5e9 becomes -1 and then -5e9,
                        // the known value itself.
                        z[i] = Math.Sign(totalGex);
                        break;
                    }

                    if (bar.Date.Date > gexDateTime.Date)
                        break;
                }

                double volume = bar.Volume;
                // Missing, infinite or sub-unit volumes become 1, so the log weight is log 2
                // rather than zero or undefined.
                if (double.IsNaN(volume) || double.IsInfinity(volume) || Math.Abs(volume) < 1)
                    volume = 1.0;
                volume = Math.Log(1.0 + volume);

                double rangeFlow = 0.0;
                if (bar.Low > 0)
                    rangeFlow = Math.Log(bar.High / bar.Low) * volume;

                // The first bar has no previous close, so its open stands in and its close move is
                // the open-to-close gap.
                if (double.IsNaN(prevClose))
                    prevClose = bar.Open;

                double closeMove = 0.0;
                if (prevClose > 0)
                {
                    // Dividing the larger close by the smaller gives the absolute log return, so
                    // up and down moves count alike.
                    closeMove = Math.Log(Math.Max(bar.Close, prevClose) / Math.Min(bar.Close, prevClose)) * volume;
                }
                prevClose = bar.Close;

                rangeFlows.Add(rangeFlow);
                closeMoves.Add(closeMove);

                if (rangeFlows.Count >= periods && closeMoves.Count >= periods)
                {
                    double rangeLevel = Dema(rangeFlows, periods);
                    double moveLevel = Dema(closeMoves, periods);

                    // Dropping the oldest entry after the Dema keeps both lists at exactly periods
                    // items; signals is never trimmed.
                    rangeFlows.RemoveAt(0);
                    closeMoves.RemoveAt(0);
                    if (double.IsNaN(rangeLevel) || double.IsNaN(moveLevel))
                        continue;

                    signals.Add(rangeLevel + moveLevel);
                    // A z-score needs periods signals, so the first estimate appears at the
                    // 2*periods-1th valid bar; with periods of 1, RollingZScore always returns
                    // NaN.
                    if (signals.Count >= periods)
                    {
                        double score = RollingZScore(signals, periods);
                        if (!double.IsNaN(score))
                            z[i] = -score; // Short gamma representing dealer exposure
                    }
                }
            }

            // Taking the magnitude leaves the sign of each estimated bar to come from its negated
            // z-score.
            totalGex = Math.Abs(totalGex);

            for (int i = 0; i < n; i++)
            {
                var val = z[i];
                if (!double.IsNaN(val))
                {
                    val *= totalGex;
                    z[i] = val;
                }
            }

            return z;
        }

        /// <summary>
        /// The EMA is seeded with the first value and uses k = 2/(window+1), so a window of 9 gives
        /// k = 0.2.
        /// </summary>
        private static List<double> EMA(List<double> series, int window) { if (series == null || series.Count == 0 || window <= 0) return new List<double>(); var r = new List<double>(); double k = 2.0 / (window + 1); double prev = 0; if (series.Count > 0) { prev = series[0]; r.Add(prev); } for (int i = 1; i < series.Count; i++) { prev = series[i] * k + prev * (1 - k); r.Add(prev); } return r; }
        /// <summary>
        /// Returns 2*EMA minus EMA-of-EMA at the last element, the double exponential moving
        /// average.
        /// </summary>
        private static double Dema(List<double> series, int window) { if (series == null || series.Count == 0 || window <= 0) return double.NaN; var ema1 = EMA(series, window); if (ema1.Count == 0) return double.NaN; var ema2 = EMA(ema1, window); if (ema2.Count == 0) return double.NaN; double val = ema1[ema1.Count - 1], val2 = ema2[ema2.Count - 1]; if (double.IsNaN(val) || double.IsNaN(val2)) return double.NaN; return 2.0 * val - val2; }
        /// <summary>
        /// Uses the sample standard deviation with a window-1 divisor over the last window values;
        /// a flat window gives zero deviation and returns NaN, leaving that bar NaN.
        /// </summary>
        private static double RollingZScore(List<double> series, int window) { if (series == null || series.Count < window || window <= 1) return double.NaN; List<double> recent = series.Skip(series.Count - window).ToList(); double last = recent.Last(); double avg = recent.Average(); double variance = recent.Sum(v => (v - avg) * (v - avg)) / (window - 1); double std = Math.Sqrt(variance); if (Math.Sign(std) == 0) return double.NaN; return (last - avg) / std; }
    }
}
