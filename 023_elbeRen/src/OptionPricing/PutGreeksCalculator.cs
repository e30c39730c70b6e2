/*
 * Computes a price and a set of sensitivities for a barrier option on an FX pair, returned as a
 * PutGreeks value. The price is a vanilla call valued at max(barrier, strike), minus a weighted
 * call valued at the mirror spot barrier²/spot, plus a probability-weighted strike-gap term. The
 * first-order sensitivities come from BarrierOptionCalculator. Higher-order sensitivities come
 * from a vanilla call at the mirror spot and the plain strike, scaled by the price ratio. Premium,
 * vega, theta, rho and delta are then restated in the chosen conventions, just as in
 * CallGreeksCalculator.
 */
using System;
using elbeRen;
using DataFeed;

namespace OptionPricing
{
    internal static class PutGreeksCalculator
    {
        /// <summary>
        /// Here the barrier gates in the other direction: the payoff applies only while spot is at
        /// or above a positive barrier. With barrier 1.2 and strike 1.0, spot 1.3 gives 0.3 and
        /// spot 1.1 gives 0.
        /// </summary>
        internal static double PutIntrinsicValue(double barrier, double strike, double spot)
        {
            if (barrier > 0)
            {
                if (spot >= barrier)
                    return Math.Max(spot - strike, 0);
                return 0;
            }
            return Math.Max(spot - strike, 0);
        }

        internal static PutGreeks CalculatePutGreeks(double spot, double strike, double barrier, double time, double volatilityPercent, double domesticRate, double foreignRatePercent, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double barrierParameter, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool reserved)
        {
            PutGreeks result = default;
            // The comparisons also reject NaN. A rejected input returns the zeroed default with
            // IsValid false.
            if (!(spot > 0) || !(strike > 0) || !(barrier > 0))
            {
                result.IsValid = false;
                return result;
            }

            // Percent to fraction, so 15 becomes 0.15. A non-positive result is rejected before σ²
            // appears in a denominator.
            double volatility = volatilityPercent * 0.01;
            if (!(volatility > 0))
            {
                result.IsValid = false;
                return result;
            }

            double foreignRate = foreignRatePercent * 0.01;
            double drift = BlackScholesMath.ComputeDrift(volatilityPercent, domesticRate, foreignRatePercent);
            double volSqrtTime = volatility * Math.Sqrt(time);
            double discount = Math.Exp(-domesticRate * time);
            // With spot 1.0 and barrier 0.9, the reflected spot is 0.81 and the factor is 0.9
            // raised to 2·drift/σ².
            double barrierRatio = barrier / spot;
            double reflectedSpot = barrier * barrierRatio;
            double reflectionFactor = Math.Pow(barrierRatio, 2.0 * drift / (volatility * volatility));
            double effectiveStrike = Math.Max(barrier, strike);
            // The vanilla value at the real spot is reduced by the reflection-weighted value at
            // the mirror spot. Both are priced at the larger of barrier and strike.
            double price = OptionPricer3.ComputeCallValue(spot, effectiveStrike, time, domesticRate, foreignRate, volatility) - reflectionFactor * OptionPricer3.ComputeCallValue(reflectedSpot, effectiveStrike, time, domesticRate, foreignRate, volatility);
            double spotProbability = NormalDistribution.ႰႰ(BlackScholesMath.ComputeNormalizedTerm(spot, effectiveStrike, drift, volSqrtTime, time));
            double reflectedProbability = NormalDistribution.ႰႰ(BlackScholesMath.ComputeNormalizedTerm(reflectedSpot, effectiveStrike, drift, volSqrtTime, time));
            // The gap term is zero when strike ≥ barrier. Otherwise it adds (barrier - strike)
            // discounted, times the difference of the two ႰႰ terms, with the reflected one
            // weighted by the same factor.
            price += (effectiveStrike - strike) * discount * (spotProbability - reflectionFactor * reflectedProbability);

            // Unlike the price, this reference call uses the plain strike rather than
            // effectiveStrike.
            OptionPricer3.ComputeCallGreeksExtended(reflectedSpot, strike, time, domesticRate, foreignRate, volatility,
                out var referencePrice, out _, out _, out _, out _, out _,
                out var charm, out var volga, out var speed, out var color, out var ultima, out var zomma, out var dualDelta, out var dualGamma);

            // A non-positive reference price leaves the scale at 1 rather than dividing by it.
            double scale = referencePrice > 0 ? price / referencePrice : 1.0;
            double premium = 0.0;
            double premiumInForeign = price / spot;
            double forward = spot * Math.Exp((domesticRate - foreignRate) * time);
            // The premium is divided by spot, by strike, or by spot·strike, according to the
            // convention. Any unlisted convention returns the raw price.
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

            BarrierOptionCalculator.BarrierOptionDelta(spot, volatility, domesticRate, foreignRate, time, strike, barrier, 0.0, barrierParameter, OptionSeries.FX_OPTION, knockInOut, barrierActive,
                out var delta, out var gamma, out var theta, out var vega, out var rho);
            // The unit rescaling matches the call version: 0.01 for vega and rho, 1/365 for theta,
            // then the premium normaliser.
            vega *= 0.01;
            theta *= 0.0027397260273972603;
            rho *= 0.01;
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

            // Every non-default case either subtracts the foreign-unit premium, compounds by
            // exp(foreignRate·time), or does both. MID_CANCELLED_PREMIUM ignores the barrier delta
            // entirely.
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
        /// A zero-filled instance with IsValid false marks rejected input.
        /// </summary>
        internal struct PutGreeks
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
