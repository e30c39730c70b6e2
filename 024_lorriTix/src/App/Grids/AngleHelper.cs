/*
 * Aligns two bar series onto shared timestamps, clamps the analysis parameters to the aligned
 * length, and fills a cointegration results object with the spread, z-scores, hedge ratios,
 * backtest, regression and optional PACF and oscillator series. Each stage reads arrays stored by
 * earlier ones: spread, then its rolling mean and deviation, then the z-score that the backtest,
 * regression and oscillators all consume. The results and parameters are passed by ref and changed
 * in place, and the time maps are only handed on to the alignment step. Any exception is logged
 * and swallowed, so the results may be left partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;

namespace App.Grids;

internal static partial class AngleHelper
{
    #region System.Extensions

    /// <summary>
    /// UTC base that all three conversions below measure from.
    /// </summary>
    private static DateTime UnixEpoch = new(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Returns the number of seconds since 1970-01-01 00:00:00 UTC
    /// </summary>
    private static long ToUnixSeconds(this DateTime value) => (long)((value - UnixEpoch).TotalSeconds);

    /// <summary>
    /// The double is taken as a tick count, truncated to whole ticks, and the elapsed seconds are
    /// truncated toward zero; for example, 621355968000000000 ticks is the epoch itself and gives
    /// 0, and 10,000,000 more ticks gives 1.
    /// </summary>
    public static long TicksToUnixSeconds(this double value) => (long)((new DateTime((long)value) - UnixEpoch).TotalSeconds);
    /// <summary>
    /// Inverse of the tick conversion at second resolution; because the epoch is UTC, the returned
    /// DateTime is UTC as well.
    /// </summary>
    public static DateTime UnixSecondsToDateTime(this long value) => UnixEpoch.AddSeconds(value);

    #endregion

    /// <summary>
    /// The time maps may be null on entry and are passed by ref so that the alignment step can
    /// replace them for the caller.
    /// </summary>
    public static void ComputeSpreadResults(ref lorriTix.JohansenCointegrationResults results, ref lorriTix.CointegrationParams parameters,
        BarSerieInterface serie0, BarSerieInterface serie1,
        PeriodicityPair periodicity, double scale0, double scale1,
        lorriTix.CointegrationCalculation calculation,
        ref Dictionary<long, Tuple<int, double>>? timeMap0, ref Dictionary<long, Tuple<int, double>>? timeMap1)
    {
        // With no results object there is nothing to fill, so the parameters are also left
        // unclamped.
        if (results == null)
            return;

        try
        {
            double[]? values0 = null;
            double[]? values1 = null;
            double[]? times = null;

            // Reset before alignment, which receives the divisor by ref and may change it.
            results.cointegrationDivisor = 1.0;

            // On failed alignment, only the divisor and the last-bars warning written by this call
            // are kept.
            if (!TryAlignSeries(serie0, serie1, periodicity, ref values0,
                    ref values1, ref times,
                    ref timeMap0, ref timeMap1, out results.historicalDataLastBarsWarning, ref results.cointegrationDivisor))
            {
                return;
            }

            var count = 0;

            if (values0 == null)
                return;

            // Holds the last index of the aligned data, so n aligned points give an upper bound of
            // n-1 for every clamp below.
            count = values0.Length - 1;

            // Tests the raw series counts rather than the aligned length; a leg with three or
            // fewer bars sets the warning and stops before any parameter is clamped.
            if (serie0.Count <= 3)
            {
                results.historicalDataWarning = true;
                return;
            }

            if (serie1.Count <= 3)
            {
                results.historicalDataWarning = true;
                return;
            }

            // Each clamp takes the smaller of a fixed cap and count, then the larger of that and a
            // floor; with count 999 and a request of 2000, the result is 999, but with count 30
            // the floor of 50 wins and the result exceeds the data.
            parameters.paramNumBars = Math.Max(50, Math.Min(Math.Min(1500, count), parameters.paramNumBars));
            parameters.paramNumBarsZoomed = Math.Max(50, Math.Min(Math.Min(1500, count), parameters.paramNumBarsZoomed));
            parameters.paramStatisticsPeriods = Math.Max(2, Math.Min(Math.Min(1000, count), parameters.paramStatisticsPeriods));
            parameters.paramRSquaredPeriod = Math.Max(2, Math.Min(Math.Min(250, count), parameters.paramRSquaredPeriod));
            parameters.paramSineWavePeriod = Math.Max(2, Math.Min(Math.Min(250, count), parameters.paramSineWavePeriod));
            parameters.paramRSIPeriod = Math.Max(2, Math.Min(Math.Min(250, count), parameters.paramRSIPeriod));
            parameters.paramMACDShortCycle = Math.Max(2, Math.Min(Math.Min(250, count), parameters.paramMACDShortCycle));
            parameters.paramMACDLongCycle = Math.Max(2, Math.Min(Math.Min(250, count), parameters.paramMACDLongCycle));
            parameters.paramMACDSignal = Math.Max(2, Math.Min(Math.Min(250, count), parameters.paramMACDSignal));

            //
            // Compute the spread
            //
            results.dates = ConvertToDateTimes(times, values0.Length);
            // The spread is the difference blend of the two legs, and indexed0 and indexed1 are
            // filled by ref here for the backtest below.
            results.spread = BlendSeries(values0, values1, ref results.indexed0, ref results.indexed1, results.serie0Ratio, results.serie1Ratio, OperationKind.Difference, values0.Length,
                parameters.paramStatisticsPeriods);
            results.spreadAverage = MovingAverage(results.spread, parameters.paramStatisticsPeriods);
            results.spreadVariance = RollingStandardDeviation(results.spread, parameters.paramStatisticsPeriods);
            // The z-score divides by this mapped deviation, not by the raw rolling value.
            results.spreadStandardDeviation = MapValues(results.spreadVariance);
            results.zscore = NormalizedDeviation(results.spread, results.spreadAverage, results.spreadStandardDeviation);

            results.beta = ScaledRatioSeries(values0, values1, scale0, scale1, parameters.paramNumBars);

            FillInverseSeries(results.beta, ref results.weight0, ref results.weight1);

            // Needs the z-score and both indexed legs, so it must follow the spread and z-score
            // steps.
            RunZScoreBacktest(results.zscore, results.indexed0, results.indexed1, parameters.paramStatisticsPeriods,
                ref results.optimalResult, ref results.standardResult);
            // Receives the whole results object, so it runs after the z-score and backtest results
            // are stored.
            FillCrossingStatistics(ref results);

            // The z-score average uses the RSI period, while its deviation uses the statistics
            // period.
            results.zscoreAverage = MovingAverage(results.zscore, parameters.paramRSIPeriod);
            var stdDev = RollingStandardDeviation(results.zscore, parameters.paramStatisticsPeriods);
            results.zscoreStdDev = MapValues(stdDev);

            if (parameters.paramNumBarsZoomed == 0)
            {
                parameters.paramNumBarsZoomed = CountElements(results.zscore);
            }

            /////////////
            //
            // Compute stats for each spread leg to know the total volatility of
            // each leg
            //

            var stats0Mean = MovingAverage(values0, parameters.paramStatisticsPeriods);
            var stats0StdDev = RollingStandardDeviation(values0, parameters.paramStatisticsPeriods);
            var stdDev0 = MapValues(stats0StdDev);
            // Each leg gets its own z-score over the same window, so its volatility can be
            // compared with the spread's.
            results.zscore0 = NormalizedDeviation(values0, stats0Mean, stdDev0);

            var stats1Mean = MovingAverage(values1, parameters.paramStatisticsPeriods);
            var stats1StdDev = RollingStandardDeviation(values1, parameters.paramStatisticsPeriods);
            var stdDev1 = MapValues(stats1StdDev);
            results.zscore1 = NormalizedDeviation(values1, stats1Mean, stdDev1);

            /////////////

            //
            // Generate the linear regression
            //
            ComputeRegressionBands(results.zscore, parameters.paramRSquaredPeriod, out results.spreadLRSlope, out results.spreadLRIntercept,
                out results.spreadLRForecast, out results.spreadLRRSquared, out results.spreadLRRSquaredCritical);

            // Receives the full results by ref after the spread and regression fields are set.
            ComputeQQPlot(ref results);

            // Flags are tested bitwise, so PACF and Oscillators can be requested independently.
            if ((calculation & lorriTix.CointegrationCalculation.PACF) > 0)
            {
                var talnotix = ComputeSquaredRatios(results.spread);
                var talnotixAverage = MovingAverage(talnotix, parameters.paramStatisticsPeriods);

                results.TALNOTIX.values = NormalizeRange(talnotix, talnotixAverage, 0, out results.TALNOTIX.minValue, out results.TALNOTIX.maxValue);
                results.PACF.values = FitAutoregressive(talnotix, talnotixAverage, 20,
                    out results.PACF.minValue, out results.PACF.maxValue, out results.PACF.average, out results.PACF.stddev);
                // The confidence bands scale the PACF standard deviation by the quantile returned
                // for 0.90 and 0.95.
                results.PACF.confidence90 = InverseNormalCdf(.90) * results.PACF.stddev;
                results.PACF.confidence95 = InverseNormalCdf(.95) * results.PACF.stddev;
            }
            else
            {
                // Cleared to null and NaN so that a results object reused from an earlier call
                // does not keep stale PACF data.
                results.TALNOTIX.values = null;
                results.TALNOTIX.minValue = double.NaN;
                results.TALNOTIX.maxValue = double.NaN;

                results.PACF.values = null;
                results.PACF.minValue = double.NaN;
                results.PACF.maxValue = double.NaN;

                results.PACF.confidence90 = double.NaN;
                results.PACF.confidence95 = double.NaN;
            }

            // All four oscillators below are derived from the spread z-score, not from the legs.
            if ((calculation & lorriTix.CointegrationCalculation.Oscillators) > 0)
            {
                //
                // Generate Sine Wave and Lead Sine Wave signals
                //
                ComputeDirectionalSeries(results.zscore, parameters.paramSineWavePeriod, out results.sineWave, out results.leadSineWave);

                //
                // Generate MACD signals
                //
                ComputeDifferences(results.zscore, parameters.paramMACDShortCycle, parameters.paramMACDLongCycle, parameters.paramMACDSignal,
                    out results.macd, out results.macdSignal, out results.macdHistogram);

                //
                // Generate RSI signals
                //
                results.rsi = ComputeRelativeStrength(results.zscore, parameters.paramRSIPeriod);

                //
                // Generate Stochastic RSI signals
                //
                results.stochasticRsi = ComputeRsi(results.zscore, parameters.paramRSIPeriod);
            }
            else
            {
                // Cleared so that earlier oscillator arrays do not survive when the flag is off.
                results.sineWave = null;
                results.leadSineWave = null;
                results.macd = null;
                results.macdHistogram = null;
                results.macdSignal = null;
                results.rsi = null;
                results.stochasticRsi = null;
            }
        }
        catch (Exception ex)
        {
            // Parameters may already be clamped and some results written when this is reached.
            zalneBex.Logger.Overspread.Error(ex);
        }
    }
}
