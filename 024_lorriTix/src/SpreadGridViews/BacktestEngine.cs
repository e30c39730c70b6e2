/*
 * Runs a pair (cointegration) analysis on two bar series and fills a shared results object that is
 * passed in and mutated in place. RunCointegrationAnalysis first builds aligned series through
 * TryBuildSpreadSeries and stops early on failure. It then clamps the caller's parameters to the
 * data length and derives, in order: the spread, its z-score, hedge sizes, backtest results,
 * per-leg z-scores and regression figures. Two optional blocks, autocorrelation and indicators,
 * are selected by flags. Three extension helpers convert between DateTime, tick counts and whole
 * seconds measured from the shared Epoch field.
 */
namespace SpreadGridViews
{
    using zalneBex;
    using lorriTix;
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal static partial class BacktestEngine
    {
        /// <summary>
        /// Reference instant that all three conversion helpers measure seconds from, so their
        /// results agree only through this one value.
        /// </summary>
        private static DateTime Epoch;

        public static void          RunCointegrationAnalysis(
                                      ref JohansenCointegrationResults                      c,
                                      ref CointegrationParams                               e,
                                          BarSerieInterface                                 p,
                                          BarSerieInterface                                 t,
                                          PeriodicityPair                                   v,
                                                double                                      x,
                                                double                                      y,
                                              CointegrationCalculation                      @as,
                                      ref Dictionary<long, Tuple<int, double>>              br,
                                      ref Dictionary<long, Tuple<int, double>>              bw
                                      )
        {
            try
            {
                // A null results object ends the call without touching the parameters or
                // dictionaries.
                if (c == null) { return; }

                double[]                                                by              = null;
                double[]                                                cs              = null;
                double[]                                                @do             = null;

                // Reset before the build call, which receives the divisor by ref and may replace
                // it.
                c.cointegrationDivisor = 1;

                // The last-bars warning is written through out on every call, even when the build
                // fails.
                if (!TryBuildSpreadSeries(p, t, v, ref by, ref cs, ref @do, ref br, ref bw, out c.historicalDataLastBarsWarning, ref c.cointegrationDivisor))
                {
                    // The history warning is raised only when both inputs have more than three
                    // bars, so failures on nearly empty series stay silent.
                    if (p.Count > 3 && t.Count > 3)
                    {
                        c.historicalDataWarning = true;
                    }

                    return;
                }

                int                                         lengthMinusOne  = 0;

                // After a successful build a null series still returns early, leaving earlier
                // results in c unchanged.
                if (by == null)
                {
                    return;
                }

                lengthMinusOne = by.Length - 1;

                // Each parameter is limited by a fixed cap, the available length minus one and a
                // floor; the floor is applied last. For example, paramNumBars 2000 with 800 bars
                // gives 799, while 30 bars gives 50.
                e.paramNumBars              = Math.Max(50, Math.Min(Math.Min(1500, lengthMinusOne), e.paramNumBars));
                e.paramNumBarsZoomed        = Math.Max(50, Math.Min(Math.Min(1500, lengthMinusOne), e.paramNumBarsZoomed));
                e.paramStatisticsPeriods    = Math.Max(2, Math.Min(Math.Min(1000, lengthMinusOne), e.paramStatisticsPeriods));

                e.paramRSquaredPeriod       = Math.Max(2, Math.Min(Math.Min(250, lengthMinusOne), e.paramRSquaredPeriod));
                e.paramSineWavePeriod       = Math.Max(2, Math.Min(Math.Min(250, lengthMinusOne), e.paramSineWavePeriod));
                e.paramRSIPeriod            = Math.Max(2, Math.Min(Math.Min(250, lengthMinusOne), e.paramRSIPeriod));
                e.paramMACDShortCycle       = Math.Max(2, Math.Min(Math.Min(250, lengthMinusOne), e.paramMACDShortCycle));
                e.paramMACDLongCycle        = Math.Max(2, Math.Min(Math.Min(250, lengthMinusOne), e.paramMACDLongCycle));
                e.paramMACDSignal           = Math.Max(2, Math.Min(Math.Min(250, lengthMinusOne), e.paramMACDSignal));

                c.dates                     = ConvertToDates(@do, by.Length);
                // Also fills indexed0 and indexed1 by ref, which RunBacktest consumes further
                // down, so this call must come first.
                c.spread                    = ComputeSpreadSeries(by, cs, ref c.indexed0, ref c.indexed1, c.serie0Ratio, c.serie1Ratio, SeriesMode.Spread, by.Length, e.paramStatisticsPeriods);

                c.spreadAverage             = RollingMean(c.spread, e.paramStatisticsPeriods);
                c.spreadVariance            = RollingStandardDeviation(c.spread, e.paramStatisticsPeriods);
                // The rolling deviation is passed through MapValues before it is used as the
                // divisor for the z-score.
                c.spreadStandardDeviation   = MapValues(c.spreadVariance);
                c.zscore                    = ComputeNormalizedDifference(c.spread, c.spreadAverage, c.spreadStandardDeviation);

                c.beta                      = ComputeHedgeSizes(by, cs, x, y, e.paramNumBars);
                // Both weights are derived from the beta series just computed.
                ComputeInverseRatios(c.beta, ref c.weight0, ref c.weight1);

                // Writes both result variants by ref from the z-score and the indexed legs.
                RunBacktest(c.zscore, c.indexed0, c.indexed1, e.paramStatisticsPeriods, ref c.optimalResult, ref c.standardResult);

                // Works on the whole results object, so it follows the backtest and z-score
                // assignments.
                ComputeCrossingStatistics(ref c);

                // The mean here uses the RSI period, while the deviation on the next line uses the
                // statistics period.
                c.zscoreAverage             = RollingMean(c.zscore, e.paramRSIPeriod);
                c.zscoreStdDev              = MapValues(RollingStandardDeviation(c.zscore, e.paramStatisticsPeriods));

                if (e.paramNumBarsZoomed == 0)
                {
                    e.paramNumBarsZoomed    = CountObservations(c.zscore);
                }

                // Each leg gets its own z-score over the same statistics window as the spread.
                double[]                                    average0        = RollingMean(by, e.paramStatisticsPeriods);
                double[]                                    stdDev0         = MapValues(RollingStandardDeviation(by, e.paramStatisticsPeriods));
                c.zscore0                   = ComputeNormalizedDifference(by, average0, stdDev0);

                double[]                                    average1        = RollingMean(cs, e.paramStatisticsPeriods);
                double[]                                    stdDev1         = MapValues(RollingStandardDeviation(cs, e.paramStatisticsPeriods));
                c.zscore1                   = ComputeNormalizedDifference(cs, average1, stdDev1);
                
                // Regression of the z-score over the R-squared window, returning slope, intercept,
                // forecast, R-squared and its critical value.
                ComputeSplines(c.zscore, e.paramRSquaredPeriod, out c.spreadLRSlope, out c.spreadLRIntercept, out c.spreadLRForecast, out c.spreadLRRSquared, out c.spreadLRRSquaredCritical);
                ComputeQqPlotQuality(ref c);

                // A flag is active when its bits overlap @as.
                if ((@as & CointegrationCalculation.Autocorrelation) > 0)
                {
                    // The ratio series comes back as object and is cast with as, so anything other
                    // than double[] reaches the next calls as null.
                    object spreadIf             = ComputeRatioSeries(c.spread);
                    double[] averageIf          = RollingMean(spreadIf as double[], e.paramStatisticsPeriods);

                    c.TALNOTIX.values                = ComputeRangeStatistics(spreadIf as double[], averageIf, 0, out c.TALNOTIX.minValue, out c.TALNOTIX.maxValue);
                    // Fits over 20 lags and also returns the mean and standard deviation that
                    // scale the bands below.
                    c.PACF.values               = FitPredictor(spreadIf as double[], averageIf, 20, out c.PACF.minValue, out c.PACF.maxValue, out c.PACF.average, out c.PACF.stddev);
                    // Band half-widths are the inverse normal CDF at 0.9 and 0.95, multiplied by
                    // the PACF standard deviation.
                    c.PACF.confidence90         = InverseNormalCdf(0.9) * c.PACF.stddev;
                    c.PACF.confidence95         = InverseNormalCdf(0.95) * c.PACF.stddev;
                }
                else
                {
                    // Cleared so that values left on the same results object by an earlier call
                    // with the flag set do not survive.
                    c.TALNOTIX.values                = null;
                    c.TALNOTIX.minValue              = double.NaN;
                    c.TALNOTIX.maxValue              = double.NaN;
                    c.PACF.values               = null;
                    c.PACF.minValue             = double.NaN;
                    c.PACF.maxValue             = double.NaN;
                    c.PACF.confidence90         = double.NaN;
                    c.PACF.confidence95         = double.NaN;
                }

                if ((@as & CointegrationCalculation.Indicators) > 0)
                {
                    ComputeSineWave(c.zscore, e.paramSineWavePeriod, out c.sineWave, out c.leadSineWave);
                    ComputeResiduals(c.zscore, e.paramMACDShortCycle, e.paramMACDLongCycle, e.paramMACDSignal, out c.macd, out c.macdSignal, out c.macdHistogram);

                    c.rsi                       = ComputeRsi(c.zscore, e.paramRSIPeriod);
                    c.stochasticRsi             = ComputePercentDeviation(c.zscore, e.paramRSIPeriod);
                }
                else
                {
                    // Cleared for the same reason when indicators are not requested.
                    c.sineWave                  = null;
                    c.leadSineWave              = null;
                    c.macd                      = null;
                    c.macdSignal                = null;
                    c.macdHistogram             = null;

                    c.rsi                       = null;
                    c.stochasticRsi             = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so c may be left partly updated.
                Logger.Overspread.Error(ex);
            }
        }

        private static long                 ToUnixSeconds(this DateTime c)
        {
            // The cast truncates fractional seconds toward zero.
            return (long)(c - Epoch).TotalSeconds;
        }

        public static long                  TicksToUnixSeconds(this double c)
        {
            // The double is read as a DateTime tick count; fractional ticks are dropped before the
            // conversion.
            return (long)(new DateTime((long)c) - Epoch).TotalSeconds;
        }

        public static DateTime              FromUnixSeconds(this long c)
        {
            // Reverses ToUnixSeconds up to the fraction of a second lost there.
            return Epoch.AddSeconds((double)c);
        }
    }
}
