/*
 * Estimates lag statistics for two equal-length series by summing, for each lag, the products
 * (c[i] - e[i]) * (c[i + lag] - e[i]). The sums run from the first index where e is not NaN, skip
 * any term with a NaN or infinite value, and are divided by the count of indices from that start.
 * ComputeLagStatistics normalises these sums by lag 0 and runs a Levinson-Durbin recursion to get
 * partial autocorrelations and their summary figures. ComputeSpreadRatios returns the normalised
 * values for lags 0 to 20 with their range. Each method logs any exception and returns null.
 */
namespace Cointegration {
    using System;
    using zalneBex;
    using lorriTix.Resources.Classes;

    internal static partial class AngleMath {
        /// <summary>
        /// Partial autocorrelations of the spread X1-Y1 per lag, with their minimum, maximum, mean and standard deviation
        /// </summary>
        /// <param name="c">Series X1 array</param>
        /// <param name="e">Series Y1 array</param>
        /// <param name="p">period</param>
        /// <param name="mi">smallest partial autocorrelation</param>
        /// <param name="ma">largest partial autocorrelation</param>
        /// <param name="μ">Average</param>
        /// <param name="sd">Standard Deviation</param>
        public static double[] ComputeLagStatistics(double[] c, double[] e, int p, out double mi, out double ma,
            out double μ, out double sd) {
            // The out values are set before the try so they are defined even when null is
            // returned; the infinities let the first compared partial replace them.
            mi = double.PositiveInfinity;
            ma = double.NegativeInfinity;
            μ = 0;
            sd = 0;
            try {
                // A null array, mismatched lengths or fewer than three points give null, with the
                // out values left at their initial settings.
                if (c == null || e == null || c.Length != e.Length || c.Length < 3) {
                    return null;
                }

                var length = c.Length;
                var start = 0;
                // If every e value is NaN, no break happens and start stays 0.
                for (var i = 0; i < length; i++) {
                    if (!NumberChecks.IsNaN(e[i], 999, 978)) {
                        start = i;
                        break;
                    }
                }

                var partials = CreateFilled(p, double.NaN);
                var autocovariance = CreateFilled(p + 1, double.NaN);
                var autocorrelation = CreateFilled(p + 1, double.NaN);
                for (var lag = 0; lag <= p; lag++) {
                    double sum = 0;
                    for (var i = start; i < length - lag; i++) {
                        var x = c[i];
                        var y = e[i];
                        var xLag = c[i + lag];
                        if (NumberChecks.IsNaN(x, 545, 532) || NumberChecks.IsNaN(y, 224, 213) || NumberChecks.IsNaN(xLag, 669, 680)
                            || CointegrationPair_it.IsInfinity(x, 102, 82) || CointegrationPair_it.IsInfinity(y, 279, 291)
                            || CointegrationPair_it.IsInfinity(xLag, 232, 220)) {
                            continue;
                        }

                        sum += (x - y) * (xLag - y);
                    }

                    // The divisor is length - start for every lag, not the number of terms summed,
                    // so skipped terms and the shorter overlap at larger lags pull the value
                    // toward zero. A zero lag-0 sum makes every autocorrelation NaN or infinite.
                    autocovariance[lag] = sum / (length - start);
                    autocorrelation[lag] = autocovariance[lag] / autocovariance[0];
                }

                // phi[k, j] holds coefficient j of the order-k fit; row and column 0 stay 0.0
                // because the recursion starts at k = 1.
                var phi = new double[p + 1, p + 1];
                for (var k = 1; k <= p; k++) {
                    if (k == 1) {
                        phi[k, k] = autocorrelation[1];
                    } else {
                        double numerator = 0;
                        double denominator = 0;
                        for (var j = 1; j <= k - 1; j++) {
                            numerator += phi[k - 1, j] * autocorrelation[k - j];
                            denominator += phi[k - 1, j] * autocorrelation[j];
                        }

                        // For k = 2 with autocorrelation[1] = 0.5 and autocorrelation[2] = 0.4,
                        // this gives (0.4 - 0.25) / (1 - 0.25) = 0.2, and the loop below then sets
                        // phi[2, 1] = 0.5 - 0.2 * 0.5 = 0.4.
                        phi[k, k] = (autocorrelation[k] - numerator) / (1 - denominator);

                        for (var j = 1; j <= k - 1; j++) {
                            phi[k, j] = phi[k - 1, j] - phi[k, k] * phi[k - 1, k - j];
                        }
                    }
                }

                double total = 0;
                for (var k = 0; k < p; k++) {
                    // Index k takes phi[k, k], so partials[0] is the unassigned 0.0 and
                    // partials[k] is the lag-k partial for k from 1 to p - 1; phi[p, p] is
                    // computed but not copied. The minimum and maximum include index 0.
                    partials[k] = phi[k, k];
                    if (partials[k] > ma) {
                        ma = partials[k];
                    }

                    if (partials[k] < mi) {
                        mi = partials[k];
                    }

                    if (k > 0) {
                        total += partials[k];
                    }
                }

                // The mean and deviation use only indices 1 to p - 1; with p = 3 and partials [0,
                // a, b], μ is (a + b) / 2.
                μ = p > 1
                        ? total / (p - 1)
                        : 0;
                total = 0;
                for (var k = 1; k < p; k++) {
                    var deviation = partials[k] - μ;
                    total += deviation * deviation;
                }

                // Dividing by p - 1 gives the population form over those entries; for p = 1 this
                // is Math.Sqrt(0.0 / 0), which is NaN.
                sd = Math.Sqrt(total / (p - 1));

                return partials;
            } catch (Exception ex) { Logger.Overspread.Error(ex); }

            // Reached only after an exception has been logged; mi, ma, μ and sd keep whatever
            // values they held when it was thrown.
            return null;
        }

