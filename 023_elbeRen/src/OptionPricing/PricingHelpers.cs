/*
 * Prices a European call that is knocked out above a barrier and reports its premium and
 * sensitivities under the chosen FX premium and delta conventions. CallPayoff gives the expiry
 * pay-off on its own. CalculateGreeks first validates spot, strike and barrier, then builds the
 * price from Black-Scholes call prices at the real spot and at a spot reflected through the
 * barrier. It then takes sensitivities from a separate barrier series pricer and rescales price
 * and sensitivities to the same premium units. Results come back in GreeksResult, whose IsValid
 * flag tells callers whether the numbers can be used.
 */
using System;
using DataFeed;
using elbeRen;

namespace OptionPricing
{
    internal static class PricingHelpers
    {
        //
        // CallPayoff returns the pay-off of a call that is knocked out when the
        // underlying price ends above the barrier.
        //
        internal static double CallPayoff(double barrier, double strike, double underlyingPrice)
        {
            // The knock-out only applies when the barrier passes IsValidInput; otherwise the plain
            // intrinsic value is paid. With strike 100 and barrier 120, an underlying of 125 pays
            // 0 and an underlying of 110 pays 10.
            if (BarrierPricing2.IsValidInput(barrier, 'ˡ', 763) && underlyingPrice > barrier)
            {
                return 0.0;
            }
            return Math.Max(underlyingPrice - strike, 0.0);
        }

        //
        // CalculateGreeks calculates the price and sensitivities of the barrier call.
        //
        internal static GreeksResult CalculateGreeks(double underlyingPrice, double strike, double barrier, double yearsToExpiry, double volatility, double riskFreeRate, double foreignRiskFreeRate, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool useSimulatedGreeks)
        {
            // A default struct has every value at zero and IsValid false, so the early invalid
            // returns below hand back all-zero numbers.
            GreeksResult result = default(GreeksResult);
            double spot = underlyingPrice;

            if (!BarrierPricing2.IsValidInput(spot, 'M', 87) ||
                !BarrierPricing2.IsValidInput(strike, 'ȝ', 519) ||
                !BarrierPricing2.IsValidInput(barrier, 'ˣ', 761))
            {
                result.IsValid = false;
                return result;
            }

            // barrier at or below the strike: the option is worthless
            if (barrier <= strike)
            {
                result.Price = 0.0;
                result.Charm = 0.0;
                result.Theta = 0.0;
                result.Vanna = 0.0;
                result.Vega = 0.0;
                result.Speed = 0.0;
                result.Delta = 0.0;
                result.Gamma = 0.0;
                result.Rho = 0.0;
                result.Zomma = 0.0;
                result.Color = 0.0;
                result.Veta = 0.0;
                result.Vomma = 0.0;
                result.Ultima = 0.0;
                result.IsValid = true;
                return result;
            }

            // Volatility is given in percent, so an input of 20 becomes 0.2. The foreign rate is
            // scaled the same way below, but riskFreeRate is used as given.
            double vol = volatility * 0.01;
            if (!BarrierPricing2.IsValidInput(vol, 'Ɯ', 390))
            {
                result.IsValid = false;
                return result;
            }

            double foreignRate = foreignRiskFreeRate * 0.01;
            double drift = OptionPricer2.DriftTerm(volatility, riskFreeRate, foreignRate);
            double volTime = vol * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 885, 849);
            double discount = OptionCalcFutureBinomialCall.ScaleValue(-riskFreeRate * yearsToExpiry, 1019, 990);
            double barrierRatio = barrier / spot;

            // The reflected spot is barrier squared over spot. With spot 100 and barrier 120,
            // barrierRatio is 1.2 and reflectedSpot is 144.
            double reflectedSpot = barrier * barrierRatio;
            double power = FxPricingMath.PowerOf(barrierRatio, 2.0 * drift / (vol * vol), 898, 'Σ');
            double callAtStrike = BlackScholesPricing.CallPrice(spot, strike, yearsToExpiry, riskFreeRate, foreignRate, vol);
            double callAtBarrier = BlackScholesPricing.CallPrice(spot, barrier, yearsToExpiry, riskFreeRate, foreignRate, vol);
            double reflectedCallAtBarrier = BlackScholesPricing.CallPrice(reflectedSpot, barrier, yearsToExpiry, riskFreeRate, foreignRate, vol);
            double reflectedCallAtStrike;
            BlackScholesPricing.ComputeCallRisk(reflectedSpot, strike, yearsToExpiry, riskFreeRate, foreignRate, vol,
                out reflectedCallAtStrike, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);

