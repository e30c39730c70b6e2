/*
 * Prices a barrier call by reflecting spot across the barrier and weighting a vanilla price from
 * OptionPricer3, adding a correction when the barrier lies above the strike. The price is restated
 * in the chosen premium convention. First-order sensitivities come from BarrierOptionCalculator
 * and are rescaled into the same convention, and delta is then adjusted for the delta convention.
 * Higher-order outputs reuse the reflected vanilla's values, multiplied by the ratio of the
 * barrier price to that vanilla price.
 */
using System;
using elbeRen;
using DataFeed;

namespace OptionPricing
{
    internal static class CallGreeksCalculator
    {
        /// <summary>
        /// With a positive barrier, the call payoff counts only while spot is at or below the
        /// barrier, and is zero above it. A barrier of zero or below gives the plain call payoff.
        /// For barrier 1.2 and strike 1.1, spot 1.15 gives 0.05 and spot 1.25 gives 0.
        /// </summary>
        internal static double CallIntrinsicValue(double barrier, double strike, double spot)
        {
            if (barrier > 0)
            {
                if (spot <= barrier)
                    return Math.Max(spot - strike, 0);
                return 0;
            }
            return Math.Max(spot - strike, 0);
        }

        internal static CallGreeks CalculateCallGreeks(double spot, double strike, double barrier, double time, double volatilityPercent, double domesticRate, double foreignRatePercent, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double barrierParameter, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool reserved)
        {
            CallGreeks result = default;
            // The negated comparisons also reject NaN. Any non-positive or NaN spot, strike or
            // barrier returns a default result with IsValid false and every number zero.
            if (!(spot > 0) || !(strike > 0) || !(barrier > 0))
            {
                result.IsValid = false;
                return result;
            }

            // Volatility arrives in percent, so 20 becomes 0.2. Zero or negative volatility is
            // rejected because it is later used as a divisor.
            double volatility = volatilityPercent * 0.01;
            if (!(volatility > 0))
            {
                result.IsValid = false;
                return result;
            }

            double foreignRate = foreignRatePercent * 0.01;
            // A strike below the barrier is priced at the barrier. The gap is made up by the
            // discounted (effectiveStrike - strike) term added to the reflected price.
            double effectiveStrike = Math.Max(barrier, strike);
            double correction = 0.0;
            double drift = BlackScholesMath.ComputeDrift(volatilityPercent, domesticRate, foreignRatePercent);
            double volSqrtTime = volatility * Math.Sqrt(time);
            double discount = Math.Exp(-domesticRate * time);
            // The correction becomes nonzero only when the barrier is above the strike. It is the
            // difference of the vanilla prices at the two strikes, plus the discounted
            // barrier-minus-strike amount weighted by the normal term of spot against the barrier.
            if (barrier > strike)
            {
                OptionPricer3.ComputeCallGreeksExtended(spot, strike, time, domesticRate, foreignRate, volatility,
                    out double callAtStrike, out _, out _, out _, out _, out _,
                    out _, out _, out _, out _, out _, out _, out _, out _);
                OptionPricer3.ComputeCallGreeksExtended(spot, barrier, time, domesticRate, foreignRate, volatility,
                    out double callAtBarrier, out _, out _, out _, out _, out _,
                    out _, out _, out _, out _, out _, out _, out _, out _);
                correction = callAtStrike - callAtBarrier + (barrier - strike) * discount * NormalDistribution.ႰႰ(-BlackScholesMath.ComputeNormalizedTerm(spot, barrier, drift, volSqrtTime, time));
            }

            // For spot 100 and barrier 110 the ratio is 1.1 and reflectedSpot is 121. The factor
            // raises 1.1 to the power 2·drift/vol².
            double barrierRatio = barrier / spot;
            double reflectedSpot = barrier * barrierRatio;
            double reflectionFactor = Math.Pow(barrierRatio, 2.0 * drift / (volatility * volatility));
            OptionPricer3.ComputeCallGreeksExtended(reflectedSpot, effectiveStrike, time, domesticRate, foreignRate, volatility,
                out var referencePrice, out _, out _, out _, out _, out _,
                out var charm, out var volga, out var speed, out var color, out var ultima, out var zomma, out var dualDelta, out var dualGamma);
            double reflectedValue = referencePrice + (effectiveStrike - strike) * discount * NormalDistribution.ႰႰ(BlackScholesMath.ComputeNormalizedTerm(reflectedSpot, effectiveStrike, drift, volSqrtTime, time));
            double price = reflectionFactor * reflectedValue;
            price += correction;

            // This ratio scales the higher-order outputs. A non-positive reference price falls
            // back to 1, which avoids dividing by zero.
            double scale = referencePrice > 0 ? price / referencePrice : 1.0;
            double premium = 0.0;
            // The price in foreign units is computed whatever the convention, because the delta
            // adjustments below subtract it.
            double premiumInForeign = price / spot;
            double forward = spot * Math.Exp((domesticRate - foreignRate) * time);
            switch (premiumConvention)
            {
                case FXPremiumConvention.FOREIGN_PIPS:
                    premium = premiumInForeign;
                    break;
                case FXPremiumConvention.DOMESTIC_PERCENTAGE_SPOT:
                    premium = price / strike;
                    break;
                case FXPremiumConvention.DOMESTIC_PERCENTAGE_OF_FORWARD:
                    premium = price / (spot * strike);
                    break;
                default:
                    premium = price;
                    break;
            }

            // First-order sensitivities come from the barrier model, not from the reflected
            // vanilla. Vega and rho are then multiplied by 0.01 and theta by a fixed factor.
            BarrierOptionCalculator.BarrierOptionDelta(spot, volatility, domesticRate, foreignRate, time, strike, barrier, 0.0, barrierParameter, OptionSeries.FX_OPTION, knockInOut, barrierActive,
                out var delta, out var gamma, out var theta, out var vega, out var rho);
            vega *= 0.01;
            theta *= 0.0027397260273972603;
            rho *= 0.01;
            // The sensitivities are divided by the same denominators as the premium switch. The
            // default case leaves them unchanged.
            switch (premiumConvention)
            {
                case FXPremiumConvention.FOREIGN_PIPS:
                    vega /= spot;
                    theta /= spot;
                    rho /= spot;
                    break;
                case FXPremiumConvention.DOMESTIC_PERCENTAGE_SPOT:
                    vega /= strike;
                    theta /= strike;
                    rho /= strike;
                    break;
                case FXPremiumConvention.DOMESTIC_PERCENTAGE_OF_FORWARD:
                    vega /= spot * strike;
                    theta /= spot * strike;
                    rho /= spot * strike;
                    break;
            }

            // Conventions not listed leave the barrier delta as returned. The forward variants
            // multiply by exp(foreignRate·time), and the premium-adjusted ones subtract the
            // foreign-unit premium first. MID_CANCELLED_PREMIUM replaces delta with a value built
            // from log(forward/strike), with no barrier term.
            switch (deltaConvention)
            {
                case FXDeltaConvention.FOREIGN_SPOT_DELTA:
                    delta -= premiumInForeign;
                    break;
                case FXDeltaConvention.FOREIGN_FORWARD_DELTA:
                    delta = Math.Exp(foreignRate * time) * delta;
                    break;
                case FXDeltaConvention.MID_FORWARD_DELTA:
                    delta = Math.Exp(foreignRate * time) * (delta - premiumInForeign);
                    break;
                case FXDeltaConvention.MID_CANCELLED_PREMIUM:
                    delta = NormalDistribution.ႰႷ(Math.Log(forward / strike) / (volatility * Math.Sqrt(time)));
                    break;
            }

            result.Delta = premium;
            result.Gamma = delta;
            result.Vega = gamma;
            result.Theta = theta;
            result.Rho = vega;
            result.Vanna = rho;
            // The higher-order values are the reflected vanilla's, multiplied by price over
            // reference price.
            result.Charm = charm * scale;
            result.Volga = volga * scale;
            result.Speed = speed * scale;
            result.Color = color * scale;
            result.Ultima = ultima * scale;
            result.Zomma = zomma * scale;
            result.DualDelta = dualDelta * scale;
            result.DualGamma = dualGamma * scale;
            result.IsValid = true;
            return result;
        }

        /// <summary>
        /// When IsValid is false, every other field is left at zero.
        /// </summary>
        internal struct CallGreeks
        {
            public bool IsValid;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
            public double Vanna;
            public double Charm;
            public double Volga;
            public double Speed;
            public double Color;
            public double Ultima;
            public double Zomma;
            public double DualDelta;
            public double DualGamma;
        }
    }
}
