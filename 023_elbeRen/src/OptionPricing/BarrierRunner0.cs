/*
 * Produces a price and sensitivities for an FX barrier input set, plus small helpers for drift and
 * log-ratio terms. CalculateGreeks takes its price from FXOptionCalcBarrier.Ⴗ and uses the price
 * from BarrierOptionCalculator.BarrierOptionGreeks when that is not positive, keeping that call's
 * delta, gamma and rho. It then recomputes vega and theta locally from d1 and d2, adjusts delta
 * for the requested convention, and rescales everything into the returned struct.
 */
using System;
using DataFeed;
using elbeRen;
using elbeRen.FX.Barrier;

namespace OptionPricing
{
    internal static class FxBarrierCalculator
    {
        /// <summary>
        /// Calculated is set true on every return of CalculateGreeks, including the early exit
        /// where all other fields stay zero.
        /// </summary>
        internal struct GreeksResult
        {
            public bool Calculated;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
        }

        /// <summary>
        /// Returns 1 only when v is positive and x is at most v, so v=2 with x=2 gives 1 and x=3
        /// gives 0; a non-positive or NaN v gives 0.
        /// </summary>
        internal static double IndicatorValue(double v, double x)
        {
            if (!(v > 0d))
            {
                return 0d;
            }
            if (x <= v)
            {
                return 1d;
            }
            return 0d;
        }

        internal static GreeksResult CalculateGreeks(double spot, double strike, double domesticRate, double foreignRate, double time, double volatility, FXDeltaConvention deltaConvention, FXPremiumConvention premiumConvention, FXPaymentForeignDomesticEnum payment, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive)
        {
            GreeksResult result = default(GreeksResult);
            // The negated comparisons also send NaN spot or strike to this early exit.
            if (!(spot > 0d) || !(strike > 0d))
            {
                result.Calculated = true;
                return result;
            }

            // Volatility and foreign rate arrive as percentages, so 15 becomes 0.15.
            double vol = volatility * 0.01;
            double foreign = foreignRate * 0.01;
            double price = FXOptionCalcBarrier.Ⴗ((FXOptionCalcBarrier.ႭႣႠ)1, spot, strike, strike, 1d, time, domesticRate, 0d, vol);

            double delta, gamma, theta, vega, rho;
            // Its vega and theta outputs are overwritten below, while delta, gamma and rho are
            // kept.
            double fallbackPrice = BarrierOptionCalculator.BarrierOptionGreeks(spot, vol, domesticRate, foreign, time, strike, 0d, payment, knockInOut, barrierActive, out delta, out gamma, out theta, out vega, out rho, (OptionSeries)67);
            if (!(price > 0d))
            {
                price = fallbackPrice;
            }

            // Time must be positive, or the divisions in d1 and d2 yield infinities or NaN.
            double carry = domesticRate - foreign;
            double d1 = (Math.Log(spot / strike) + (carry + vol * vol * 0.5) * time) / (vol * Math.Sqrt(time));
            double d2 = (Math.Log(spot / strike) + (carry - vol * vol * 0.5) * time) / (vol * Math.Sqrt(time));

            vega = 10000d * 0.1 * spot * Math.Exp(-foreign * time) * NormalDistribution.ႰႥ(d1) * Math.Sqrt(time);

            theta = -(spot * Math.Exp(-carry * time) * NormalDistribution.ႰႥ(d1) * vol / (2d * Math.Sqrt(time)));
            theta += -carry * spot * Math.Exp(-carry * time) * NormalDistribution.ႰႷ(-d1);
            theta += carry * strike * Math.Exp(-carry * time) * NormalDistribution.ႰႷ(-d2);
            theta *= 100d;

            double premiumDelta = price / spot;
            double forward = spot * Math.Exp((domesticRate - foreign) * time);

            // Conventions not listed leave delta unchanged, and case 4 replaces it with a value
            // built from the forward-to-strike log ratio.
            switch (deltaConvention)
            {
                case (FXDeltaConvention)1:
                    delta -= premiumDelta;
                    break;
                case (FXDeltaConvention)2:
                    delta = Math.Exp(foreignRate * 0.01 * time) * delta;
                    break;
                case (FXDeltaConvention)3:
                    delta = Math.Exp(foreignRate * 0.01 * time) * (delta - premiumDelta);
                    break;
                case (FXDeltaConvention)4:
                    delta = -NormalDistribution.ႰႷ(-(Math.Log(forward / strike) / (volatility * 0.01 * Math.Sqrt(time))));
                    break;
            }

            vega *= 0.01;
            // Converts yearly theta to per calendar day, so 36.5 becomes 0.1.
            theta *= 1d / 365d;

            result.Price = price;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Theta = theta;
            result.Rho = rho * 0.01;
            result.Calculated = true;
            return result;
        }
    }

    internal static class BlackScholesMath
    {
        internal static double ComputeDrift(double v, double x, double rate)
        {
            // With v=20, x=0.05 and rate=2 this gives 0.05 - 0.02 - 0.02 = 0.01.
            double volatility = v * 0.01;
            double drift = x;
            double rateValue = rate;
            double percent = 0.01;
            return drift - rateValue * percent - volatility * volatility * 0.5;
        }

        /// <summary>
        /// Returns 0 for a non-positive x or stdDev, or when v/x is not above double.Epsilon, so
        /// the logarithm only receives a positive argument.
        /// </summary>
        internal static double ComputeNormalizedTerm(double v, double x, double drift, double stdDev, double time)
        {
            if (!(x > 0d))
            {
                return 0d;
            }
            if (!(stdDev > 0d))
            {
                return 0d;
            }
            if (!(v / x > double.Epsilon))
            {
                return 0d;
            }
            return (Math.Log(v / x) + drift * time) / stdDev;
        }
    }
}
