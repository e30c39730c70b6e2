/*
 * Prices a barrier-style option in closed form and derives its sensitivities under FX quoting
 * conventions. CallPayoff gives the expiry payoff: zero when spot is below the barrier, otherwise
 * the positive part of strike minus spot. ComputeGreeks first checks its inputs and returns early
 * when they fail. When the strike does not exceed the barrier, it returns an all-zero result that
 * is still marked valid. Otherwise it builds a premium from put prices at the strike, at the
 * barrier and at a spot reflected across the barrier, subtracts the reflected part with a
 * power-law weight, then rescales and converts sensitivities from OptionGreeksCalculator by
 * premium and delta convention.
 */
using System;
using elbeRen;
using elbeRen.FX.Binary;
using DataFeed;

namespace OptionPricing
{
    internal static class GreeksCalculator
    {
        /// <summary>
        /// When IsValidInput rejects the barrier, the result falls back to ClampPayoff on strike
        /// minus spot. Otherwise a spot below the barrier pays nothing. For example, barrier 1.10,
        /// strike 1.20 and spot 1.15 pay max(0.05, 0) = 0.05.
        /// </summary>
        internal static double CallPayoff(double barrier, double strike, double underlyingPrice)
        {
            if(!BarrierPricing2.IsValidInput(barrier, '\u0327', 829))
            {
                return FXOptionCalcBinaryCall.ClampPayoff(strike - underlyingPrice, 0.0, '\u00AD', 145);
            }

            if(underlyingPrice < barrier)
            {
                return 0.0;
            }

            return Math.Max(strike - underlyingPrice, 0.0);
        }

        /// <summary>
        /// Result bag from ComputeGreeks; when an input check fails, Valid is false and every other
        /// field keeps its default of zero.
        /// </summary>
        internal struct GreeksResult
        {
            public bool Valid;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
            public double DualRho;
            public double Price;
            public double Vanna;
            public double Charm;
            public double Speed;
            public double Color;
            public double Zomma;
            public double Veta;
            public double Ultima;
        }

        /// <summary>
        /// Volatility and foreignRate arrive in percent and are multiplied by 0.01 below, while
        /// domesticRate is used as passed.
        /// </summary>
        internal static GreeksResult ComputeGreeks(double underlyingPrice, double strike, double barrier, double yearsToExpiry, double volatility, double domesticRate, double foreignRate, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool useSimulatedGreeks)
        {
            GreeksResult result = new GreeksResult();

            if(!BarrierPricing2.IsValidInput(underlyingPrice, '\u001B', 1)
                || !BarrierPricing2.IsValidInput(strike, '\u01E0', 506)
                || !BarrierPricing2.IsValidInput(barrier, '\u0217', 525))
            {
                result.Valid = false;
                return result;
            }

            // With the strike at or below the barrier, every value is set to zero but Valid is
            // true, so Valid alone does not separate this case from a priced one.
            if(strike <= barrier)
            {
                result.Delta = 0.0;
                result.Gamma = 0.0;
                result.Vega = 0.0;
                result.Theta = 0.0;
                result.Rho = 0.0;
                result.DualRho = 0.0;
                result.Price = 0.0;
                result.Vanna = 0.0;
                result.Charm = 0.0;
                result.Speed = 0.0;
                result.Color = 0.0;
                result.Zomma = 0.0;
                result.Veta = 0.0;
                result.Ultima = 0.0;
                result.Valid = true;
                return result;
            }

            // Percent volatility is scaled, so 12 becomes 0.12; the check runs on the scaled
            // value, which later appears squared in a divisor.
            double vol = volatility * 0.01;
            if(!BarrierPricing2.IsValidInput(vol, '\u01E9', 499))
            {
                result.Valid = false;
                return result;
            }

            double foreign = foreignRate * 0.01;
            double drift = OptionPricer2.DriftTerm(volatility, domesticRate, foreign);
            double volSqrtT = vol * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 238, 202);
            double discount = OptionCalcFutureBinomialCall.ScaleValue(-domesticRate * yearsToExpiry, 435, 406);
            // ratio is barrier over spot and reflectedSpot is barrier squared over spot. For
            // example, barrier 1.10 and spot 1.00 give a ratio of 1.1 and a reflectedSpot of 1.21.
            double ratio = barrier / underlyingPrice;
            double reflectedSpot = barrier * ratio;
            // Weight for the reflected terms: ratio raised to 2 times drift over vol squared.
            double reflectionFactor = FxPricingMath.PowerOf(ratio, 2.0 * drift / (vol * vol), 588, '\u026D');
            double putAtStrike = BlackScholesPricing.PutPrice(underlyingPrice, strike, yearsToExpiry, domesticRate, foreign, vol);
            double putAtBarrier = BlackScholesPricing.PutPrice(underlyingPrice, barrier, yearsToExpiry, domesticRate, foreign, vol);
            double reflectedPutAtBarrier = BlackScholesPricing.PutPrice(reflectedSpot, barrier, yearsToExpiry, domesticRate, foreign, vol);

            double reflectedPut, sens1, sens2, sens3, sens4, sens5;
            double priceTerm, vannaTerm, charmTerm, speedTerm, colorTerm, zommaTerm, vetaTerm, ultimaTerm;
            // The risk call at the reflected spot supplies reflectedPut, used in the reflected
            // premium and as the divisor of scale, plus the higher-order terms that are multiplied
            // by scale at the end.
            BlackScholesPricing.ComputePutRisk(reflectedSpot, strike, yearsToExpiry, domesticRate, foreign, vol,
                out reflectedPut, out sens1, out sens2, out sens3, out sens4, out sens5,
                out priceTerm, out vannaTerm, out charmTerm, out speedTerm, out colorTerm, out zommaTerm, out vetaTerm, out ultimaTerm);

