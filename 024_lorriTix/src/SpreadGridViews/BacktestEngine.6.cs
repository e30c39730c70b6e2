/*
 * Computes rolling indicators over a numeric series. These are a per-window least-squares line fit
 * with slope, intercept, projected end value and R-squared, plus a factor read from a spline built
 * on fixed points; a slow-minus-fast rolling mean difference with a smoothed signal and histogram;
 * a relative strength index; and rolling minimum and maximum. Each method returns arrays the same
 * length as the input, pre-filled with NaN, so positions without a complete or valid window stay
 * NaN. Input that is null or too short gives null outputs. Exceptions are logged and swallowed, so
 * callers must check for null.
 */
using System;
using System.Collections.Generic;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;

namespace SpreadGridViews
{
    internal static partial class BacktestEngine
    {
        /// <summary>
        /// For each index from period upward, fits y = slope*x + intercept to the period values
        /// ending at that index, with x running 0..period-1 inside the window. All outputs are null
        /// and splineFactor is 0 when values is null or shorter than period.
        /// </summary>
        public static void ComputeSplines(double[] values, int period, out double[] slopes, out double[] intercepts, out double[] endValues, out double[] rSquared, out double splineFactor)
        {
            slopes = null;
            intercepts = null;
            endValues = null;
            rSquared = null;
            splineFactor = 0d;
            try
            {
                double sxy, sxx, syy, sumX, sumY, sumXX, sumYY, sumXY, slope, intercept, endValue, r2;
                sxy = sxx = syy = sumX = sumY = 0;
                sumXX = sumYY = sumXY = slope = intercept = 0;
                endValue = r2 = 0;
                if (values == null || values.Length < period)
                {
                    return;
                }
                int length = values.Length;
                // Output entries below index period are never written and stay NaN.
                slopes = CreateFilledArray(length, Double.NaN);
                intercepts = CreateFilledArray(length, Double.NaN);
                endValues = CreateFilledArray(length, Double.NaN);
                rSquared = CreateFilledArray(length, Double.NaN);
                // The spline is built from fixed points and evaluated only at period to produce
                // splineFactor; it takes no part in the per-window regression below.
                var spline = new calneVo.Spline();
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 5, 0.77, 104, 'D');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 10, 0.40, 412, 'ư');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 14, 0.27, 961, 'ϭ');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 20, 0.20, 390, 'ƪ');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 25, 0.16, 426, 'Ɔ');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 30, 0.13, 945, 'Ν');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 50, 0.08, 093, 'q');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 60, 0.06, 514, 'Ȯ');
                ctlSpreadViewStrategy_it.AddSplinePoint(spline, 120, 0.03, 614, 'Ɋ');
                splineFactor = GridHelper.EvaluateSpline(spline, period, 'ʂ', 658);
                double current = 0d;
                int offset = 0, source = 0, index = period;
                while (index < length)
                {
                    int window = period;
                    // The list has window+1 slots, but only the first period slots are filled and
                    // read by the sums.
                    var windowValues = new List<double>(new double[window + 1]);
                    // source starts at the first index of the window, so the window covers
                    // index-period+1 through index inclusive.
                    source = index - period + 1;
                    offset = 0;
                    while (offset < period)
                    {
                        current = values[source];
                        windowValues[offset] = current;
                        source++;
                        offset++;
                    }
                    sumX = sumY = sumXX = sumYY = 0;
                    sumXY = 0;
                    for (int i = 0; i < window; i++)
                    {
                        sumX += i;
                        sumY += windowValues[i];
                        sumXX += i * i;
                        sumYY += windowValues[i] * windowValues[i];
                        sumXY += windowValues[i] * i;
                    }
                    // Centered sums are derived from raw sums, for example sxy = Σxy - ΣxΣy/n. For
                    // window 3 with values 1,2,3: sumX 3, sumY 6, sumXX 5, sumYY 14, sumXY 8,
                    // which gives sxy 2, sxx 2 and syy 2.
                    sxy = sumXY - (sumX * sumY / window);
                    sxx = sumXX - sumX * sumX / window;
                    syy = sumYY - sumY * sumY / window;
                    // Double division does not throw. With period 1, both sxy and sxx are 0, so
                    // slope is NaN. In the example above, slope is 2/2 = 1 and intercept is 2 -
                    // 1×1 = 1.
                    slope = sxy / sxx;
                    // Intercept is the mean of y minus slope times the mean of x. For window 4
                    // the mean of x is 1.5, and for window 5 it is 2.
                    intercept = 1.0 / window * sumY - 1.0 / window * sumX * slope;
                    // x = window is one step past the last point at x = window-1, so endValue
                    // projects the line forward. In the example it is 3×1 + 1 = 4.
                    endValue = window * slope + intercept;
                    r2 = 0;
                    // R-squared is computed only when the transformed product of sxx and syy
                    // exceeds double.Epsilon; otherwise it stays 0. In the example it is 2×2/(2×2)
                    // = 1.
                    if (OverspreadForm.TransformValue(sxx * syy, 'Ή', 'ά') > double.Epsilon)
                    {
                        r2 = (sxy * sxy) / (sxx * syy);
                    }
                    if (index >= period)
                    {
                        slopes[index] = slope;
                        intercepts[index] = intercept;
                        endValues[index] = endValue;
                        rSquared[index] = r2;
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, and any arrays already allocated are
                // returned partly filled.
                zalneBex.Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Subtracts the fast rolling mean from the slow one to get difference, smooths difference
        /// into signal, and takes their gap as histogram. All three outputs are null when values is
        /// null or shorter than slowPeriod.
        /// </summary>
        public static void ComputeResiduals(double[] values, int fastPeriod, int slowPeriod, int signalPeriod, out double[] difference, out double[] signal, out double[] histogram)
        {
            difference = signal = histogram = null;
            try
            {
                if (values == null || values.Length < slowPeriod)
                {
                    return;
                }
                int length = values.Length;
                difference = CreateFilledArray(length, Double.NaN);
                histogram = CreateFilledArray(length, Double.NaN);
                // A signal period equal to the fast period is raised by one, so 9 and 9 becomes a
                // signal period of 10.
                if (signalPeriod == fastPeriod)
                {
                    signalPeriod++;
                }
                var fastMean = RollingMean(values, fastPeriod);
                var slowMean = RollingMean(values, slowPeriod);
                for (int i = 0; i < length; i++)
                {
                    // Indices where either mean is flagged invalid are skipped and keep NaN in
                    // difference.
                    if (CointegrationPair_it.IsInvalidValue(fastMean[i], 158, 246) || CointegrationPair_it.IsInvalidValue(slowMean[i], 143, 231))
                    {
                        continue;
                    }
                    difference[i] = slowMean[i] - fastMean[i];
                }
                // signal is exactly what RollingMean returns and is not pre-filled here; the NaN
                // entries of difference are passed into it.
                signal = RollingMean(difference, signalPeriod);
                for (int i = 0; i < length; i++)
                {
                    // histogram is set only where both difference and signal pass the validity
                    // check.
                    if (CointegrationPair_it.IsInvalidValue(difference[i], 267, 355) || CointegrationPair_it.IsInvalidValue(signal[i], 428, 452))
                    {
                        continue;
                    }
                    histogram[i] = difference[i] - signal[i];
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }
        /// <summary>
        /// Uses smoothed average gain and loss. Returns null when values is null, when its length
        /// is not greater than period, or on an exception.
        /// </summary>
        public static double[] ComputeRsi(double[] values, int period)
        {
            try
            {
                if (values == null || values.Length <= period)
                {
                    return null;
                }
                int length = values.Length;
                var result = CreateFilledArray(length, Double.NaN);
                double gain = 0;
                double loss = 0;
                // Seeds the averages from the first period changes. Invalid pairs are skipped but
                // the sums are still divided by period.
                for (int i = 1; i < period + 1; i++)
                {
                    if (CointegrationPair_it.IsInvalidValue(values[i - 1], 702, 726) || CointegrationPair_it.IsInvalidValue(values[i], 705, 681))
                    {
                        continue;
                    }
                    double previous = values[i - 1];
                    double current = values[i];
                    if (current > previous)
                    {
                        gain += current - previous;
                    }
                    else if (current < previous)
                    {
                        loss += previous - current;
                    }
                }
                gain /= period;
                loss /= period;
                // Each later change updates avg = (avg×(period-1) + change)/period. A skipped pair
                // leaves both averages unchanged for that step. Indices 0 through period are never
                // written.
                for (int i = period + 1; i < length; i++)
                {
                    if (CointegrationPair_it.IsInvalidValue(values[i - 1], 230, 142) || CointegrationPair_it.IsInvalidValue(values[i], 794, 882))
                    {
                        continue;
                    }
                    double previous = values[i - 1];
                    double current = values[i];
                    gain *= period - 1;
                    loss *= period - 1;
                    if (current > previous)
                    {
                        gain += current - previous;
                    }
                    else if (current < previous)
                    {
                        loss += previous - current;
                    }
                    gain /= period;
                    loss /= period;
                    // When the transformed loss is not above double.Epsilon, the entry stays NaN.
                    // Example: gain 2 and loss 1 give ratio 2 and 100 - 100/3 ≈ 66.67.
                    if (OverspreadForm.TransformValue(loss, '\u0017', '2') > double.Epsilon)
                    {
                        double ratio = gain / loss;
                        result[i] = 100.0 - 100.0 / (1.0 + ratio);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Writes the minimum and maximum of the period values ending at each index, inclusive,
        /// starting at index period-1. Outputs are null when values is null or shorter than period.
        /// </summary>
        public static void ComputeBounds(double[] values, int period, out double[] minimums, out double[] maximums)
        {
            minimums = maximums = null;
            try
            {
                if (values == null || values.Length < period)
                {
                    return;
                }
                int length = values.Length;
                minimums = CreateFilledArray(length, Double.NaN);
                maximums = CreateFilledArray(length, Double.NaN);
                int index = period - 1;
                while (index < length)
                {
                    double minimum = Double.PositiveInfinity;
                    double maximum = Double.NegativeInfinity;
                    bool hasInvalid = false;
                    // Scans the window backwards from index. One invalid value abandons the window
                    // and leaves both outputs NaN at that index. Example: period 3 with values
                    // 4,1,7 gives minimum 1 and maximum 7 at index 2.
                    for (int offset = 0; offset < period; offset++)
                    {
                        double value = values[index - offset];
                        if (CointegrationPair_it.IsInvalidValue(value, 321, 297))
                        {
                            hasInvalid = true;
                            break;
                        }
                        if (value < minimum)
                        {
                            minimum = value;
                        }
                        if (value > maximum)
                        {
                            maximum = value;
                        }
                    }
                    if (!hasInvalid)
                    {
                        minimums[index] = minimum;
                        maximums[index] = maximum;
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                // Logs through a logger from CointegrationView, unlike the other methods, and
                // swallows the exception, leaving any partly filled arrays in place.
                CointegrationView.SelectLogger(205, 138).Error(ex);
            }
        }
    }
}
