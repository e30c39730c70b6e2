/*
 * Prices a call option's sensitivities and solves for its implied volatility, with two small
 * helpers for dates and text. ComputeGreeks converts percentage inputs to decimals, rejects inputs
 * that fail a check, and fills a GreekResult from one of two OptionPricer3 routines.
 * ImpliedVolatility starts from the first available volatility guess and runs Newton steps against
 * OptionPricer3.BlackScholesCall, dividing by a vega it computes itself. The result is returned in
 * percent. All members are static and share no state, so they can be called in any order.
 */
#pragma warning disable CS1591, CS1572, CS1573, CS8073, CS3021, CS8601, CS8618, CS1580, CS1581, CS1584, CS1658
using System;
using System.Collections.Generic;
using elbeRen;

namespace OptionPricing
{
    internal static class OptionPricer
    {
        /// <summary>
        /// Passes x minus v, not v minus x, to Expiries.Ⴃ along with fixed extra arguments, and
        /// returns that call's result unchanged.
        /// </summary>
        internal static double ScaledDifference(double v, double x)
        {
            return Expiries.Ⴃ(x - v, 0.0, 'ʖ', 658);
        }

        /// <summary>
        /// Returns a GreekResult whose IsValid flag says whether the fields hold computed values.
        /// When the inputs fail validation, the fields keep their default zeros.
        /// </summary>
        internal static GreekResult ComputeGreeks(double spot, double strike, double timeToExpiry, double volatilityPercent, double riskFreeRate, double dividendPercent, bool useForwardPrice, double forwardPrice)
        {
            GreekResult result = default(GreekResult);
            double underlying = spot;
            double strikePrice = strike;
            // Volatility and dividend arrive in percent; for example, 20 becomes 0.2 here.
            double volatility = volatilityPercent * 0.01;
            double dividendYield = dividendPercent * 0.01;

            // Spot, strike and decimal volatility must each pass OptionCalcAbstractCall.Ⴃ, or the
            // method returns early with IsValid false and no pricing call made.
            if (!OptionCalcAbstractCall.Ⴃ(underlying, 76, 92)
                || !OptionCalcAbstractCall.Ⴃ(strikePrice, 303, 319)
                || !OptionCalcAbstractCall.Ⴃ(volatility, 465, 449))
            {
                result.IsValid = false;
                return result;
            }

            // The forward branch prices on forwardPrice instead of spot and never passes
            // dividendYield to the pricer.
            if (useForwardPrice)
            {
                double price = forwardPrice;
                double value = OptionPricer3.BlackScholesCall(price, strikePrice, riskFreeRate, volatility, timeToExpiry);
                double gamma, vega, theta, rho, charm;
                OptionPricer3.ComputeBlackScholesCallGreeks(price, strikePrice, riskFreeRate, volatility, timeToExpiry, out gamma, out vega, out theta, out rho, out charm);

                result.Delta = value;
                result.Gamma = gamma;
                result.Vega = vega;
                // Rho and charm are multiplied by 0.01 and theta by 1/365, but only on this
                // branch; the extended branch below copies its outputs as they come.
                result.Rho = rho * 0.01;
                result.Theta = theta * 0.0027397260273972603;
                result.Charm = charm * 0.01;
                // The forward-price routine yields only gamma, vega, theta, rho and charm, so the
                // higher-order fields are set to zero rather than left for callers to guess.
                result.Volga = 0.0;
                result.Veta = 0.0;
                result.Speed = 0.0;
                result.Color = 0.0;
                result.Zomma = 0.0;
                result.Ultima = 0.0;
                result.Epsilon = 0.0;
                result.Lambda = 0.0;
                result.IsValid = true;
                return result;
            }

            double delta, gammaValue, vegaValue, rhoValue, thetaValue, charmValue, volga, veta, speed, color, zomma, ultima, epsilon, lambda;
            // All fourteen sensitivities come from one call, using spot and dividend yield, and
            // are copied into the result as returned.
            OptionPricer3.ComputeCallGreeksExtended(underlying, strikePrice, timeToExpiry, riskFreeRate, dividendYield, volatility,
                out delta, out gammaValue, out vegaValue, out rhoValue, out thetaValue, out charmValue, out volga,
                out veta, out speed, out color, out zomma, out ultima, out epsilon, out lambda);

            result.Delta = delta;
            result.Gamma = gammaValue;
            result.Vega = vegaValue;
            result.Theta = thetaValue;
            result.Rho = rhoValue;
            result.Charm = charmValue;
            result.Volga = volga;
            result.Veta = veta;
            result.Speed = speed;
            result.Color = color;
            result.Zomma = zomma;
            result.Ultima = ultima;
            result.Epsilon = epsilon;
            result.Lambda = lambda;
            result.IsValid = true;
            return result;
        }