            // Direct part: put at strike minus put at barrier, plus the barrier-to-strike gap
            // times discount times a normal probability. The reflected part below has the same
            // shape, using reflected puts and with spot and barrier swapped in PriceBinaryCall.
            double premium = putAtStrike - putAtBarrier + (barrier - strike) * discount * NormalDistribution.NormalCumulativeDistribution(-OptionPricer2.PriceBinaryCall(underlyingPrice, barrier, drift, volSqrtT, yearsToExpiry));
            double reflectedPremium = reflectedPut - reflectedPutAtBarrier + (barrier - strike) * discount * NormalDistribution.NormalCumulativeDistribution(-OptionPricer2.PriceBinaryCall(barrier, underlyingPrice, drift, volSqrtT, yearsToExpiry));
            premium -= reflectionFactor * reflectedPremium;

            // scale maps the reflected put's higher-order terms onto this premium; for example,
            // premium 0.02 and reflectedPut 0.04 give 0.5. If reflectedPut fails the input check,
            // the terms pass through unscaled.
            double scale;
            if(BarrierPricing2.IsValidInput(reflectedPut, '\u02C9', 723))
            {
                scale = premium / reflectedPut;
            }
            else
            {
                scale = 1.0;
            }

            double quotedPremium;
            // premiumInForeign is reused by the premium-adjusted delta conventions; forward is
            // read only by the Simple delta convention.
            double premiumInForeign = premium / underlyingPrice;
            double forward = underlyingPrice * OptionCalcFutureBinomialCall.ScaleValue((domesticRate - foreign) * yearsToExpiry, 0, 37);

            // For example, premium 0.03, spot 1.5 and strike 1.2 give 0.02 for PercentForeign,
            // 0.025 for PercentDomestic and 0.03/1.8, about 0.0167, for PipsForeign; any other
            // convention keeps the raw premium.
            switch(premiumConvention)
            {
                case FXPremiumConvention.PercentForeign:
                    quotedPremium = premiumInForeign;
                    break;
                case FXPremiumConvention.PercentDomestic:
                    quotedPremium = premium / strike;
                    break;
                case FXPremiumConvention.PipsForeign:
                    quotedPremium = premium / (underlyingPrice * strike);
                    break;
                default:
                    quotedPremium = premium;
                    break;
            }

            double delta, gamma, theta, vega, rho;
            // Delta, gamma, theta, vega and rho come back through out parameters, with 0.0 passed
            // in the argument after the barrier.
            OptionGreeksCalculator.BarrierKnockInOutSeriesPrice(underlyingPrice, vol, domesticRate, foreign, yearsToExpiry, strike, barrier, 0.0, rebate, OptionSeries.European, knockInOut, barrierActive, out delta, out gamma, out theta, out vega, out rho);

            // Rescales vega and rho to one percentage point and theta to one calendar day, so a
            // raw theta of -0.365 becomes -0.001.
            vega *= 0.01;
            theta *= 1.0 / 365.0;
            rho *= 0.01;

            // Vega, theta and rho get the same divisors as the premium conversion so they share
            // its units; conventions not listed leave them unchanged.
            switch(premiumConvention)
            {
                case FXPremiumConvention.PercentForeign:
                    vega /= underlyingPrice;
                    theta /= underlyingPrice;
                    rho /= underlyingPrice;
                    break;
                case FXPremiumConvention.PercentDomestic:
                    vega /= strike;
                    theta /= strike;
                    rho /= strike;
                    break;
                case FXPremiumConvention.PipsForeign:
                    vega /= underlyingPrice * strike;
                    theta /= underlyingPrice * strike;
                    rho /= underlyingPrice * strike;
                    break;
            }

            // SpotPremiumAdjusted subtracts the foreign-percent premium. The forward variants
            // multiply by ScaleValue of foreign rate times tenor, the premium-adjusted one after
            // the subtraction. Simple replaces delta with a normal probability built from forward
            // over strike. Other conventions keep delta as returned.
            switch(deltaConvention)
            {
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumInForeign;
                    break;
                case FXDeltaConvention.Forward:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(foreign * yearsToExpiry, 837, 864) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = OptionCalcFutureBinomialCall.ScaleValue(foreign * yearsToExpiry, 991, 1018) * (delta - premiumInForeign);
                    break;
                case FXDeltaConvention.Simple:
                    delta = NormalDistribution.NormalCumulativeDistribution(BinomialPricer.TransformValue(forward / strike, '3', 53) / (vol * OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 942, 906)));
                    break;
            }

            result.Delta = quotedPremium;
            result.Gamma = delta;
            result.Vega = gamma;
            result.Theta = theta;
            result.Rho = vega;
            result.DualRho = rho;
            // All higher-order terms from the reflected-put call share the one scale factor
            // computed above.
            result.Price = priceTerm * scale;
            result.Vanna = vannaTerm * scale;
            result.Charm = charmTerm * scale;
            result.Speed = speedTerm * scale;
            result.Color = colorTerm * scale;
            result.Zomma = zommaTerm * scale;
            result.Veta = vetaTerm * scale;
            result.Ultima = ultimaTerm * scale;
            result.Valid = true;
            return result;
        }
    }
}
