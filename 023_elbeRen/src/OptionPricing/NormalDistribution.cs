using System;

using elbeRen;

namespace OptionPricing
{
    /// <summary>
    /// standalone cdf-methods
    /// </summary>
    internal static class NormalDistribution
    {
        private static readonly double[] InverseNumeratorCoefficients = new double[] { 2.50662823884, -18.61500062529, 41.39119773534, -25.44106049637 };
        private static readonly double[] InverseDenominatorCoefficients = new double[] { -8.4735109309, 23.08336743743, -21.06224101826, 3.13082909833 };
        private static readonly double[] InverseTailCoefficients = new double[] { 0.3374754822726147, 0.9761690190917186, 0.1607979714918209, 0.0276438810333863, 0.0038405729373609, 0.0003951896511919, 3.21767881768e-05, 2.888167364e-07, 3.960315187e-07 };

        #region framed methods
        /// <summary>
        /// Modern normal distribution function
        /// </summary>
        public static double GaussianWeight(double v)
        {
            // The prefactor is formed from 2π with exponent -0.5. The result at v = 0 therefore
            // equals this prefactor alone, since Math.Exp(0) is 1.
            double x = FxPricingMath.PowerOf(2 * Math.PI, -0.5, 417, '\u0180');
            double squared = v * v;
            const double exponentFactor = -1 / 2.0;
            return x * Math.Exp(squared * exponentFactor);
        }

        /// <summary>
        /// Standard normal density
        /// </summary>
        /// <param name="v">This value represents the number of standard deviations from the mean.</param>
        public static double StandardNormalDensity(double v)
        {
            return (1 / (Math.Sqrt(2 * Math.PI))) * Math.Exp(-0.5 * v * v);
        }

        /// <summary>
        /// Cumulative normal distribution function
        /// </summary>
        /// <param name="v">This value represents the number of standard deviations from the mean.</param>
        /// <returns>Cumulative normal distribution for v</returns>
        public static double NormalCumulativeDistribution(double v)
        {
            // Beyond six standard deviations the result is clamped to exactly 1 or 0, so the
            // polynomial is never evaluated in the far tails.
            if (v > 6.0d)
            { return 1d; }

            if (v < -6.0d)
            { return 0d; }

            double h, k;

            double xn2 = BinomialPricer.TransformValue(v, '\u03AF', 938);
            // k is the rational term of the polynomial approximation, formed from xn2 and the
            // constant 0.2316419.
            k = 1d / (1d + xn2 * 0.2316419);

            // The fifth-degree polynomial in k is scaled by 0.3989423 and subtracted from 1, so h
            // is the upper-side estimate before symmetry is applied.
            h = 1.0D - (0.3989423 * Math.Exp(-(v * v * 0.5))) * (((((1.330274429 * k + -1.821255978) * k + 1.781477937) * k + -0.356563782) * k + 0.31938153) * k);

            // Negative inputs use the symmetry Φ(-v) = 1 - Φ(v). An input giving h = 0.84
            // therefore returns 0.16 when v is negative.
            if (v < 0.0d)
            {
                h = 1.0D - h;
            }

            return h;
        }
        #endregion
    }
}
