/*
 * Static helpers behind the Black-Scholes put calculator: an expiry payoff, a full set of price
 * sensitivities, and an implied-volatility search. ComputeGreeks turns percentage inputs into
 * decimals, picks the spot, screens the inputs, then copies fourteen outputs of
 * BlackScholesPricing.ComputePutRisk into an OptionGreeks value whose IsValid flag tells callers
 * whether to use it. ComputeImpliedVolatility builds a list of starting sigmas, then runs up to
 * 100 Newton-style steps against BlackScholesPut. It returns NaN if those steps run out, and
 * otherwise a percentage clamped to the range 0.2 to 1000.
 */
namespace OptionPricing
{
    using renlaVel;
    using elbeRen.FX.Barrier.European;
    using elbeRen.FX.Binary;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal static class OptionFormulas
    {
        /// <summary>
        /// Applies MaximumOf to A minus B and zero; the put calculator passes the strike as A and
        /// the underlying price as B, so strike 100 and price 90 give a first argument of 10.
        /// </summary>
        internal static double ExpiryPayoff(double A, double B) => 
            FXOptionCalcBinaryCall.MaximumOf(A - B, 0.0, '\u03A1', 925);

        internal static OptionGreeks ComputeGreeks(double underlyingPrice, double strike, double yearsToExpiry, double volatility, double riskFreeRate, double foreignRate, bool useAdjustedPrice, double adjustedPrice)
        {
            OptionGreeks value = new OptionGreeks();
            // When useAdjustedPrice is set, adjustedPrice replaces the quoted price outright
            // rather than being combined with it.
            double spot = useAdjustedPrice ? adjustedPrice : underlyingPrice;
            // Volatility and foreignRate arrive as percentages, so 20 becomes 0.2, while
            // riskFreeRate is passed on without scaling.
            double sigma = volatility * 0.01;
            double dividendYield = foreignRate * 0.01;
            // Only spot, strike and sigma are screened; yearsToExpiry and both rates reach the
            // pricing call unchecked.
            if (!BarrierPricing2.IsValidInput(spot, '\u0354', 846)
                || !BarrierPricing2.IsValidInput(strike, '\u009B', 129)
                || !BarrierPricing2.IsValidInput(sigma, '\u016E', 372))
            {
                // Every other field keeps its default of zero, so callers must read IsValid before
                // trusting Price or any sensitivity.
                value.IsValid = false;
                return value;
            }

            double price;
            double delta;
            double gamma;
            double vega;
            double theta;
            double rho;
            double vanna;
            double charm;
            double speed;
            double zomma;
            double color;
            double veta;
            double vomma;
            double ultima;
            // One call fills all fourteen outputs, with the scaled foreign rate supplied in the
            // dividend-yield position.
            BlackScholesPricing.ComputePutRisk(spot, strike, yearsToExpiry, riskFreeRate, dividendYield, sigma, out price, out delta, out gamma, out vega, out theta, out rho, out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);
            value.Price = price;
            value.Delta = delta;
            value.Gamma = gamma;
            value.Theta = theta;
            value.Vega = vega;
            value.Rho = rho;
            value.Vanna = vanna;
            value.Charm = charm;
            value.Speed = speed;
            value.Zomma = zomma;
            value.Color = color;
            value.Veta = veta;
            value.Vomma = vomma;
            value.Ultima = ultima;
            value.IsValid = true;
            return value;
        }

        internal static double ComputeImpliedVolatility(double price, int precision, double minVolatility, double maxVolatility, double underlyingVolatility, double defaultValue, double underlyingPrice, double strike, DateTime analysisDate, DateTime expiryDate, double theoreticalRate, Dividends dividends)
        {
            // A null dividends object and an empty Items list both leave the quoted price as the
            // spot.
            bool hasDividends = false;
            if (dividends != null)
            {
                hasDividends = dividends.Items.Count > 0;
            }
            double spot = underlyingPrice;
            if (hasDividends)
            {
                spot = OptionPricingMath2.AdjustedSpot<Dividends>(dividends, underlyingPrice, analysisDate, expiryDate, theoreticalRate, '\u0139', '\u0122');
            }
            TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(expiryDate, analysisDate, 786, '\u0302');
            // The day fraction is multiplied by a constant equal to 1/365, and a negative result,
            // such as an expiry before the analysis date, is replaced by a tiny positive time.
            double years = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 578, 557) * 0.0027397260273972603;
            if (years < 0.0)
            {
                years = 3.1709791983764586E-08;
            }

            // When the spot is below 99 percent of spot minus the scaled strike, the search is
            // skipped and a fixed 0.2 comes back, the same figure as the lower clamp used at the
            // end.
            if (spot < 0.99 * (spot - strike * OptionCalcFutureBinomialCall.ScaleValue(-years * theoreticalRate, 662, 691)))
            {
                return 0.2;
            }

            // The tolerance tightens with precision: precision 2 passes an exponent of -4 to
            // ComputeScale.
            double tolerance = OptionPricingMath.ComputeScale(-precision - 2, '\u00CE', 248);
            double sqrtYears = OptionCalcFutureBinomialCall.ScaleValue(years, 730, 766);

            // Candidates are added in a fixed priority order (default, underlying, midpoint of the
            // bounds, minimum, maximum, price-based guess), and only list[0] seeds the loop. The
            // last entry is added unconditionally, so list[0] always exists.
            List<double> list = new List<double>();
            if (BarrierPricing2.IsValidInput(defaultValue, '\u0303', 793))
            {
                list.Add(defaultValue * 0.01);
            }
            if (BarrierPricing2.IsValidInput(underlyingVolatility, 'k', 113))
            {
                list.Add(underlyingVolatility * 0.01);
            }
            if (BarrierPricing2.IsValidInput(minVolatility, '\\', 70) && BarrierPricing2.IsValidInput(maxVolatility, '\u01A3', 441))
            {
                // The midpoint is the bounds' average divided by 100, so bounds of 10 and 30 give
                // 0.2.
                list.Add((minVolatility + maxVolatility) * 0.005);
            }
            if (BarrierPricing2.IsValidInput(minVolatility, '\u0158', 322))
            {
                list.Add(minVolatility * 0.01);
            }
            if (BarrierPricing2.IsValidInput(maxVolatility, 'Z', 64))
            {
                list.Add(maxVolatility * 0.01);
            }
            list.Add(price / spot / (0.398 * sqrtYears));

            double sigma = list[0];
            int iteration;
            for (iteration = 0; iteration < 100; iteration++)
            {
                // An unusable sigma ends the loop before 100 iterations, so that sigma is still
                // scaled and clamped below rather than reported as NaN.
                if (!BarrierPricing2.IsValidInput(sigma, '\u0183', 409))
                {
                    break;
                }
                double modelPrice = BlackScholesPricing.BlackScholesPut(spot, strike, theoreticalRate, sigma, years);
                double difference = price - modelPrice;
                // Convergence is judged on TransformValue of the pricing gap, not on the raw
                // signed difference.
                if (BinomialPricer.TransformValue(difference, '\u0195', 400) < tolerance)
                {
                    break;
                }
                // This d1 carries no dividend-yield term and uses theoreticalRate as the only
                // rate.
                double d1 = (BinomialPricer.TransformValue(spot / strike, '\u025F', 601) + theoreticalRate * years) / (sigma * sqrtYears) + 0.5 * sigma * sqrtYears;
                double vega = spot * sqrtYears * NormalDistribution.StandardNormalDensity(d1);
                // If vega is effectively zero, the step is 1 percent of the price gap instead of a
                // division that would blow up.
                if (Math.Abs(vega) < double.Epsilon)
                {
                    sigma += difference * 0.01;
                }
                else
                {
                    sigma += difference / vega;
                }
            }
            // NaN is returned only when all 100 steps ran without meeting the tolerance or hitting
            // an unusable sigma.
            if (iteration >= 100)
            {
                return double.NaN;
            }

            // Converts back to a percentage and clamps: a sigma of 0.005 gives 0.5 and is kept,
            // 0.001 gives 0.1 and is raised to 0.2, and 12 gives 1200 and is lowered to 1000.
            double volatility = sigma * 100.0;
            if (volatility < 0.2)
            {
                volatility = 0.2;
            }
            else if (volatility > 1000.0)
            {
                volatility = 1000.0;
            }
            return volatility;
        }

        /// <summary>
        /// A value type, so callers receive a copy; a default instance has IsValid false and every
        /// figure zero.
        /// </summary>
        internal struct OptionGreeks
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
            public double Vanna;
            public double Charm;
            public double Speed;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        }
    }
}
