/*
 * Prices American FX calls and puts as a European value plus an early-exercise premium above or
 * below a critical spot level. Each pricer rejects nonpositive volatility or time, builds two
 * exponents and an infinite-horizon critical level from the rates and variance, seeds a critical
 * level and refines it with Newton-style steps, then either returns intrinsic value or adds the
 * premium. BlackScholesCallValue and BlackScholesPutValue supply the European values, both inside
 * each refinement loop and for the final spot. No state is shared: every method uses only its
 * arguments and locals.
 */
using System;

namespace OptionPricing
{
    static class AmericanFxOptionPricer
    {
        /// <summary>
        /// Returns the American call value. Volatility or timeToExpiry at or below zero gives 0,
        /// not the intrinsic value. Apart from those early returns, the result is floored at the
        /// European call value.
        /// </summary>
        internal static double PriceAmericanCall(double spot, double strike, double domesticRate, double foreignRate, double volatility, double timeToExpiry)
        {
            double variance, sqrtTime, carryFactor, rateFactor, discountComplement, exponent, infiniteExponent, infiniteCritical, boundaryExponent, seedCritical;
            int iterations;
            double critical, error, slope, criticalPrice, result, europeanValue, criticalEuropean, d1, moneyness, criticalD1, criticalMoneyness, premiumFactor;

            if (volatility <= 0d)
                return 0d;

            if (timeToExpiry <= 0d)
                return 0d;

            variance = volatility * volatility;
            sqrtTime = elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 835, 768);
            // Both rates are scaled by 2 over the variance; for example, foreignRate 0.02 and
            // volatility 0.2 give variance 0.04 and carryFactor 1.0.
            carryFactor = 2d * foreignRate / variance;
            rateFactor = 2d * domesticRate / variance;
            discountComplement = 1d - elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-domesticRate * timeToExpiry, 153, 182);
            // The exponent used for the premium divides the 4·rateFactor term by
            // discountComplement. The infinite-horizon exponent on the next line omits that
            // divisor and feeds only infiniteCritical.
            exponent = (-(carryFactor - 1d) + elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(carryFactor - 1d, 2d, 'ʎ', 737) + 4d * rateFactor / discountComplement, 824, 891)) * 0.5;
            infiniteExponent = 0.5 * (-(carryFactor - 1d) + elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(carryFactor - 1d, 2d, '\u001B', 116) + 4d * rateFactor, 845, 782));
            // With strike 100 and infiniteExponent 2, this gives 100 / (1 - 0.5) = 200.
            infiniteCritical = strike / (1d - 1d / infiniteExponent);
            boundaryExponent = -(foreignRate * timeToExpiry + 2d * volatility * sqrtTime) * (strike / (infiniteCritical - strike));
            // The seed blends strike and infiniteCritical, with the weight taken from
            // boundaryExponent. It is also the fallback when refinement does not settle.
            seedCritical = strike + (infiniteCritical - strike) * (1d - elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(boundaryExponent, 787, 828));
            iterations = 0;
            critical = seedCritical;
            error = 1d;
            slope = 1d;

            // The loop stops when the residual or the slope falls to 1e-06 in size, or when
            // critical is no longer positive. It also stops after 500 passes, because the counter
            // is tested from 0 up to 499. Short-circuiting means the counter advances only when
            // the first two tests pass.
            while (OptionGridPricer.GetAbsoluteValueFlagged(error, 211, 212) > 1e-06
                && OptionGridPricer.GetAbsoluteValueFlagged(slope, 793, 798) > 1e-06
                && iterations++ < 500
                && critical > 0d)
            {
                criticalEuropean = BlackScholesCallValue(critical, strike, domesticRate, foreignRate, volatility, timeToExpiry);

                // When this check on strike fails, moneyness is 0 and d1 is forced to 0 rather
                // than computed from a zero divisor.
                if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 693, 690) > double.Epsilon)
                {
                    moneyness = critical / strike;
                }
                else
                {
                    moneyness = 0d;
                }

                if (moneyness > 0d)
                {
                    d1 = (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(moneyness, 52, 4) + (foreignRate + 0.5 * variance) * timeToExpiry) / (volatility * sqrtTime);
                }
                else
                {
                    d1 = 0d;
                }

                // error is the mismatch between immediate exercise at the trial level and the
                // European value plus premium. Each pass recomputes error and slope at the current
                // trial level before the update below uses them.
                error = (1d - 1d / exponent) * critical - strike - criticalEuropean + 1d / exponent * critical * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((foreignRate - domesticRate) * timeToExpiry, 994, 973) * NormalDistribution.ႰႷ(d1);
                slope = (1d - 1d / exponent) * (1d - elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((foreignRate - domesticRate) * timeToExpiry, 249, 214) * NormalDistribution.ႰႷ(d1)) + 1d / exponent * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((foreignRate - domesticRate) * timeToExpiry, 699, 660) * NormalDistribution.ႰႠ(d1) * (1d / (volatility * sqrtTime));
                // This is a Newton-style step: the trial level moves by the residual divided by
                // the slope.
                critical -= error / slope;
            }

            // For the call, only the residual decides the fallback to the seed. A nonpositive
            // final level is kept if its residual is small.
            if (OptionGridPricer.GetAbsoluteValueFlagged(error, 391, 384) > 1e-06)
            {
                criticalPrice = seedCritical;
            }
            else
            {
                criticalPrice = critical;
            }

            result = 0d;

            europeanValue = BlackScholesCallValue(spot, strike, domesticRate, foreignRate, volatility, timeToExpiry);

            // At or above the critical level the call is treated as exercised, so the result is
            // spot minus strike.
            if (spot >= criticalPrice)
            {
                result = spot - strike;
            }
            else
            {
                if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 941, 938) > double.Epsilon)
                {
                    criticalMoneyness = criticalPrice / strike;
                }
                else
                {
                    criticalMoneyness = 0d;
                }

                if (criticalMoneyness > 0d)
                {
                    criticalD1 = (System.Math.Log(criticalMoneyness) + (foreignRate + 0.5 * variance) * timeToExpiry) / (volatility * sqrtTime);
                }
                else
                {
                    criticalD1 = 0d;
                }

                // The premium factor is fixed at the critical level and then scaled by (spot /
                // criticalPrice) raised to the exponent. It shrinks as spot falls further below
                // the critical level when the exponent is positive.
                premiumFactor = (1d - System.Math.Exp((foreignRate - domesticRate) * timeToExpiry) * NormalDistribution.ႰႷ(criticalD1)) * (criticalPrice / exponent);
                result = europeanValue + premiumFactor * System.Math.Pow(spot / criticalPrice, exponent);
            }

            // The floor keeps the result from dropping below the European value whichever branch
            // was taken.
            return System.Math.Max(result, europeanValue);
        }

        /// <summary>
        /// Returns the American put value with the same early zero returns as the call. It follows
        /// the same seed, refine and premium sequence, but the exercise region lies below the
        /// critical level.
        /// </summary>
        internal static double PriceAmericanPut(double spot, double strike, double domesticRate, double foreignRate, double volatility, double timeToExpiry)
        {
            double variance, sqrtTime, rateFactor, carryFactor, discountComplement, exponent, infiniteExponent, infiniteCritical, boundaryExponent, seedCritical, critical;
            int iterations;
            double error, slope, criticalPrice, result, europeanValue, criticalEuropean, d1, moneyness, criticalD1, criticalMoneyness, premiumFactor;

            if (volatility <= 0d)
                return 0d;

            if (timeToExpiry <= 0d)
                return 0d;

            variance = volatility * volatility;
            sqrtTime = elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 716, 655);
            rateFactor = 2d * domesticRate / variance;
            carryFactor = 2d * foreignRate / variance;
            discountComplement = 1d - elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-domesticRate * timeToExpiry, 1005, 962);
            // Unlike the call, the term built from the Ⴃ and Ⴐ calls is subtracted here, giving
            // the exponent for a boundary below strike.
            exponent = 0.5 * (-(carryFactor - 1d) - elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(carryFactor - 1d, 2d, 'Ά', 1001) + 4d * rateFactor / discountComplement, 533, 598));
            infiniteExponent = 0.5 * (-(carryFactor - 1d) - elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(carryFactor - 1d, 2d, 'K', 36) + 4d * rateFactor, 216, 155));
            // With strike 100 and infiniteExponent -1, this gives 100 / (1 + 1) = 50.
            infiniteCritical = strike / (1d - 1d / infiniteExponent);
            boundaryExponent = (foreignRate * timeToExpiry - 2d * volatility * sqrtTime) * (strike / (strike - infiniteCritical));
            // The seed starts at infiniteCritical and moves toward strike by the weight from
            // boundaryExponent.
            seedCritical = infiniteCritical + (strike - infiniteCritical) * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(boundaryExponent, 834, 877);
            critical = seedCritical;
            iterations = 0;
            error = 1d;
            slope = 1d;

            while (OptionGridPricer.GetAbsoluteValueFlagged(error, 689, 694) > 1e-06
                && OptionGridPricer.GetAbsoluteValueFlagged(slope, 626, 629) > 1e-06
                && iterations++ < 500
                && critical > 0d)
            {
                criticalEuropean = BlackScholesPutValue(critical, strike, domesticRate, foreignRate, volatility, timeToExpiry);

                if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 718, 713) > double.Epsilon)
                {
                    moneyness = critical / strike;
                }
                else
                {
                    moneyness = 0d;
                }

                if (moneyness > 0d)
                {
                    d1 = (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(moneyness, 177, 129) + (foreignRate + 0.5 * variance) * timeToExpiry) / (volatility * sqrtTime);
                }
                else
                {
                    d1 = 0d;
                }

                // The residual compares exercise value strike minus critical with the European put
                // plus premium. It uses -d1 where the call uses d1.
                error = strike - critical - criticalEuropean + (1d - elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((foreignRate - domesticRate) * timeToExpiry, 727, 760) * NormalDistribution.ႰႷ(-d1)) * critical / exponent;
                slope = (1d / exponent - 1d) * (1d - elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((foreignRate - domesticRate) * timeToExpiry, 260, 299) * NormalDistribution.ႰႷ(-d1)) + 1d / exponent * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((foreignRate - domesticRate) * timeToExpiry, 940, 899) * (1d / (volatility * sqrtTime)) * NormalDistribution.ႰႠ(-d1);
                critical -= error / slope;
            }

            // The last iterate is taken first and is replaced by the seed when the residual
            // stays above 1e-06 in size or the level is not positive.
            criticalPrice = critical;
            if (System.Math.Abs(error) > 1e-06 || critical <= 0d)
            {
                criticalPrice = seedCritical;
            }

            result = 0d;

            europeanValue = BlackScholesPutValue(spot, strike, domesticRate, foreignRate, volatility, timeToExpiry);

            // Strictly above the critical level the put is held and gets the premium. At or below
            // it, the put is exercised for strike minus spot.
            if (spot > criticalPrice)
            {
                if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 265, 270) > double.Epsilon)
                {
                    criticalMoneyness = criticalPrice / strike;
                }
                else
                {
                    criticalMoneyness = 0d;
                }

                if (criticalMoneyness > 0d)
                {
                    criticalD1 = (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(criticalMoneyness, 315, 267) + (foreignRate + 0.5 * variance) * timeToExpiry) / (volatility * sqrtTime);
                }
                else
                {
                    criticalD1 = 0d;
                }

                // The leading minus and the -criticalD1 argument mirror the call's premium factor
                // for the put side.
                premiumFactor = -(criticalPrice / exponent) * (1d - System.Math.Exp((foreignRate - domesticRate) * timeToExpiry) * NormalDistribution.ႰႷ(-criticalD1));
                result = europeanValue + premiumFactor * System.Math.Pow(spot / criticalPrice, exponent);
            }
            else
            {
                result = strike - spot;
            }

            return System.Math.Max(result, europeanValue);
        }

        /// <summary>
        /// Returns the European call value, discounting the two legs by foreignRate and
        /// domesticRate. The d1 drift uses domesticRate minus foreignRate plus half the variance. A
        /// strike that fails the size check, or a nonpositive spot/strike ratio, sets d1 to 0
        /// instead of failing.
        /// </summary>
        internal static double BlackScholesCallValue(double spot, double strike, double domesticRate, double foreignRate, double volatility, double timeToExpiry)
        {
            double moneyness, d2;

            double variance;
            double sqrtTime;
            double volSqrtTime;
            double d1;

            variance = volatility * volatility;
            sqrtTime = elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 804, 871);
            volSqrtTime = volatility * sqrtTime;

            if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 611, 612) > double.Epsilon)
                moneyness = spot / strike;
            else
                moneyness = 0d;

            if (moneyness > 0d)
                d1 = (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(moneyness, 246, 198) + (domesticRate - foreignRate + 0.5 * variance) * timeToExpiry) / volSqrtTime;
            else
                d1 = 0d;

            // For example, volatility 0.2 and sqrtTime 0.5 give volSqrtTime 0.1, so d2 is d1 -
            // 0.1.
            d2 = d1 - volSqrtTime;
            return spot * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-foreignRate * timeToExpiry, 915, 956) * NormalDistribution.ႰႷ(d1) - strike * System.Math.Exp(-domesticRate * timeToExpiry) * NormalDistribution.ႰႷ(d2);
        }

        /// <summary>
        /// Returns the European put value. Its d1 and d2 are built exactly as in the call,
        /// including the zero fallback for d1.
        /// </summary>
        internal static double BlackScholesPutValue(double spot, double strike, double domesticRate, double foreignRate, double volatility, double timeToExpiry)
        {
            double moneyness, d2;

            double variance;
            double sqrtTime;
            double volSqrtTime;
            double d1;

            variance = volatility * volatility;
            sqrtTime = elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(timeToExpiry, 622, 557);
            volSqrtTime = volatility * sqrtTime;

            if (OptionGridPricer.GetAbsoluteValueFlagged(strike, 235, 236) > double.Epsilon)
                moneyness = spot / strike;
            else
                moneyness = 0d;

            if (moneyness > 0d)
                d1 = (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(moneyness, 922, 938) + (domesticRate - foreignRate + 0.5 * variance) * timeToExpiry) / volSqrtTime;
            else
                d1 = 0d;

            d2 = d1 - volSqrtTime;
            // Both legs take negated arguments, -d2 for the strike leg and -d1 for the spot leg,
            // so the strike leg enters with a positive sign.
            return strike * elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-domesticRate * timeToExpiry, 1018, 981) * NormalDistribution.ႰႷ(-d2) - spot * System.Math.Exp(-foreignRate * timeToExpiry) * NormalDistribution.ႰႷ(-d1);
        }
    }
}
