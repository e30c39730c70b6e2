/*
 * Turns two bar series into a pair-trading analysis. CalculateCointegration aligns the series and
 * clamps the requested parameters to the available history. It then derives the spread, its
 * rolling z-score, a hedge ratio, backtest results and regression and QQ figures, writing
 * everything into the caller's results object. The statistical figures (TALNOTIX, PACF) and the
 * technical figures (sine wave, MACD, RSI) are computed only when the matching bit of the
 * calculation flags is set, and are reset otherwise. The steps run in a fixed order because later
 * ones read fields that earlier ones filled. Three small helpers convert between DateTime, raw
 * tick counts and whole seconds measured from the shared static epoch field.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using lorriTix;
using lorriTix.Resources.Controls;
using calneVo;

namespace Cointegration
{
    internal static partial class AngleMath
    {
        /// <summary>
        /// Reference instant that all three conversion helpers subtract from or add seconds to, so
        /// their results only line up with each other while they read the same value.
        /// </summary>
        private static DateTime epoch;

        /// <summary>
        /// Fills the results object in place and returns nothing. The requested parameters are
        /// passed by ref because they are clamped and written back, so the caller sees the values
        /// actually used. The two similarity dictionaries are handed straight to AlignSeries.
        /// </summary>
        public static void CalculateCointegration(ref JohansenCointegrationResults cointegration
                                                , ref CointegrationParams requested
                                                , BarSerieInterface bar0
                                                , BarSerieInterface bar1
                                                , PeriodicityPair periodicity
                                                , double weight0
                                                , double weight1
                                                , CointegrationCalculation calculation
                                                , ref Dictionary<long, Tuple<int, double>> previousSimilarities
                                                , ref Dictionary<long, Tuple<int, double>> similarities)
        {
            // Every exception from the steps below ends in the catch, so the method never throws
            // to its caller.
            try
            {
                // A null results object has nowhere to write, so the method returns before
                // touching the parameters or the similarity dictionaries.
                if (cointegration == null)
                {
                    return;
                }

                // These stay null until AlignSeries fills them through its ref arguments.
                double[] valuesProduct0Array = null;
                double[] valuesProduct1Array = null;
                double[] datesArray = null;

                // The divisor is reset before alignment because AlignSeries receives it by ref and
                // may change it, so a value left from an earlier run on the same results object
                // does not carry over.
                cointegration.cointegrationDivisor = 1.0;

                // AlignSeries must assign the last-bars warning as an out argument, so that flag
                // is set whenever alignment returns, even when it fails and this method returns
                // early.
                if (!AlignSeries(bar0
                                 , bar1
                                 , periodicity
                                 , ref valuesProduct0Array
                                 , ref valuesProduct1Array
                                 , ref datesArray
                                 , ref previousSimilarities
                                 , ref similarities
                                 , out cointegration.historicalDataLastBarsWarning
                                 , ref cointegration.cointegrationDivisor))
                {
                    // An early return here or at the quality check leaves the other result fields
                    // as they were before the call.
                    return;
                }

                // A series that scores 3 or lower on history quality sets the history warning, and
                // nothing more is calculated.
                if (ctlSpreadView.GetPriceHistoryQuality<BarSerieInterface>(bars: bar0) <= 3
                    || ctlSpreadView.GetPriceHistoryQuality<BarSerieInterface>(bars: bar1) <= 3)
                {
                    // The quality check runs after alignment, so the similarity dictionaries may
                    // already have been updated when this return is taken.
                    cointegration.historicalDataWarning = true;
                    return;
                }

                //adjust parameters based on available data
                int numBars = 0;

                if (valuesProduct0Array != null)
                {
                    // The count is one less than the aligned length, and it stays 0 if no values
                    // were produced.
                    numBars = valuesProduct0Array.Length - 1;
                }

                // Each parameter is capped by the smaller of a fixed ceiling and the bar count,
                // and then raised to a floor. With 300 bars and 2000 requested, the value becomes
                // min(1500, 300) = 300, then min(300, 2000) = 300, then max(50, 300) = 300. With
                // only 30 bars and 100 requested, the cap gives 30 but the floor lifts it back to
                // 50, so the floor wins over the available data.
                requested.paramNumBars = Math.Max(50
                                                  , Math.Min(Math.Min(1500, numBars)
                                                             , requested.paramNumBars));

                requested.paramNumBarsZoomed = Math.Max(50
                                                        , Math.Min(Math.Min(1500, numBars)
                                                                   , requested.paramNumBarsZoomed));

                // The statistics window may go up to 1000 bars, while the indicator periods below
                // are capped at 250. All of them have a floor of 2.
                requested.paramStatisticsPeriods = Math.Max(2
                                                            , Math.Min(Math.Min(1000, numBars)
                                                                       , requested.paramStatisticsPeriods));

                // The R-squared, sine-wave, RSI and three MACD periods all use the same 250
                // ceiling and floor of 2.
                requested.paramRSquaredPeriod = Math.Max(2
                                                         , Math.Min(Math.Min(250, numBars)
                                                                    , requested.paramRSquaredPeriod));

                requested.paramSineWavePeriod = Math.Max(2
                                                         , Math.Min(Math.Min(250, numBars)
                                                                    , requested.paramSineWavePeriod));

                requested.paramRSIPeriod = Math.Max(2
                                                    , Math.Min(Math.Min(250, numBars)
                                                               , requested.paramRSIPeriod));

                requested.paramMACDShortCycle = Math.Max(2
                                                         , Math.Min(Math.Min(250, numBars)
                                                                    , requested.paramMACDShortCycle));

                requested.paramMACDLongCycle = Math.Max(2
                                                        , Math.Min(Math.Min(250, numBars)
                                                                   , requested.paramMACDLongCycle));

                requested.paramMACDSignal = Math.Max(2
                                                     , Math.Min(Math.Min(250, numBars)
                                                                , requested.paramMACDSignal));

                //always calculated

                cointegration.dates = ToDateTimeArray(datesArray
                                                      , valuesProduct0Array.Length);

                // Besides returning the spread, this fills indexed0 and indexed1 through ref, and
                // the backtest below reads those two series. It uses the ratios already stored on
                // the results object.
                cointegration.spread = CombineSeries(valuesProduct0Array
                                                     , valuesProduct1Array
                                                     , ref cointegration.indexed0
                                                     , ref cointegration.indexed1
                                                     , cointegration.serie0Ratio
                                                     , cointegration.serie1Ratio
                                                     , ScanMode.INDEXED
                                                     , valuesProduct0Array.Length
                                                     , requested.paramStatisticsPeriods);

                // The mean and the dispersion use the same statistics window, so each z-score
                // compares a spread value with statistics over the same span.
                cointegration.spreadAverage = RollingMean(cointegration.spread
                                                          , requested.paramStatisticsPeriods);

                cointegration.spreadVariance = RollingStandardDeviation(cointegration.spread
                                                                        , requested.paramStatisticsPeriods);

                // The standard deviation field is TransformValues applied to the
                // RollingStandardDeviation output, and it is the figure the z-score divides by.
                cointegration.spreadStandardDeviation = TransformValues(cointegration.spreadVariance);

                // Needs the spread, the average and the deviation above, so it cannot move
                // earlier.
                cointegration.zscore = StandardizeResiduals(cointegration.spread
                                                            , cointegration.spreadAverage
                                                            , cointegration.spreadStandardDeviation);

                // The beta uses the raw aligned prices, the caller's weights and the paramNumBars
                // window, not the statistics window.
                cointegration.beta = ScaleByRatio(valuesProduct0Array
                                                  , valuesProduct1Array
                                                  , weight0
                                                  , weight1
                                                  , requested.paramNumBars);

                // Writes the result's own weight0 and weight1 from beta. These are separate from
                // the weight0 and weight1 parameters.
                ComputeInverseScale(cointegration.beta
                                    , ref cointegration.weight0
                                    , ref cointegration.weight1);

                // Requires both the z-score and the indexed series, and writes the optimal and
                // standard backtest results.
                RunZScoreBacktest(cointegration.zscore
                                  , cointegration.indexed0
                                  , cointegration.indexed1
                                  , requested.paramStatisticsPeriods
                                  , ref cointegration.optimalResult
                                  , ref cointegration.standardResult);

                // Receives the whole results object by ref, so it runs only after the spread,
                // z-score, beta and backtest fields are filled.
                ComputeSpreadMetrics(ref cointegration);

                // This average uses the RSI period, while the dispersion on the next step uses the
                // statistics window.
                cointegration.zscoreAverage = RollingMean(cointegration.zscore
                                                          , requested.paramRSIPeriod);

                object rollingVariance = RollingStandardDeviation(cointegration.zscore
                                                                  , requested.paramStatisticsPeriods);

                // The explicit cast assumes RollingStandardDeviation returned a double array. If
                // it did not, the cast throws and the catch handles it.
                cointegration.zscoreStdDev = TransformValues((double[])rollingVariance);

                if (requested.paramNumBarsZoomed == 0)
                {
                    requested.paramNumBarsZoomed = CountValidObservations(cointegration.zscore);
                }

                object rolling0 = RollingMean(valuesProduct0Array
                                              , requested.paramStatisticsPeriods);
                object rollingStdDev0 = TransformValues(RollingStandardDeviation(valuesProduct0Array
                                                                                 , requested.paramStatisticsPeriods));

                // Each leg gets its own z-score from its own rolling mean and deviation, using the
                // same window as the spread.
                cointegration.zscore0 = StandardizeResiduals(valuesProduct0Array
                                                             , rolling0 as double[]
                                                             , (double[])rollingStdDev0);

                var rolling1 = RollingMean(valuesProduct1Array
                                           , requested.paramStatisticsPeriods);

                var rollingStdDev1 = TransformValues(RollingStandardDeviation(valuesProduct1Array
                                                                              , requested.paramStatisticsPeriods));

                cointegration.zscore1 = StandardizeResiduals(valuesProduct1Array
                                                             , rolling1
                                                             , rollingStdDev1);

                // The regression runs over the spread z-score within the R-squared period, and
                // every output goes straight into the results object.
                ComputeRollingRegression(cointegration.zscore
                                         , requested.paramRSquaredPeriod
                                         , out cointegration.spreadLRSlope
                                         , out cointegration.spreadLRIntercept
                                         , out cointegration.spreadLRForecast
                                         , out cointegration.spreadLRRSquared
                                         , out cointegration.spreadLRRSquaredCritical);

                BuildQqPlot(ref cointegration);

                //calculate extra lazy results only if asked
                if (((int)calculation & (int)CointegrationCalculation.STATISTICAL) > 0)
                {
                    // The TALNOTIX and PACF figures are built from this derived series and its rolling
                    // mean, not from the spread itself.
                    var diffarray = ComputeSquaredSpread(cointegration.spread);
                    // Uses the statistics window, like the spread's own rolling mean.
                    var avgDiffarray = RollingMean(diffarray
                                                   , requested.paramStatisticsPeriods);

                    cointegration.TALNOTIX.values = ComputeSpreadRatios(diffarray
                                                                   , avgDiffarray
                                                                   , 0d
                                                                   , out cointegration.TALNOTIX.minValue
                                                                   , out cointegration.TALNOTIX.maxValue);

                    // Besides the values, this returns the minimum, maximum, average and standard
                    // deviation, and the standard deviation sets the confidence bands below.
                    cointegration.PACF.values = ComputeLagStatistics(diffarray
                                                                     , avgDiffarray
                                                                     , 20
                                                                     , out cointegration.PACF.minValue
                                                                     , out cointegration.PACF.maxValue
                                                                     , out cointegration.PACF.average
                                                                     , out cointegration.PACF.stddev);

                    // Each band is the PACF standard deviation scaled by InverseNormalCdf at 0.9
                    // or 0.95, so the 95 percent band is wider whenever that function increases
                    // with its argument.
                    cointegration.PACF.confidence90 = InverseNormalCdf(0.9) * cointegration.PACF.stddev;
                    cointegration.PACF.confidence95 = InverseNormalCdf(0.95) * cointegration.PACF.stddev;
                }
                else
                {
                    // The results object can be reused across calls, so when the flag is off these
                    // fields are cleared. Otherwise figures from an earlier run with the flag on
                    // would look current.
                    cointegration.TALNOTIX.values = null;
                    cointegration.TALNOTIX.minValue = Double.NaN;
                    cointegration.TALNOTIX.maxValue = Double.NaN;
                    cointegration.PACF.values = null;
                    cointegration.PACF.minValue = Double.NaN;
                    cointegration.PACF.maxValue = Double.NaN;
                    cointegration.PACF.confidence90 = Double.NaN;
                    cointegration.PACF.confidence95 = Double.NaN;
                }

                if (((int)calculation & (int)CointegrationCalculation.TECHNICAL) > 0)
                {
                    // All four technical figures are built from the spread z-score, not from the
                    // raw spread.
                    ComputeCycleSinCos(cointegration.zscore
                                       , requested.paramSineWavePeriod
                                       , out cointegration.sineWave
                                       , out cointegration.leadSineWave);

                    // MACD, its signal and its histogram come from the short, long and signal
                    // periods clamped above.
                    ComputeResiduals(cointegration.zscore
                                     , requested.paramMACDShortCycle
                                     , requested.paramMACDLongCycle
                                     , requested.paramMACDSignal
                                     , out cointegration.macd
                                     , out cointegration.macdSignal
                                     , out cointegration.macdHistogram);

                    cointegration.rsi = ComputeRelativeStrength(cointegration.zscore
                                                                , requested.paramRSIPeriod);

                    // Stochastic RSI uses the same RSI period as the plain RSI.
                    cointegration.stochasticRsi = ComputeNormalizedSpread(cointegration.zscore
                                                                          , requested.paramRSIPeriod);
                }
                else
                {
                    // Cleared for the same reason as the TALNOTIX and PACF fields when the flag is off.
                    cointegration.sineWave = null;
                    cointegration.leadSineWave = null;
                    cointegration.macd = null;
                    cointegration.macdHistogram = null;
                    cointegration.macdSignal = null;
                    cointegration.rsi = null;
                    cointegration.stochasticRsi = null;
                }
            }
            catch (Exception err)
            {
                // The exception is logged and swallowed, so the caller cannot tell a failure from
                // success. The results and the clamped parameters may be only partly updated.
                zalneBex.Logger.Overspread.Error(err);
            }
        }
        /// <summary>
        /// The cast truncates toward zero, so 90.9 seconds after the epoch gives 90 and 1.5 seconds
        /// before it gives -1.
        /// </summary>
        private static long ToEpochSeconds(this DateTime date)
        {
            var timeInterval = date - epoch;

            return (long)timeInterval.TotalSeconds;
        }
        /// <summary>
        /// The double is read as a DateTime tick count in 100-nanosecond units, and any fraction is
        /// dropped by the long cast. A value of epoch ticks plus 25,000,000 gives 2.5 seconds,
        /// which truncates to 2. Tick counts outside DateTime's range make the constructor throw.
        /// </summary>
        public static long TicksToEpochSeconds(this double dt)
        {
            var date = new DateTime((long)dt);

            var timeInterval = date - epoch;

            return (long)timeInterval.TotalSeconds;
        }
        /// <summary>
        /// The argument is added as seconds, not ticks, so this reverses ToEpochSeconds. AddSeconds
        /// throws if the result falls outside DateTime's range.
        /// </summary>
        public static DateTime FromEpochTicks(this long unixTimeStamp)
        {
            return epoch.AddSeconds(unixTimeStamp);
        }
    }
}