        /// <summary>
        /// Returns implied volatility in percent, clamped to [0.2, 1000], or NaN when the iteration
        /// produces a volatility that fails validation or does not converge within 100 steps.
        /// </summary>
        internal static double ImpliedVolatility(double optionPrice, int precision, double bidVolatility, double askVolatility, double referenceVolatility, double previousVolatility, double spot, double strike, double timeToExpiry, double riskFreeRate, bool useForwardPrice, double forwardPrice)
        {
            double underlying = useForwardPrice ? forwardPrice : spot;
            // If the underlying fails this bound against the strike and rate term, the method
            // returns 0.2 without iterating.
            if (underlying < 0.99 * (underlying - strike * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-timeToExpiry * riskFreeRate, 675, 652)))
            {
                return 0.2;
            }

            // The convergence tolerance on the price difference is derived from precision through
            // FXRules.Ⴓ.
            double tolerance = elbeRen.FX.FXRules.Ⴓ(-precision - 2, 260, 367);
            double sqrtTime = elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 731, 664);

            // Candidate starting volatilities are added in priority order: previous, reference,
            // bid/ask midpoint, bid, ask, each converted from percent.
            List<double> guesses = new List<double>();
            if (OptionCalcAbstractCall.Ⴃ(previousVolatility, 22, 6))
            {
                guesses.Add(previousVolatility * 0.01);
            }
            if (OptionCalcAbstractCall.Ⴃ(referenceVolatility, 888, 872))
            {
                guesses.Add(referenceVolatility * 0.01);
            }
            if (OptionCalcAbstractCall.Ⴃ(bidVolatility, 419, 435) && OptionCalcAbstractCall.Ⴃ(askVolatility, 995, 1011))
            {
                guesses.Add((bidVolatility + askVolatility) * 0.005);
            }
            if (OptionCalcAbstractCall.Ⴃ(bidVolatility, 861, 845))
            {
                guesses.Add(bidVolatility * 0.01);
            }
            if (OptionCalcAbstractCall.Ⴃ(askVolatility, 897, 913))
            {
                guesses.Add(askVolatility * 0.01);
            }
            // This fallback is always appended, so guesses[0] always exists; for example, price 4,
            // underlying 100 and sqrtTime 1 give 4 / 100 / 0.398 ≈ 0.1005.
            guesses.Add(optionPrice / underlying / (0.398 * sqrtTime));

            double volatility = guesses[0];
            for (int iteration = 0; iteration < 100; iteration++)
            {
                // A step can drive volatility out of range, so it is rechecked before every
                // pricing call.
                if (!OptionCalcAbstractCall.Ⴃ(volatility, 881, 865))
                {
                    return double.NaN;
                }

                double modelPrice = OptionPricer3.BlackScholesCall(underlying, strike, riskFreeRate, volatility, timeToExpiry);
                double difference = optionPrice - modelPrice;

                // Convergence is judged on the price difference, not on the size of the volatility
                // step.
                if (OptionGridPricer.GetAbsoluteValueFlagged(difference, 240, 247) < tolerance)
                {
                    double resultPercent = volatility * 100.0;
                    // A converged 0.0015 becomes 0.15 percent and is raised to 0.2.
                    if (resultPercent < 0.2)
                    {
                        resultPercent = 0.2;
                    }
                    if (resultPercent > 1000.0)
                    {
                        resultPercent = 1000.0;
                    }
                    return resultPercent;
                }

                // The vega below is computed here rather than taken from OptionPricer3. Its d1
                // uses riskFreeRate but no dividend term.
                double d1 = (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(underlying / strike, 798, 814) + riskFreeRate * timeToExpiry) / (volatility * sqrtTime) + 0.5 * volatility * sqrtTime;
                double vega = underlying * sqrtTime * NormalDistribution.ႰႠ(d1);

                // When vega is below double.Epsilon, dividing would blow up, so a small
                // fixed-scale step is taken instead. Otherwise it is a Newton step: a difference
                // of 0.5 with vega 25 adds 0.02.
                if (Math.Abs(vega) < double.Epsilon)
                {
                    volatility += difference * 0.01;
                }
                else
                {
                    volatility += difference / vega;
                }
            }

            return double.NaN;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetDatePart(ref DateTime v, short x, int @as)
        {
            // Returns the year of v; passing by ref avoids copying the DateTime.
            return v.Year;
        }

        [System.Security.SecuritySafeCritical]
        internal static string NormalizeText<T0>(T0 v, int x, int @as) where T0 : class
        {
            // A non-string v makes the as-cast yield null, so Trim throws; the catch turns that
            // into null, the same result as a null v.
            try
            {
                if (v != null)
                {
                    return (v as System.String).Trim();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A value type, so default(GreekResult) starts with IsValid false and every sensitivity at
        /// zero.
        /// </summary>
        internal struct GreekResult
        {
            public bool IsValid;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
            public double Charm;
            public double Volga;
            public double Veta;
            public double Speed;
            public double Color;
            public double Zomma;
            public double Ultima;
            public double Epsilon;
            public double Lambda;
        }
    }
}

#pragma warning restore CS1591, CS1572, CS1573, CS8073, CS3021, CS8601, CS8618, CS1580, CS1581, CS1584, CS1658
