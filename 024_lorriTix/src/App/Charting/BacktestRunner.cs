/*
 * Fills a cointegration results object for a pair of bar series. It aligns the two series,
 * recomputes the calculation parameters from the aligned bar count, then builds the spread, its
 * moving statistics and z-score, beta and weights, a z-score backtest, regression and quality
 * measures, and optional statistical and technical series. Each step reads arrays produced by
 * earlier steps, so the order of calls in FillResults matters. The shared static epoch field is
 * the reference point for the three helpers that convert between DateTime, tick counts and whole
 * seconds.
 */
namespace App.Charting
{
    using System;
    using System.Collections.Generic;
    using DataFeed;
    using lorriTix;
    using lorriTix.Resources.Forms;
    using lorriTix.Resources.Controls;
    using zalneBex;

    internal static partial class BacktestRunner
    {
        /// <summary>
        /// Set to 1970-01-01 with DateTimeKind.Unspecified. It is not readonly, and FromUnixSeconds
        /// passes it by ref, so it is the one shared reference point for the conversions below.
        /// </summary>
        private static DateTime epoch = new DateTime(1970, 1, 1);

        /// <summary>
        /// Calculates all the spread values and puts them in the results object
        /// </summary>
        /// <param name="cointegrationResults">the results object to fill</param>
        /// <param name="cointegrationParameters">pointer to the series calculation parameters</param>
        /// <param name="serie0">bar serie</param>
        /// <param name="serie1">bar serie</param>
        /// <param name="signalCalculations">the indicators to calculate</param>
        public static void FillResults(
            ref JohansenCointegrationResults cointegrationResults,
            ref CointegrationParams cointegrationParameters,
            BarSerieInterface serie0, BarSerieInterface serie1,
            PeriodicityPair periodicity,
            double serie0Ratio,
            double serie1Ratio,
            CointegrationCalculation signalCalculations,
            ref Dictionary<long, Tuple<int, double>> localSeriesPointer0,
            ref Dictionary<long, Tuple<int, double>> localSeriesPointer1)
        {
            // Any exception is logged in the catch below and swallowed, so a caller may get a
            // results object filled only up to the failing step. The early returns likewise leave
            // later fields holding whatever values they had before.
            try
            {

                // A null results object makes the method a no-op, and the parameters and both
                // pointer dictionaries are left untouched.
                if (cointegrationResults != null)
                {

                    double[] indexedSerie0 = null;
                    double[] indexedSerie1 = null;
                    double[] indexedDates = null;

                    // Reset to 1 before AlignSeries, which receives it by ref and may change it,
                    // so a value from an earlier run is not carried into this one.
                    cointegrationResults.cointegrationDivisor = 1;

                    //extrac data from the series
                    {

                        //create index price; indexedSerie0 and indexedSerie1 are used to align prices lengths 
                        if (!Cointegration.AngleMath.AlignSeries(serie0, serie1, periodicity, ref indexedSerie0, ref indexedSerie1, ref indexedDates, ref localSeriesPointer0, ref localSeriesPointer1, out cointegrationResults.historicalDataLastBarsWarning, ref cointegrationResults.cointegrationDivisor))
                            return;

                        // numBars is one less than the aligned length, so 501 aligned prices give
                        // 500. A null first aligned array ends the method even when AlignSeries
                        // reported success, and the second aligned array is not checked here.
                        int numBars = 0;
                        if(indexedSerie0!=null)
                            numBars = indexedSerie0.Length-1;
                        else
                            return;

                        // A series of three bars or fewer raises the warning and nothing is computed.
                        if (ctlSpreadViewStrategy_it.GetSeriesCount(serie0, '2', 19) <= 3 || ctlSpreadViewStrategy_it.GetSeriesCount(serie1, 'ȋ', 554) <= 3)
                        {
                            cointegrationResults.historicalDataWarning = true;
                            return;
                        }

                        // Each parameter is recomputed from a fixed constant, numBars and its own
                        // current value, with an outer constant of 50 for the bar counts and 2 for
                        // the periods. The fields are written back through the ref parameter, so
                        // the caller's settings change, and every window used below comes from
                        // these recomputed values.
                        cointegrationParameters.paramNumBars = lorriTix.Properties.Resources.MaxOf(50, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(1500, numBars, 197, 186), cointegrationParameters.paramNumBars, 672, 735), 257, 326);
                        cointegrationParameters.paramNumBarsZoomed = lorriTix.Properties.Resources.MaxOf(50, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(1500, numBars, 127, 0), cointegrationParameters.paramNumBarsZoomed, 85, 42), 208, 151);
                        cointegrationParameters.paramStatisticsPeriods = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(1000, numBars, 290, 349), cointegrationParameters.paramStatisticsPeriods, 148, 235), 681, 750);
                        cointegrationParameters.paramRSquaredPeriod = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(250, numBars, 797, 866), cointegrationParameters.paramRSquaredPeriod, 533, 618), 357, 290);
                        cointegrationParameters.paramSineWavePeriod = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(250, numBars, 578, 573), cointegrationParameters.paramSineWavePeriod, 205, 178), 758, 689);
                        cointegrationParameters.paramRSIPeriod = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(250, numBars, 159, 224), cointegrationParameters.paramRSIPeriod, 119, 8), 919, 976);
                        cointegrationParameters.paramMACDShortCycle = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(250, numBars, 265, 374), cointegrationParameters.paramMACDShortCycle, 748, 659), 964, 899);
                        cointegrationParameters.paramMACDLongCycle = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(250, numBars, 955, 964), cointegrationParameters.paramMACDLongCycle, 666, 741), 181, 242);
                        cointegrationParameters.paramMACDSignal = lorriTix.Properties.Resources.MaxOf(2, frmInvalidData.GetMinimumValue(frmInvalidData.GetMinimumValue(250, numBars, 236, 147), cointegrationParameters.paramMACDSignal, 206, 177), 608, 551);
                    }

                    {
                        // The date array is sized by the first aligned series, so dates line up
                        // index for index with indexedSerie0.
                        cointegrationResults.dates = ToDateTimes(indexedDates, indexedSerie0.Length);



                        // Besides returning the spread, this call fills indexed0 and indexed1 by
                        // ref. The backtest further down reads those two arrays, so this call must
                        // run first.
                        cointegrationResults.spread = CombineWeightedSeries(indexedSerie0, indexedSerie1, ref cointegrationResults.indexed0, ref cointegrationResults.indexed1, cointegrationResults.serie0Ratio, cointegrationResults.serie1Ratio, SpreadMode.Absolute, indexedSerie0.Length, cointegrationParameters.paramStatisticsPeriods);
                        // Average and variance use the statistics window over the spread just
                        // built. The standard deviation on the next line is derived from the
                        // variance array, not from the spread itself.
                        cointegrationResults.spreadAverage = MovingAverage(cointegrationResults.spread, cointegrationParameters.paramStatisticsPeriods);
                        cointegrationResults.spreadVariance = MovingVariance(cointegrationResults.spread, cointegrationParameters.paramStatisticsPeriods);
                        cointegrationResults.spreadStandardDeviation = TransformValues(cointegrationResults.spreadVariance);
                        // The z-score needs all three arrays above. It is then the input for the
                        // backtest, the z-score statistics, the regression bands and the technical
                        // indicators.
                        cointegrationResults.zscore = ComputeNormalizedDifference(cointegrationResults.spread, cointegrationResults.spreadAverage, cointegrationResults.spreadStandardDeviation);
                        // Beta uses the bar count paramNumBars rather than the statistics window.
                        // Its result feeds the two weight arrays filled by ref on the next line.
                        cointegrationResults.beta = ComputeRatioSeries(indexedSerie0, indexedSerie1, serie0Ratio, serie1Ratio, cointegrationParameters.paramNumBars);
                        ComputeReciprocalRanges(cointegrationResults.beta, ref cointegrationResults.weight0, ref cointegrationResults.weight1);
                        // Writes optimalResult and standardResult by ref. FillCrossingStatistics
                        // then receives the whole results object, so it runs after the backtest
                        // and the z-score are in place.
                        Cointegration.AngleMath.RunZScoreBacktest(cointegrationResults.zscore, cointegrationResults.indexed0, cointegrationResults.indexed1, cointegrationParameters.paramStatisticsPeriods, ref cointegrationResults.optimalResult, ref cointegrationResults.standardResult);
                        FillCrossingStatistics(ref cointegrationResults);
                        // The z-score average uses the RSI period as its window, while the z-score
                        // deviation on the next line uses the statistics window.
                        cointegrationResults.zscoreAverage = MovingAverage(cointegrationResults.zscore, cointegrationParameters.paramRSIPeriod);
                        cointegrationResults.zscoreStdDev = TransformValues(MovingVariance(cointegrationResults.zscore, cointegrationParameters.paramStatisticsPeriods));

                        // Only a value of exactly 0 is replaced by the sample count of the z-score
                        // array, and any other value is kept.
                        if (cointegrationParameters.paramNumBarsZoomed==0)
                            cointegrationParameters.paramNumBarsZoomed = CountSamples(cointegrationResults.zscore);

                        // Each leg gets its own z-score with the same window as the spread, built
                        // the same way: mean, variance, derived deviation, then normalized
                        // difference.
                        var mean0 = MovingAverage(indexedSerie0, cointegrationParameters.paramStatisticsPeriods);
                        var dev0 = TransformValues(MovingVariance(indexedSerie0, cointegrationParameters.paramStatisticsPeriods));
                        cointegrationResults.zscore0 = ComputeNormalizedDifference(indexedSerie0, mean0, dev0);

                        var mean1 = MovingAverage(indexedSerie1, cointegrationParameters.paramStatisticsPeriods);
                        var dev1 = TransformValues(MovingVariance(indexedSerie1, cointegrationParameters.paramStatisticsPeriods));
                        cointegrationResults.zscore1 = ComputeNormalizedDifference(indexedSerie1, mean1, dev1);

                        // Regression over the spread z-score uses paramRSquaredPeriod windows. The
                        // five outputs are out parameters, so they are replaced whenever the call
                        // returns normally.
                        ComputeRegressionBands(cointegrationResults.zscore, cointegrationParameters.paramRSquaredPeriod, out cointegrationResults.spreadLRSlope, out cointegrationResults.spreadLRIntercept, out cointegrationResults.spreadLRForecast, out cointegrationResults.spreadLRRSquared, out cointegrationResults.spreadLRRSquaredCritical);
                        // Takes the whole results object by ref, so placing it after the steps
                        // above lets it see every array they filled.
                        ComputeQQPlotQuality(ref cointegrationResults);

                        // Flag test on the calculation mask; when the flag is absent the TALNOTIX and
                        // PACF outputs are set to null or NaN so no previous values remain
                        // visible.
                        if ((signalCalculations & CointegrationCalculation.STATISTICAL) > 0)
                        {
                            // Both outputs in this branch start from this series and from its
                            // moving average over the statistics window.
                            var standardSpread = ComputeRatioSeries(cointegrationResults.spread);
                            var mean = MovingAverage(standardSpread, cointegrationParameters.paramStatisticsPeriods);
                            cointegrationResults.TALNOTIX.values = NormalizeSeries(standardSpread, mean, 0, out cointegrationResults.TALNOTIX.minValue, out cointegrationResults.TALNOTIX.maxValue);
                            // The fixed argument 20 is passed here. Min, max, average and stddev
                            // come back through out parameters, and that stddev is reused for both
                            // confidence levels.
                            cointegrationResults.PACF.values = FitCoefficients(standardSpread, mean, 20, out cointegrationResults.PACF.minValue, out cointegrationResults.PACF.maxValue, out cointegrationResults.PACF.average, out cointegrationResults.PACF.stddev);
                            // Each confidence level is the quantile returned for the given
                            // probability, scaled by the PACF stddev. A stddev of 0 therefore
                            // gives 0, and a NaN stddev gives NaN.
                            cointegrationResults.PACF.confidence90 = ComputeNormalQuantile(0.900) * cointegrationResults.PACF.stddev;
                            cointegrationResults.PACF.confidence95 = ComputeNormalQuantile(0.950) * cointegrationResults.PACF.stddev;
                        }
                        else
                        {
                            cointegrationResults.TALNOTIX.values = null;
                            cointegrationResults.TALNOTIX.minValue = System.Double.NaN;
                            cointegrationResults.TALNOTIX.maxValue = System.Double.NaN;
                            cointegrationResults.PACF.values = null;
                            cointegrationResults.PACF.minValue = System.Double.NaN;
                            cointegrationResults.PACF.maxValue = System.Double.NaN;
                            cointegrationResults.PACF.confidence90 = System.Double.NaN;
                            cointegrationResults.PACF.confidence95 = System.Double.NaN;
                        }

                        // This is the same bitwise test as above, here with the TECHNICAL flag.
                        // The two flags are checked independently, so either block, both or
                        // neither may run.
                        if ((signalCalculations & CointegrationCalculation.TECHNICAL) > 0)
                        {
                            // All four technical outputs are computed from the spread z-score, and
                            // the RSI period serves both the RSI and the percent-change series.
                            ComputeIndicatorSeries(cointegrationResults.zscore, cointegrationParameters.paramSineWavePeriod, out cointegrationResults.sineWave, out cointegrationResults.leadSineWave);
                            ComputeDeviations(cointegrationResults.zscore, cointegrationParameters.paramMACDShortCycle, cointegrationParameters.paramMACDLongCycle, cointegrationParameters.paramMACDSignal, out cointegrationResults.macd, out cointegrationResults.macdSignal, out cointegrationResults.macdHistogram);
                            cointegrationResults.rsi = ComputeRelativeStrength(cointegrationResults.zscore, cointegrationParameters.paramRSIPeriod);
                            cointegrationResults.stochasticRsi = ComputePercentChange(cointegrationResults.zscore, cointegrationParameters.paramRSIPeriod);
                        }
                        else
                        {
                            // Without these assignments, arrays left by an earlier call with the
                            // flag set would remain on a reused results object.
                            cointegrationResults.sineWave = null;
                            cointegrationResults.leadSineWave = null;
                            cointegrationResults.macd = null;
                            cointegrationResults.macdHistogram = null;
                            cointegrationResults.macdSignal = null;
                            cointegrationResults.rsi = null;
                            cointegrationResults.stochasticRsi = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any step, alignment included, end here. Nothing is rethrown, and no
                // flag on the results marks the failure.
                Logger.Overspread.Error(ex);
            }
        }

        //INTERNAL USE
        private static long ToUnixSeconds(this DateTime value)
        {
            // Returns the whole seconds of the span between value and epoch. The cast to long
            // truncates toward zero, dropping any fraction of a second.
            var result = lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetTimeSpanBetween(value, epoch, 678, 'ˑ');
            return (long)result.TotalSeconds;
        }
        /// <summary>
        /// The double is read as a tick count in 100-nanosecond units since 0001-01-01, with its
        /// fraction cut off by the cast to long. A value outside DateTime's tick range makes the
        /// constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static long DoubleToUnixSeconds(this Double value)
        {
            DateTime result = new DateTime((long)value);
            return (long)lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetTimeSpanBetween(result, epoch, 190, 'É').TotalSeconds;
        }
        public static DateTime FromUnixSeconds(this long value)
        {
            // epoch is passed by ref, so the callee receives the shared static field itself rather
            // than a copy.
            return lorriTix.ctlSpreadViewComplete.OffsetTime(ref epoch, value, 739, 679);
        }
    }
}