        /// <summary>
        /// First argument is X series.
        /// Autocorrelation ratios of the spread X1-Y1 for lags 0 to 20
        /// </summary>
        /// <param name="c">Series X1</param>
        /// <param name="e">Series Y1</param>
        /// <param name="mi">smallest ratio</param>
        /// <param name="ma">largest ratio</param>
        public static double[] ComputeSpreadRatios(double[] c, double[] e, double p, out double mi, out double ma) {
            // The lag range is fixed here, so a non-null result always has 21 entries.
            const int maxLag = 20;
            mi = double.PositiveInfinity;
            ma = double.NegativeInfinity;
            try {
                if (c == null || e == null || e.Length != c.Length || c.Length < 3) {
                    return null;
                }

                var length = c.Length;
                var start = 0;
                for (var i = 0; i < length; i++) {
                    if (!NumberChecks.IsNaN(e[i], 865, 852)) {
                        start = i;
                        break;
                    }
                }

                var covariance = CreateFilled(maxLag + 1, double.NaN);
                var ratios = CreateFilled(maxLag + 1, double.NaN);
                for (var lag = 0; lag <= maxLag; lag++) {
                    double sum = 0;
                    for (var i = start; i < length - lag; i++) {
                        var x = c[i];
                        var y = e[i];
                        var xLag = c[i + lag];
                        if (NumberChecks.IsNaN(x, 696, 653) || NumberChecks.IsNaN(y, 895, 842) || NumberChecks.IsNaN(xLag, 680, 669)
                            || CointegrationPair_it.IsInfinity(x, 1014, 962) || CointegrationPair_it.IsInfinity(y, 988, 1000)
                            || CointegrationPair_it.IsInfinity(xLag, 188, 136)) {
                            continue;
                        }

                        sum += (x - y) * (xLag - y);
                    }

                    covariance[lag] = sum / (length - start);
                    // Lag 0 gives 1 whenever its sum is non-zero. When length - lag is not above
                    // start, the inner loop adds nothing, so that lag's ratio is 0.
                    ratios[lag] = covariance[lag] / covariance[0];

                    // NaN ratios fail both comparisons, so they never change mi or ma; if every
                    // ratio is NaN, the infinities remain.
                    if (ratios[lag] > ma) {
                        ma = ratios[lag];
                    }

                    if (ratios[lag] < mi) {
                        mi = ratios[lag];
                    }
                }

                return ratios;
            } catch (Exception ex) { Logger.Overspread.Error(ex); }

            // Reached only after a logged exception; mi and ma keep any updates made before it was
            // thrown.
            return null;
        }
    }
}