            // The price subtracts calls struck at the barrier and a digital-style term for the
            // strike-to-barrier gap from the vanilla call. It then removes the same combination
            // evaluated at the reflected spot, weighted by power.
            double price = callAtStrike - callAtBarrier
                - (barrier - strike) * discount * NormalDistribution.NormalCumulativeDistribution(OptionPricer2.PriceBinaryCall(spot, barrier, drift, volTime, yearsToExpiry))
                - power * (reflectedCallAtStrike - reflectedCallAtBarrier
                    - (barrier - strike) * discount * NormalDistribution.NormalCumulativeDistribution(OptionPricer2.PriceBinaryCall(barrier, spot, drift, volTime, yearsToExpiry)));

            double premium = 0.0;
            // pricePerSpot also feeds the premium-adjusted delta conventions further down.
            double pricePerSpot = price / spot;
            // forward is read only by the Simple delta convention.
            double forward = spot * OptionCalcFutureBinomialCall.ScaleValue((riskFreeRate - foreignRate) * yearsToExpiry, 225, 196);

            // With price 2, spot 100 and strike 110, ForeignPercent gives 0.02, DomesticPercent
            // gives about 0.01818, and ForeignPips gives 2/11000. Any other convention keeps the
            // raw price.
            switch (premiumConvention)
            {
                case FXPremiumConvention.ForeignPercent:
                    premium = pricePerSpot;
                    break;
                case FXPremiumConvention.DomesticPercent:
                    premium = price / strike;
                    break;
                case FXPremiumConvention.ForeignPips:
                    premium = price / (spot * strike);
                    break;
                default:
                    premium = price;
                    break;
            }

            double delta, gamma, theta, vega, rho;
            // Sensitivities come from this series pricer, which also sees the rebate, knock-in/out
            // and barrier-active settings. The price above comes from the closed formula instead.
            OptionGreeksCalculator.BarrierKnockInOutSeriesPrice(spot, vol, riskFreeRate, foreignRate, yearsToExpiry, strike, 0.0, barrier, rebate, OptionSeries.EUROPEAN, knockInOut, barrierActive,
                out delta, out gamma, out theta, out vega, out rho);

            // Vega and rho are scaled by 0.01 and theta by a fixed factor, before being put into
            // premium units.
            vega *= 0.01;
            theta *= 0.0027397260273972603;
            rho *= 0.01;

            // Each case divides by the same denominator the premium used above, so the
            // sensitivities stay in the units of the returned price.
            switch (premiumConvention)
            {
                case FXPremiumConvention.ForeignPercent:
                    vega /= spot;
                    theta /= spot;
                    rho /= spot;
                    break;
                case FXPremiumConvention.DomesticPercent:
                    vega /= strike;
                    theta /= strike;
                    rho /= strike;
                    break;
                case FXPremiumConvention.ForeignPips:
                    vega /= spot * strike;
                    theta /= spot * strike;
                    rho /= spot * strike;
                    break;
                default:
                    break;
            }

            // SpotPremiumAdjusted subtracts price per unit spot from delta. The forward variants
            // multiply by a ScaleValue term of foreignRate times time. Simple replaces delta
            // entirely with a normal CDF of the transformed forward/strike ratio.
            switch (deltaConvention)
            {
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= pricePerSpot;
                    break;
                case FXDeltaConvention.Forward:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(foreignRate * yearsToExpiry, 11, 46) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(foreignRate * yearsToExpiry, 893, 856) * (delta - pricePerSpot);
                    break;
                case FXDeltaConvention.Simple:
                    delta = NormalDistribution.NormalCumulativeDistribution(BinomialPricer.TransformValue(forward / strike, '˷', 753) / (vol * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 123, 95)));
                    break;
                default:
                    break;
            }

            result.Price = premium;
            result.Charm = delta;
            result.Theta = gamma;
            result.Vanna = theta;
            result.Vega = vega;
            result.Speed = rho;
            result.Delta = 0.0;
            result.Gamma = 0.0;
            result.Rho = 0.0;
            result.Zomma = 0.0;
            result.Color = 0.0;
            result.Veta = 0.0;
            result.Vomma = 0.0;
            result.Ultima = 0.0;
            result.IsValid = true;
            return result;
        }

        /// <summary>
        /// Holds the outputs of CalculateGreeks. When IsValid is false, callers should ignore the
        /// other fields.
        /// </summary>
        internal struct GreeksResult
        {
            public bool IsValid;
            public double Price;
            public double Charm;
            public double Theta;
            public double Vanna;
            public double Vega;
            public double Speed;
            public double Delta;
            public double Gamma;
            public double Rho;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        }
    }
}
