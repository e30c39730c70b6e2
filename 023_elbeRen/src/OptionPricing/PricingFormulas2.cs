/*
 * Prices a European call with its Greeks from percentage inputs, and backs out an implied
 * volatility from a target price. CalculateGreeks chooses the dividend-adjusted or plain spot,
 * checks the inputs and copies the results of BlackScholesPricing.ComputeCallRisk into a
 * GreekResults. SolveVolatility makes the same spot choice and derives a year fraction from two
 * dates. It then runs up to 100 Newton steps on BlackScholesPricing.BlackScholesCall and returns a
 * percentage clamped to 0.2..1000, or NaN.
 */
using System;
using System.Collections.Generic;

using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
    internal static class PricingFormulas2
    {
        /// <summary>
        /// Holds one pricing result; when Succeeded is false every other field keeps its default of
        /// zero.
        /// </summary>
        internal struct GreekResults
        {
            public bool Succeeded;

            public double Price;

            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;

            public double Vanna;
            public double Charm; // Charm / Delta Decay
            public double Speed;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        };

        /// <summary>
        /// Passes underlyingPrice minus strike, together with zero, to MaximumOf; for strike 100
        /// and price 103 the first argument is 3.
        /// </summary>
        internal static double BinaryPayoff(double strike, double underlyingPrice) => elbeRen.FX.Binary.FXOptionCalcBinaryCall.MaximumOf(underlyingPrice - strike, 0d, 'Ɋ', 630);

        internal static PricingFormulas2.GreekResults CalculateGreeks(double underlyingPrice, double strike, double yearsToExpiry, double volatility, double riskFreeRate, double foreignRiskFreeRate, bool hasDividends, double theoreticalSpot)
        {
            double spot, K, σ, q, C, Δ, γ, θ, ν, ρ, Vanna, Charm, Speed, Zomma, Color, Veta, Vomma, ultima;

            PricingFormulas2.GreekResults res = new PricingFormulas2.GreekResults();

            if (hasDividends)
            {
                // When hasDividends is set, theoreticalSpot already carries the dividend
                // adjustment and replaces the quoted price for every later step.
                spot = theoreticalSpot; // theoretical dividends
            }
            else
            {
                spot = underlyingPrice;
            }

            K = strike; // Strike Price
            // Volatility and foreign rate arrive in percent, so 20 becomes 0.2; riskFreeRate is
            // passed through unscaled.
            σ = volatility * 0.01; // volatility
            q = foreignRiskFreeRate * 0.01; // foreign risk free rate

            // Spot, strike and volatility must each pass IsValidInput, while yearsToExpiry is not
            // checked here; if any check fails, control falls through to the failure return with
            // all Greeks at zero.
            if (BarrierPricing2.IsValidInput(spot, '͇', 861))
            {
                if (BarrierPricing2.IsValidInput(K, 'ʁ', 667))
                {
                    if (BarrierPricing2.IsValidInput(σ, 'ʢ', 696))
                    {
                        BlackScholesPricing.ComputeCallRisk(spot, K, yearsToExpiry, riskFreeRate, q, σ, out C, out Δ, out γ, out ν, out θ, out ρ, out Vanna, out Charm, out Speed, out Zomma, out Color, out Veta, out Vomma, out ultima);

                        res.Price = C;
                        res.Delta = Δ;
                        res.Gamma = γ;
                        res.Theta = θ;
                        res.Vega = ν;
                        res.Rho = ρ;
                        res.Vanna = Vanna;
                        res.Charm = Charm;
                        res.Speed = Speed;
                        res.Zomma = Zomma;
                        res.Color = Color;
                        res.Veta = Veta;
                        res.Vomma = Vomma;
                        res.Ultima = ultima;

                        res.Succeeded = true;

                        return res;
                    }
                }
            }

            res.Succeeded = false;

            return res;
        }

        internal static double SolveVolatility(double targetPrice, int precision, double minVolatility, double maxVolatility, double underlyingVolatility, double volatility, double underlyingPrice, double strike, DateTime analysisDate, DateTime expiryDate, double riskFreeRate, renlaVel.Dividends dividends)
        {
            double theoreticalSpot, spot, years, tolerance, sqrtYears, σ, price, difference, d1, vega, result;
            System.TimeSpan timeToExpiry;
            bool hasDividends;

            if (dividends != null)
            {
                hasDividends = dividends.Items.Count != 0;
            }
            else
            {
                hasDividends = false;
            }

            theoreticalSpot = underlyingPrice;

            if (hasDividends)
            {
                theoreticalSpot = OptionPricingMath2.AdjustedSpot(dividends, underlyingPrice, analysisDate, expiryDate, riskFreeRate, 'V', 'M'); // calculate theoretical dividend
            }

            timeToExpiry = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(expiryDate, analysisDate, 114, 'b');
            // The day fraction is scaled by 1/365 to give years.
            years = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref timeToExpiry, 274, 381) * 0.0027397260273972603; // calculate years from analysis date

            // Negative durations, from an expiry before the analysis date, are replaced by a small
            // positive constant.
            if (years < 0)
            {
                years = 3.1709791983764586E-08;
            }

            if (hasDividends)
            {
                spot = theoreticalSpot;
            }
            else
            {
                spot = underlyingPrice;
            }

            // When this spot-versus-strike check holds, the search is skipped and 0.2 is returned,
            // the same value as the lower clamp on a converged result.
            if (spot < 0.99 * (spot - strike * OptionCalcFutureBinomialCall.ScaleValue(-years * riskFreeRate, 360, 333)))
            {
                return 0.2;
            }

            tolerance = OptionPricingMath.ComputeScale(-precision - 2, 'ȅ', 563);
            sqrtYears = OptionCalcFutureBinomialCall.ScaleValue(years, 1006, 970);

            // Candidate starting volatilities, each converted from percent to decimal, are added
            // in priority order: current volatility, the underlying's, the midpoint of min and
            // max, the minimum, the maximum, and last a price-based estimate; only the first entry
            // seeds the search.
            List<double> guesses = new List<double>();

            if (BarrierPricing2.IsValidInput(volatility, '̊', 784))
            {
                guesses.Add(volatility * 0.01);
            }

            if (BarrierPricing2.IsValidInput(underlyingVolatility, 'ƥ', 447))
            {
                guesses.Add(underlyingVolatility * 0.01);
            }

            if (BarrierPricing2.IsValidInput(minVolatility, '\u0088', 146))
            {
                if (BarrierPricing2.IsValidInput(maxVolatility, 'ȶ', 556))
                {
                    // Multiplying the sum by 0.005 both averages it and converts from percent, so
                    // min 10 and max 30 give 0.2.
                    guesses.Add((minVolatility + maxVolatility) * 0.005);
                }
            }

            if (BarrierPricing2.IsValidInput(minVolatility, 'Κ', 896))
            {
                guesses.Add(minVolatility * 0.01);
            }

            if (BarrierPricing2.IsValidInput(maxVolatility, 'ų', 361))
            {
                guesses.Add(maxVolatility * 0.01);
            }

            // This estimate is always added, so guesses is never empty and guesses[0] cannot
            // throw; with target 5, spot 100 and a sqrtYears of 1 it is 5 / 100 / 0.398 ≈ 0.126.
            guesses.Add(targetPrice / spot / (0.398 * sqrtYears));

            σ = guesses[0];

            for (int iteration = 0; iteration < 100; iteration++)
            {
                // A σ rejected by IsValidInput, whether it is the seed or the result of a step,
                // ends the search with NaN.
                if (!BarrierPricing2.IsValidInput(σ, 'ϥ', 1023))
                {
                    return System.Double.NaN;
                }

                price = BlackScholesPricing.BlackScholesCall(spot, strike, riskFreeRate, σ, years);

                difference = targetPrice - price;

                if (BinomialPricer.TransformValue(difference, 'Ή', 908) < tolerance)
                {
                    // The converged decimal is reported in percent and clamped to 0.2..1000, so σ
                    // of 0.25 returns 25.
                    result = σ * 100;

                    if (result < 0.2)
                    {
                        result = 0.2;
                    }

                    if (result > 1000)
                    {
                        result = 1000;
                    }

                    return result;
                }

                d1 = (BinomialPricer.TransformValue(spot / strike, 'ɧ', 609) + riskFreeRate * years) / (σ * sqrtYears) + 0.5 * σ * sqrtYears;
                vega = spot * sqrtYears * NormalDistribution.StandardNormalDensity(d1);

                // When vega is effectively zero, dividing by it would blow up, so σ is nudged by
                // one hundredth of the price gap instead.
                if (System.Math.Abs(vega) < double.Epsilon)
                {
                    σ += difference * 0.01;
                }
                else
                {
                    σ += difference / vega;
                }
            }

            // Reaching 100 iterations without the price gap dropping below tolerance yields NaN.
            return System.Double.NaN;
        }
    }
}
