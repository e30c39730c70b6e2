/*
 * Prices an up-and-out digital with FXOptionCalcBarrier at the given barrier and prices a put
 * through BarrierOptionCalculator.ForeignDomesticPrice. The put supplies every Greek, and also the
 * price when the digital result fails the Ⴃ check. Delta is then adjusted by the FX delta
 * convention, and vega, theta and rho are rescaled as in the digital pricing. RangePayoff is the
 * mirror test of DigitalPayoff: it pays 1 when strike is at or below spot.
 */
using elbeRen.FX.Barrier;
using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
    internal static class FxRangePricing
    {
        /// <summary>
        /// Returns 0 when the Ⴃ check on spot fails, otherwise 1 when strike is at or below spot;
        /// spot 1.3 with strike 1.2 gives 1.
        /// </summary>
        internal static double RangePayoff(double spot, double strike)
        {
            double level = spot;
            if (!elbeRen.OptionCalcAbstractCall.Ⴃ(level, 474, 458))
            {
                return 0d;
            }
            if (strike <= level)
            {
                return 1d;
            }
            return 0d;
        }

        internal static RangeGreekResult CalculateRangeGreeks(
            double spot,
            double strike,
            double domesticRate,
            double foreignRatePercent,
            double time,
            double volatilityPercent,
            DataFeed.FXDeltaConvention deltaConvention,
            DataFeed.FXPremiumConvention premiumConvention,
            elbeRen.FXPaymentForeignDomesticEnum paymentCurrency,
            double barrier)
        {
            double t,
                   rf,
                   drift,
                   sigma,
                   price,
                   vanillaPrice,
                   delta,
                   gamma,
                   theta,
                   vega,
                   rho,
                   premiumPerSpot,
                   forward,
                   resultPrice;
            RangeGreekResult result = default;
            double underlying = spot;
            // Either input failing the Ⴃ check returns a zeroed result marked Ready before any
            // pricing is attempted.
            if (!elbeRen.OptionCalcAbstractCall.Ⴃ(underlying, 948, 932)
                || !elbeRen.OptionCalcAbstractCall.Ⴃ(strike, 160, 176))
            {
                result.Ready = true;
                return result;
            }
            t = time;
            rf = foreignRatePercent * 1e-2;
            // drift is domestic minus foreign rate; with domesticRate 0.03 and foreignRatePercent
            // 2 it is 0.03 - 0.02 = 0.01.
            drift = domesticRate - rf;
            sigma = volatilityPercent * 1e-2;
            // The barrier enters only here, so the Greeks taken from the put below do not depend
            // on it.
            price = FXOptionCalcBarrier.Ⴗ(FXOptionCalcBarrier.ႭႣႠ.UpOutDigital, underlying, strike, barrier, 1d, t, drift, 0d, sigma);
            vanillaPrice = BarrierOptionCalculator.ForeignDomesticPrice(underlying, sigma, domesticRate, rf, t, strike,
                DataFeed.OptionSeries.Put, paymentCurrency, out delta, out gamma, out theta, out vega, out rho);
            // When the barrier price fails the Ⴃ check the put price replaces it, and
            // premiumPerSpot and the reported price then follow that replacement.
            if (!elbeRen.OptionCalcAbstractCall.Ⴃ(price, 543, 527))
            {
                price = vanillaPrice;
            }
            premiumPerSpot = price / underlying;
            forward = underlying * FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((domesticRate - rf) * t, 44, 3);
            resultPrice = price;
            switch (deltaConvention)
            {
                case DataFeed.FXDeltaConvention.VanillaIncludingPremium:
                    delta -= premiumPerSpot;
                    break;
                case DataFeed.FXDeltaConvention.VanillaIncludingPremiumMinus:
                    delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rf * t, 566, 537) * delta;
                    break;
                case DataFeed.FXDeltaConvention.MidCallDelta:
                    delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(rf * t, 525, 546) * (delta - premiumPerSpot);
                    break;
                // Unlike the digital version, this takes the negative of ႰႷ at the negated
                // log-moneyness term.
                case DataFeed.FXDeltaConvention.FullOneTailCallDelta:
                    delta = -NormalDistribution.ႰႷ(-(FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(forward / strike, 517, 565) /
                                                    (volatilityPercent * 1e-2 * FXOptionCalcVanillaBlackScholesCall.Ⴃ(t, 670, 733))));
                    break;
            }
            // The same scaling as in the digital pricing: vega by 1e-2, theta by the shared
            // constant, and rho by 1e-2 when stored.
            vega *= 1e-2;
            theta *= 27397260273972603e-19;
            result.Price = resultPrice;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Theta = vega;
            result.Vega = theta;
            result.Rho = rho * 1e-2;
            result.Ready = true;
            return result;
        }

        internal struct RangeGreekResult
        {
            public bool Ready;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
        }
    }
}
