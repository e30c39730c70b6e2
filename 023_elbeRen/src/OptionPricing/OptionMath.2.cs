/*
 * Prices a barrier call and reports its sensitivities, with a separate payoff helper and a small
 * date helper alongside. CalculateGreeks checks its inputs, builds a closed-form price from
 * vanilla call values on the spot and on the reflected spot h²/s, then expresses that price in the
 * requested premium convention. It takes delta, gamma, theta, rho and vega from
 * BarrierOptionCalculator, rescales them to per-unit market terms, then adjusts delta for the
 * requested delta convention. The higher-order Greeks come from a vanilla put on the reflected
 * spot, scaled by the ratio of the barrier price to that put's value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using elbeRen;

namespace OptionPricing
{
    internal static class OptionMath
    {
        /// <summary>
        /// When the first helper check on the barrier passes, this is an intrinsic call value that
        /// is zeroed once the strike lies above the barrier; for example, barrier 1.2, strike 1.1
        /// and spot 1.15 give 0.05, while strike 1.3 gives 0. When the check fails, the result
        /// comes from Expiries.Ⴃ applied to spot minus strike and zero.
        /// </summary>
        internal static double CallPayoff(double barrier, double spot, double strike)
        {
            if (OptionCalcAbstractCall.Ⴃ(barrier, 255, 239))
            {
                if (strike <= barrier)
                {
                    return Math.Max(spot - strike, 0);
                }
                else
                {
                    return 0;
                }

            }
            else
            {
                return Expiries.Ⴃ((spot - strike), 0d, 'Ĭ', 296);
            }
        }
        /// <summary>
        /// Each early return leaves IsValid false and every numeric field at its default of zero,
        /// so callers must test IsValid before reading any Greek.
        /// </summary>
        internal static Greeks CalculateGreeks(double spot, double strike, double barrier, double time, double volatility, double rate, double foreignRate, DataFeed.FXPremiumConvention premiumConvention, DataFeed.FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool flag)
        {
            Greeks result = new OptionMath.Greeks();
            double s = spot;
            double k = strike;
            double h = barrier;
            if (!OptionCalcAbstractCall.Ⴃ(s, 138, 154) || !OptionCalcAbstractCall.Ⴃ(k, 42, 58) || !OptionCalcAbstractCall.Ⴃ(h, 1013, 997))
            {
                result.IsValid = false;
                return result;
            }
            // Volatility arrives in percent and foreignRate is divided the same way, so 12 becomes
            // 0.12. The rate itself is used undivided in the discount and the vanilla calls.
            double sigma = volatility * 0.01d;
            if (!OptionCalcAbstractCall.Ⴃ(sigma, 538, 522))
            {
                result.IsValid = false;
                return result;
            }
            double q = foreignRate * 0.01d;
            double drift = BlackScholesMath.ComputeDrift(volatility, rate, foreignRate);
            double sigmaSqrtT = sigma * elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(time, 155, 216);
            double discount = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-rate * time, 141, 162);
            // The reflected spot is h²/s; with h = 1.2 and s = 1.0 the ratio is 1.2 and the
            // reflected spot is 1.44.
            double barrierRatio = h / s;
            double reflectedSpot = h * barrierRatio;
            // The ratio is combined with the exponent 2·drift/σ², which ties the reflected terms
            // to the drift computed above.
            double reflectionFactor = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(barrierRatio, 2d * drift / (sigma * sigma), '\u0010', 127);
            double effectiveStrike = elbeRen.FX.BlackScholes.FXOptionCalcBlackScholesCallFendetix.Ⴓ(h, k, 772, 879);
            double correction = 0d;
            // The correction is only needed when the strike sits above the barrier; otherwise it
            // stays zero and the price is the spot-side expression alone.
            if (k > h)
            {
                double callAtStrike = OptionPricer3.ComputeCallValue(reflectedSpot, k, time, rate, q, sigma);
                double callAtBarrier = OptionPricer3.ComputeCallValue(reflectedSpot, h, time, rate, q, sigma);
                correction = reflectionFactor * (callAtStrike - callAtBarrier - (h - k) * discount
                    * NormalDistribution.ႰႰ(BlackScholesMath.ComputeNormalizedTerm(h, s, drift, sigmaSqrtT, time)));
            }
            // If effectiveStrike equals k, the subtracted term vanishes and the price reduces to
            // the plain vanilla call plus any correction.
            double price = OptionPricer3.ComputeCallValue(s, effectiveStrike, time, rate, q, sigma);
            price = price - (effectiveStrike - k) * discount
                * NormalDistribution.ႰႰ(-BlackScholesMath.ComputeNormalizedTerm(s, effectiveStrike, drift, sigmaSqrtT, time));
            price = price + correction;
            OptionPricer3.ComputePutGreeksExtended(reflectedSpot, k, time, rate, q, sigma, out double vanillaValue, out double vanillaGamma, out double vanillaVega, out double vanillaTheta, out double vanillaRho, out double vanillaCharm, out double vanillaElasticity, out double vanillaSpeed, out double vanillaZomma, out double vanillaColor, out double vanillaUltima, out double vanillaVeta, out double vanillaVomma, out double vanillaEpsilon);
            // The scale maps vanilla put sensitivities onto the barrier price; when the check on
            // the put value fails, the factor stays 1 so the put Greeks pass through unscaled.
            double scale = (OptionCalcAbstractCall.Ⴃ(vanillaValue, 10, 26)) ? price / vanillaValue : 1;
            double premium = 0d;
            // Conventions divide the terms-currency price by strike, spot or both; for example,
            // price 0.02 with spot 1.1 under PercentTerms gives about 0.01818.
            switch (premiumConvention)
            {
                case DataFeed.FXPremiumConvention.UnitBase:
                    {
                        premium = price / k;
                        break;
                    }
                case DataFeed.FXPremiumConvention.UnitTerms:
                    {
                        premium = price;
                        break;
                    }
                case DataFeed.FXPremiumConvention.PercentBase:
                    {
                        premium = price / (s * k);
                        break;
                    }
                case DataFeed.FXPremiumConvention.PercentTerms:
                    {
                        premium = price / s;
                        break;
                    }
                default:
                    {
                        premium = price;
                        break;
                    }
            }
            double premiumPerSpot = price / s;

            // The forward is only read in the PremiumAdjustedForward delta case below.
            double forward = s * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((rate - q) * time, 63, 16);
            BarrierOptionCalculator.BarrierOptionDelta(s, sigma, rate, q, time, k, h, 0d, rebate, DataFeed.OptionSeries.DN, knockInOut, barrierActive, out double delta, out double gamma, out double theta, out double rho, out double vega);
            // Rho and vega are rescaled to one percentage point, and theta to one calendar day out
            // of 365.
            rho = rho * 0.01;
            theta = theta / 365d;
            vega = vega * 0.01;

            // Sensitivities follow the same divisors as the premium. UnitTerms falls to the
            // default case and stays in terms currency, just as the premium does.
            switch (premiumConvention)
            {
                case DataFeed.FXPremiumConvention.PercentTerms:
                    {
                        rho = rho / s;
                        theta = theta / s;
                        vega = vega / s;
                        break;
                    }
                case DataFeed.FXPremiumConvention.UnitBase:
                    {
                        rho = rho / k;
                        theta = theta / k;
                        vega = vega / k;
                        break;
                    }
                case DataFeed.FXPremiumConvention.PercentBase:
                    {
                        rho = rho / (s * k);
                        theta = theta / (s * k);
                        vega = vega / (s * k);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            switch (deltaConvention)
            {

                case DataFeed.FXDeltaConvention.StrikePremiumAdjusted:
                    {
                        // premiumPerSpot is the raw price over spot, not the convention-adjusted
                        // premium.
                        delta = delta - premiumPerSpot;
                        break;
                    }
                case DataFeed.FXDeltaConvention.PremiumAdjusted:
                    {
                        delta = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((q) * time, 35, 12) * (delta - premiumPerSpot);
                        break;
                    }
                case DataFeed.FXDeltaConvention.Forward:
                    {
                        delta = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((q) * time, 193, 238) * delta;
                        break;
                    }
                case DataFeed.FXDeltaConvention.PremiumAdjustedForward:
                    {
                        // This case discards the barrier delta from BarrierOptionCalculator and
                        // recomputes delta only from forward over strike and σ√t.
                        delta = NormalDistribution.ႰႷ(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(forward / k, 495, 479)
                                             / (sigma * elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(time, 565, 630)));
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            result.Delta = premium;
            result.Gamma = delta;
            result.Vega = gamma;
            result.Theta = theta;
            result.Rho = rho;
            result.Charm = vega;
            // These fields come from the vanilla put on the reflected spot and are multiplied by
            // the price-to-put ratio computed earlier.
            result.Elasticity = vanillaElasticity * scale;
            result.Speed = vanillaSpeed * scale;
            result.Zomma = vanillaZomma * scale;
            result.Color = vanillaColor * scale;
            result.Ultima = vanillaUltima * scale;
            result.Veta = vanillaVeta * scale;
            result.Vomma = vanillaVomma * scale;
            result.Epsilon = vanillaEpsilon * scale;
            result.IsValid = true;
            return result;
        }
        [System.Security.SecuritySafeCritical]
        internal static DateTime ExtractDate(ref DateTime date, char key, short salt)
        {
            return ((salt ^ key) - 55 == 0) ? date.Date : default(DateTime);
        }
        internal sealed class NameHolder
        {
            internal string Label;
            internal NameHolder()
            {
            }
        }
        /// <summary>
        /// IsValid is set true only at the end of a full calculation, so a zeroed struct with
        /// IsValid false marks rejected inputs.
        /// </summary>
        internal struct Greeks
        {
            public bool IsValid;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
            public double Charm;
            public double Elasticity;
            public double Speed;
            public double Zomma;
            public double Color;
            public double Ultima;
            public double Veta;
            public double Vomma;
            public double Epsilon;
        }
    }
}
