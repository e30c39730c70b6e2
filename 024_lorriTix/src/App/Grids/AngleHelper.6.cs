/*
 * Fits the z-scores held in a results object against a normal distribution and turns the fit into
 * a 0 to 100 quality score, and separately derives a sine and a 45-degree lead sine from the phase
 * of a price-like series. ComputeQQPlot sorts the z-scores into samples, builds matching
 * theoretical quantiles through InverseNormalCdf, averages the per-point gaps and scales that
 * average. InverseNormalCdf handles the edges and the lower-half symmetry and passes the tail work
 * to ApproximateTailQuantile. ComputeDirectionalSeries stands alone and returns its arrays through
 * out parameters. Each method catches its own exceptions and logs them rather than throwing.
 */
using System;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

namespace App.Grids
{
    internal static partial class AngleHelper
    {
        /// <summary>
        /// Writes samples, theoretical, avgDistance and quality into results.qqplot, so qqplot must
        /// already exist; otherwise the resulting exception is logged and nothing is thrown. Fewer
        /// than three z-scores leaves qqplot untouched.
        /// </summary>
        public static void ComputeQQPlot(ref lorriTix.JohansenCointegrationResults results)
        {
            int count, start;
            double total;
            int used, index, length;
            double distance, scaled;

            try
            {
                if (results != null && results.zscore != null && results.zscore.Length >= 3)
                {
                    count = results.zscore.Length;
                    start = 0;

                    // Finds the first z-score that passes the check, so leading entries that fail
                    // it are dropped; if none passes, start stays 0 and the whole array is used.
                    for (index = 0; index < count; index++)
                    {
                        if (!lorriTix.TALNOTIXResult.Ⴈ(results.zscore[index], 822, 888))
                        {
                            start = index; break;
                        }
                    }
                    // When entries were skipped, the tail from start is copied into values and
                    // count shrinks to its length, so samples and theoretical both have the
                    // trimmed size.
                    if (start != 0)
                    {
                        length = count - start;
                        double[] values = CreateFilledArray(length, double.NaN);
                        for (int i = 0; i < length; i++)
                            values[i] = results.zscore[i + start];

                        count = length;
                        results.qqplot.samples = CreateFilledArray(count, double.NaN);
                        lorriTix.ctlSpreadViewAssetsZScore.ႭႳ<System.Array, System.Array>(values, results.qqplot.samples, count, 'ɡ', 'ɱ');
                    }
                    else
                    {
                        results.qqplot.samples = CreateFilledArray(count, double.NaN);
                        lorriTix.ctlSpreadViewAssetsZScore.ႭႳ<System.Array, System.Array>(results.zscore, results.qqplot.samples, count, '_', 'O');
                    }

                    // Sorting pairs the i-th smallest sample with the i-th theoretical quantile,
                    // which is what makes the two arrays comparable point by point.
                    System.Array.Sort(results.qqplot.samples);

                    results.qqplot.theoretical = CreateFilledArray(count, double.NaN);

                    // Uses plotting positions (i + 0.5) / count, which stay strictly between 0 and
                    // 1; for count 4 they are 0.125, 0.375, 0.625 and 0.875, so the infinite edge
                    // cases of InverseNormalCdf are never hit here.
                    for (int i = 0; (i) < (count); i++)
                    {
                        results.qqplot.theoretical[i] = InverseNormalCdf((i + (0.5)) / count);
                    }


                    // Only pairs where both sample and theoretical pass all four checks
                    // contribute, and used counts them so the average ignores the rest.
                    total = 0.0; used = 0;

                    for (int i = 0; i < count; i++)
                    {
                        if (!lorriTix.Resources.Forms.FrmRealMarketSettings_it.Ⴄ(results.qqplot.samples[i], 'Ƅ', 'Ƈ') &&
                            !lorriTix.TALNOTIXResult.Ⴈ(results.qqplot.samples[i], 607, 529) &&
                            !lorriTix.Resources.Forms.FrmRealMarketSettings_it.Ⴄ(results.qqplot.theoretical[i], 'Ì', 'Ï') &&
                            !lorriTix.TALNOTIXResult.Ⴈ(results.qqplot.theoretical[i], 832, 782))
                        {
                            total += lorriTix.Resources.Forms.MainForm.Scanner.Ⴍ(results.qqplot.samples[i] - results.qqplot.theoretical[i], '\u0090', 194);
                            used++;
                        }
                    }

                    if (used > 0)
                    {
                        distance = total / used;
                        // avgDistance keeps the raw mean before any scaling.
                        results.qqplot.avgDistance = distance;
                        distance = lorriTix.Resources.Forms.frmSpreadGridView.ႤႰ(lorriTix.Resources.Forms.MainForm.Scanner_it.Ⴓ(distance, 0.2, 343, 342), 1.5, 310, 326);
                        // Traced example: if the two calls above leave 0.85, subtracting 0.2 gives
                        // 0.65, scaled becomes 100 * 0.65 / 1.3 = 50 and quality is 50. Since 1.3
                        // is 1.5 minus 0.2, a value of 0.2 after the calls gives quality 100 and
                        // 1.5 gives 0.
                        distance -= 0.2;

                        scaled = 100.0 * distance / 1.3;
                        results.qqplot.quality = 100 - scaled;
                    }
                    else
                    {
                        // No usable pair reports zero for both figures instead of dividing by
                        // zero.
                        results.qqplot.avgDistance = 0;
                        results.qqplot.quality = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Returns negative infinity at or below 0 and positive infinity at or above 1. Inside that
        /// range the lower half reuses the upper-half tail formula on the mirrored probability with
        /// its sign flipped, so p = 0.25 returns the negative of the value for p = 0.75. Any
        /// exception yields 0.
        /// </summary>
        private static double InverseNormalCdf(double probability)
        {
            double result;

            try
            {
                if (((probability) <= (0)))
                {
                    result = double.NegativeInfinity;
                }
                else if (((probability) >= (1)))
                {
                    result = double.PositiveInfinity;
                }
                else if (((probability) < (0.5)))
                {
                    // The same tail routine serves both halves; only the argument (p or 1 - p) and
                    // the sign differ.
                    result = -ApproximateTailQuantile(lorriTix.Resources.Controls.Columns_it.Ⴐ((-2) * AssetActionsGridView.ComputeLogRound(probability, 547, 'ɐ'), '̦', 811));
                }
                else
                {
                    result = ApproximateTailQuantile(lorriTix.Resources.Controls.Columns_it.Ⴐ((-2) * AssetActionsGridView.ComputeLogRound(1 - probability, 864, '̓'), 'W', 90));
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Evaluates value minus a quadratic over a cubic in value, both in nested Horner form,
        /// using the fixed coefficient arrays. It returns 0 if anything throws.
        /// </summary>
        private static double ApproximateTailQuantile(double value)
        {
            double[] numerator = { 2.515517, 0.802853, 0.010328 };
            double[] denominator = { 1.432788, 0.189269, 0.001308 };
            double result;

            try
            {
                result = value - (((numerator[2] * value) + numerator[1]) * value + numerator[0]) / ((((denominator[2] * value) + denominator[1]) * value + denominator[0]) * value + 1);
            }
            catch (Exception ex)
            {
                lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴍ<Exception, zalneBex.Logger>(lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(31, '\u001B'), ex, 866, 871);
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Both outputs stay null when values is null, has no more than period entries, has no
        /// entry that passes the check, or is shorter than period once leading failing entries are
        /// cut. Otherwise each output has the trimmed length and is NaN until the warm-up ends.
        /// </summary>
        private static void ComputeDirectionalSeries(double[] values, int period, out double[] sine, out double[] leadSine)
        {
            sine = null;
            leadSine = null;

            try
            {
                if (((values) != null))
                {
                    if ((((values).Length) > (period)))
                    {
                        int count = values.Length;
                        int start = 0;

                        for (int i = 0; (i) < (count); i++)
                        {
                            if (!lorriTix.TALNOTIXResult.Ⴈ(values[i], 714, 644))
                            {
                                start = i; break;
                            }
                        }
                        // A series in which no value passes the check gets no output at all.
                        if (start == 0 && lorriTix.TALNOTIXResult.Ⴈ(values[0], 714, 644))
                            return;

                        int length = count - start;
                        // A trimmed length below period gives up here with both outputs still
                        // null.
                        if (length < period)
                            return;

                        double[] trimmed = CreateFilledArray(length, double.NaN);
                        for (int i = 0; i < length; i++)
                            trimmed[i] = values[i + start];

                        count = length;
                        values = trimmed;

                        // The working arrays start at zero, so the smoothing steps that read the
                        // previous element see 0 on their first use.
                        double[] detrended = CreateFilledArray(count, 0.0);
                        double[] lagged = CreateFilledArray(count, 0.0);
                        double[] quadrature = CreateFilledArray(count, 0.0);
                        double[] smoothPeriod = CreateFilledArray(count, 0.0);
                        double[] inPhase = CreateFilledArray(count, 0.0);
                        double[] smoothQuadrature = CreateFilledArray(count, 0.0);
                        double[] phase = CreateFilledArray(count, 0.0);
                        double[] deltaPhase = CreateFilledArray(count, 0.0);
                        int[] instantPeriod = new int[count];
                        sine = CreateFilledArray(count, double.NaN);
                        leadSine = CreateFilledArray(count, double.NaN);

                        // Each stage starts only once every earlier index it reads exists:
                        // detrending at period, inPhase at period + 3, quadrature and phase at
                        // period + 6, and the period search and sine at period + 46.
                        for (int k = 0; k < count; k++)
                        {
                            if (k < period)
                                continue;

                            // Subtracts the value period steps back, which removes a trend over
                            // that span.
                            detrended[k] = values[k] - values[k - period];

                            if (k < period + 3)
                                continue;

                            lagged[k] = detrended[k - 3];
                            // inPhase is an exponential smoothing of the detrended value from
                            // three steps back, weighting the new value 0.33 and the old 0.67.
                            inPhase[k] = 0.33 * lagged[k] + 0.67 * inPhase[k - 1];

                            if (k < period + 6)
                                continue;

                            // Quadrature mixes differences of the detrended series six and two
                            // steps apart with weights 0.75 and 0.25 and is then smoothed 0.2 to
                            // 0.8.
                            quadrature[k] = 0.75 * (detrended[k] - detrended[k - 6]) + 0.25 * (detrended[k - 2] - detrended[k - 4]);
                            smoothQuadrature[k] = 0.2 * quadrature[k] + 0.8 * smoothQuadrature[k - 1];

                            // Phase comes from the ratio of summed quadrature to summed inPhase
                            // only when that denominator clears double.Epsilon; otherwise phase[k]
                            // stays 0 before the quadrant fixes.
                            if (lorriTix.Resources.Forms.MainForm.Scanner.Ⴍ(inPhase[k] + inPhase[k - 1], '\u0083', 209) > double.Epsilon)
                            {
                                phase[k] = ToDegrees(lorriTix.Resources.Forms.frmManualPair_it.Ⴀ(lorriTix.Resources.Forms.MainForm.Scanner.Ⴍ(smoothQuadrature[k] + smoothQuadrature[k - 1], 'ĵ', 359) / lorriTix.Resources.Forms.MainForm.Scanner.Ⴍ(inPhase[k] + inPhase[k - 1], '\u0083', 209), 332, 375));
                            }

                            // These three adjustments move the angle into the quadrant given by
                            // the signs of inPhase and smoothQuadrature.
                            if (inPhase[k] < 0 && smoothQuadrature[k] > 0)
                                phase[k] = 180 - phase[k];
                            if (inPhase[k] < 0 && smoothQuadrature[k] < 0)
                                phase[k] = 180 + phase[k];
                            if (inPhase[k] > 0 && smoothQuadrature[k] < 0)
                                phase[k] = 360 - phase[k];

                            deltaPhase[k] = phase[k - 1] - phase[k];
                            // Handles the wrap from just under 360 to just over 0: with previous
                            // 10 and current 350 the raw difference is -340, and this gives 360 +
                            // 10 - 350 = 20.
                            if (phase[k - 1] < 90 && phase[k] > 270)
                                deltaPhase[k] = 360 + phase[k - 1] - phase[k];
                            // Clamping keeps each phase step between 1 and 60 degrees.
                            if (deltaPhase[k] < 1)
                                deltaPhase[k] = 1;
                            if (deltaPhase[k] > 60)
                                deltaPhase[k] = 60;

                            instantPeriod[k] = 0;

                            if (k < period + 46)
                                continue;

                            double sum = 0;
                            // Sums phase steps backward over up to 40 bars and records the first n
                            // at which the total passes 360, the number of bars one full turn
                            // took. The period + 46 start keeps k - 39 inside the range where
                            // deltaPhase was computed.
                            for (int n = 0; n < 40; n++)
                            {
                                sum += deltaPhase[k - n];
                                if (sum > 360 && instantPeriod[k] == 0)
                                    instantPeriod[k] = n;
                            }

                            // When 40 bars never add up to a full turn, the previous bar's period
                            // is carried forward.
                            if (instantPeriod[k] == 0)
                                instantPeriod[k] = instantPeriod[k - 1];

                            // The period is smoothed 0.25 to 0.75 before its conversion to the
                            // integer length used for the sums below.
                            smoothPeriod[k] = 0.25 * instantPeriod[k] + 0.75 * smoothPeriod[k - 1];
                            int cyclePeriod = (int)AssetActionsGridView.ComputeLogRound(smoothPeriod[k], 628, 'Ȁ');

                            double real = 0, imaginary = 0;
                            for (int n = 0; n < cyclePeriod; n++)
                            {
                                // Holding the period as a double makes 360 * n / cycle divide in
                                // floating point; with the int, the angle would be truncated.
                                double cycle = cyclePeriod;
                                real += Math.Sin(ToRadians(360 * n / cycle)) * values[k - n];
                                imaginary += lorriTix.CointegrationParams.Ⴃ(ToRadians(360 * n / cycle), 428, 438) * values[k - n];
                            }

                            double cyclePhase = 0;
                            // Below a magnitude of 0.001 for imaginary, the ratio is skipped and
                            // the angle is taken as 90 times the result for real.
                            if (lorriTix.Resources.Forms.MainForm.Scanner.Ⴍ(imaginary, 'ϧ', 949) > 0.001)
                                cyclePhase = ToDegrees(lorriTix.Resources.Forms.frmManualPair_it.Ⴀ(real / imaginary, 956, 903));
                            else
                                cyclePhase = 90 * lorriTix.ctlSpreadViewStatistical.ႨႷ(real, 889, 817);

                            // Shifts the angle by 90, adds 180 when imaginary is negative, then
                            // wraps anything above 315 down by 360; for example 60 with negative
                            // imaginary becomes 330 and then -30.
                            cyclePhase += 90;
                            if (imaginary < 0)
                                cyclePhase += 180;
                            if (cyclePhase > 315)
                                cyclePhase -= 360;

                            // leadSine is the same sine taken 45 degrees ahead of sine.
                            sine[k] = Math.Sin(ToRadians(cyclePhase));
                            leadSine[k] = Math.Sin(ToRadians(cyclePhase + 45));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here leaves sine and leadSine filled only up to the failing bar.
                zalneBex.Logger.Overspread.Error(ex);
            }
        }
    }
}
