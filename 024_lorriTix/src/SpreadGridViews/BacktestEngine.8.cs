/*
 * Two private helpers that derive new series from a price series. ComputeSineWave drops leading
 * invalid values and then runs a chain of recursive filters whose stages start at later and later
 * indices. The chain goes from detrending, through in-phase and quadrature, phase, phase change
 * and cycle length, to the phase of the dominant cycle, and ends in the sine and lead sine
 * outputs. ComputeRatioSeries compares each element with the one before it. Both helpers build
 * their arrays with CreateFilledArray and send any exception to zalneBex.Logger.Overspread.Error
 * instead of throwing it.
 */
using System;
using lorriTix.Resources.Classes;

namespace SpreadGridViews
{
    internal static partial class BacktestEngine
    {
        // Computes the sine wave and the lead sine of the dominant cycle
        // of the given series, starting at its first valid value.
        private static void ComputeSineWave(double[] values, int period, out double[] sine, out double[] leadSine)
        {
            // Both outputs stay null when the input is null, when it has period elements or fewer,
            // or when fewer than period elements remain from the first valid one.
            sine = null;
            leadSine = null;
            try
            {
                if (values != null)
                {
                    if (values.Length > period)
                    {
                        int n = values.Length;
                        // If no element passes the validity check, first stays 0 and the whole
                        // series is used.
                        int first = 0;

                        // identify position of first valid value in sample:
                        for (int i = 0; i < n; i++)
                        {
                            if (!CointegrationPair_it.IsInvalidValue(values[i], 164, 204))
                            {
                                first = i;
                                break;
                            }
                        }

                        int m = n - first;
                        if (m >= period)
                        {
                            // The outputs are as long as the trimmed series, so index i here
                            // matches index i + first of the caller's array.
                            double[] valuesCut = CreateFilledArray(m, double.NaN);
                            for (int i = 0; i < m; i++)
                                valuesCut[i] = values[i + first];

                            n = m;
                            values = valuesCut;
                            double[] detrender = CreateFilledArray(n, 0d);
                            double[] inPhaseLag = CreateFilledArray(n, 0d);
                            double[] quadrature = CreateFilledArray(n, 0d);
                            double[] smoothPeriod = CreateFilledArray(n, 0d);
                            double[] inPhase = CreateFilledArray(n, 0d);
                            double[] quadratureSmooth = CreateFilledArray(n, 0d);
                            double[] phase = CreateFilledArray(n, 0d);
                            double[] deltaPhase = CreateFilledArray(n, 0d);
                            int[] instPeriod = new int[n];
                            sine = CreateFilledArray(n, double.NaN);
                            leadSine = CreateFilledArray(n, double.NaN);

                            for (int i = 0; i < n; i++)
                            {
                                // Each stage needs a number of earlier samples, so indices below
                                // period, period + 3, period + 6 and period + 46 skip the later
                                // stages and keep their initial zeros.
                                if (i < period)
                                    continue;

                                detrender[i] = values[i] - values[i - period];
                                if (i < period + 3)
                                    continue;

                                inPhaseLag[i] = detrender[i - 3];
                                inPhase[i] = 0.33 * inPhaseLag[i] + 0.67 * inPhase[i - 1];
                                if (i < period + 6)
                                    continue;

                                quadrature[i] = 0.75 * (detrender[i] - detrender[i - 6]) + 0.25 * (detrender[i - 2] - detrender[i - 4]);
                                quadratureSmooth[i] = 0.2 * quadrature[i] + 0.8 * quadratureSmooth[i - 1];

                                // When this guard fails, phase keeps its initial 0, and the
                                // quadrant corrections below still run on that 0.
                                if (OverspreadForm.TransformValue(inPhase[i] + inPhase[i - 1], 'Ʊ', 'Ɣ') > double.Epsilon)
                                {
                                    phase[i] = WrapAngleToDegrees(lorriTix.frmSpreadGridView.ArcTangent(OverspreadForm.TransformValue(quadratureSmooth[i] + quadratureSmooth[i - 1], 'ǣ', 'ǆ') / OverspreadForm.TransformValue(inPhase[i] + inPhase[i - 1], 'Ʊ', 'Ɣ'), 788, 'ʹ'));
                                }

                                // These steps move the angle into the quadrant given by the signs
                                // of inPhase and quadratureSmooth, so phase lies in the range 0 to
                                // 360.
                                if (inPhase[i] < 0 && quadratureSmooth[i] > 0)
                                    phase[i] = 180 - phase[i];
                                if (inPhase[i] < 0 && quadratureSmooth[i] < 0)
                                    phase[i] = 180 + phase[i];
                                if (inPhase[i] > 0 && quadratureSmooth[i] < 0)
                                    phase[i] = 360 - phase[i];

                                // Phase change is the previous phase minus the current phase. A
                                // wrap from below 90 to above 270 is rewritten: with a previous
                                // phase of 10 and a current phase of 350, 10 - 350 = -340 becomes
                                // 360 + 10 - 350 = 20.
                                deltaPhase[i] = phase[i - 1] - phase[i];
                                if (phase[i - 1] < 90 && phase[i] > 270)
                                    deltaPhase[i] = 360 + phase[i - 1] - phase[i];
                                // Clamping to between 1 and 60 bounds each step, so the 40-step
                                // sum below covers at least 40 degrees.
                                if (deltaPhase[i] < 1)
                                    deltaPhase[i] = 1;
                                if (deltaPhase[i] > 60)
                                    deltaPhase[i] = 60;

                                instPeriod[i] = 0;
                                if (i < period + 46)
                                    continue;

                                double sumPhase = 0;
                                // The cycle length is the first lag j at which the summed phase
                                // change passes 360. With a constant change of 20, the sum is 360
                                // at j = 17, which is not above 360, and 380 at j = 18, so
                                // instPeriod is 18.
                                for (int j = 0; j < 40; j++)
                                {
                                    sumPhase += deltaPhase[i - j];
                                    if (sumPhase > 360 && instPeriod[i] == 0)
                                        instPeriod[i] = j;
                                }

                                // When 40 samples do not complete a turn, the previous cycle
                                // length is carried forward.
                                if (instPeriod[i] == 0)
                                    instPeriod[i] = instPeriod[i - 1];

                                // instPeriod never exceeds 39 because j < 40, so smoothPeriod
                                // stays below 40, and i - k stays non-negative since i is at least
                                // period + 46.
                                smoothPeriod[i] = 0.25 * instPeriod[i] + 0.75 * smoothPeriod[i - 1];
                                int dominantPeriod = (int)Filters_it.RoundValue(smoothPeriod[i], '\u0001', 'f');

                                double realPart = 0;
                                double imagPart = 0;
                                // Each sample is weighted by the ComputeSineOrCosine values for k
                                // / dominantPeriod of a full turn. The two calls pass different
                                // extra arguments to build the two parts. A dominantPeriod of 0
                                // leaves both parts at 0.
                                for (int k = 0; k < dominantPeriod; k++)
                                {
                                    double cycle = dominantPeriod;
                                    realPart += RealMarketSettingsForm.ComputeSineOrCosine(WrapDegreesToRadians(360 * k / cycle), 609, 526) * values[i - k];
                                    imagPart += RealMarketSettingsForm.ComputeSineOrCosine(WrapDegreesToRadians(360 * k / cycle), 934, 982) * values[i - k];
                                }

                                double dcPhase = 0;
                                // When the guard on imagPart fails, the phase is set to plus or
                                // minus 90 by the sign of realPart, and the ratio is not computed.
                                if (OverspreadForm.TransformValue(imagPart, '͗', 'Ͳ') > 0.001)
                                    dcPhase = WrapAngleToDegrees(lorriTix.frmSpreadGridView.ArcTangent(realPart / imagPart, 383, 'ğ'));
                                else
                                    dcPhase = 90 * PairSettingsForm.SignOf(realPart, 349, 'Ĩ');

                                // A negative imagPart adds 180, and results above 315 are shifted
                                // down by 360. A base of 60 with a negative imagPart gives 60 + 90
                                // + 180 = 330, which becomes -30.
                                dcPhase += 90;
                                if (imagPart < 0)
                                    dcPhase += 180;
                                if (dcPhase > 315)
                                    dcPhase -= 360;

                                sine[i] = Math.Sin(WrapDegreesToRadians(dcPhase));
                                // The lead sine is the same wave 45 degrees ahead.
                                leadSine[i] = Math.Sin(WrapDegreesToRadians(dcPhase + 45));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Returns a series as long as the input, where element 0 stays NaN. It returns null for a
        /// null input, for fewer than 3 values, or when an exception occurs.
        /// </summary>
        private static double[] ComputeRatioSeries(double[] values)
        {
            try
            {
                if (values != null)
                {
                    if (values.Length >= 3)
                    {
                        int n = values.Length;

                        double[] ratio = CreateFilledArray(n, double.NaN);

                        for (int i = 1; i < n; i++)
                        {
                            double current = values[i];
                            double previous = values[i - 1];
                            // When the previous value fails this guard, the ratio is 0 rather than
                            // a division result.
                            if (OverspreadForm.TransformValue(previous, '͚', 'Ϳ') > double.Epsilon)
                            {
                                // Squaring both values drops their signs: a previous value of -2
                                // and a current value of 4 pass 16 / 4 = 4 to SquareRoot.
                                ratio[i] = lorriTix.ctlSpreadViewStategy.SquareRoot(current * current / (previous * previous), 'Ę', 303);
                                // Results flagged as invalid or abnormal are replaced by 0, so
                                // from index 1 on the series holds no such values.
                                if (CointegrationPair_it.IsInvalidValue(ratio[i], 28, 116) ||
                                    lorriTix.ctlSpreadViewComplete.IsAbnormalValue(ratio[i], 944, 978))
                                {
                                    ratio[i] = 0;
                                }
                            }
                            else
                            {
                                ratio[i] = 0;
                            }
                        }

                        return ratio;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                return null;
            }
        }
    }
}
