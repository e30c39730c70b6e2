/*
 * Gives a 0/1 payoff for a spot against a strike, and Greeks built from a call priced by
 * BarrierOptionCalculator.ForeignDomesticPrice. CalculateDigitalGreeks converts percent inputs to
 * fractions before that call. It then adjusts the call's delta by the FX delta convention and
 * rescales vega, theta and rho before filling a DigitalGreekResult. SeriesState holds a lower and
 * an upper level.
 */
using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
    internal static class FxDigitalPricing
    {
        /// <summary>
        /// Returns 0 when the Ⴃ check on spot fails, otherwise 1 when strike is at or above spot;
        /// spot 1.1 with strike 1.2 gives 1, while spot 1.3 gives 0.
        /// </summary>
        internal static double DigitalPayoff(double spot, double strike)
        {
            double level = spot;
            if (!elbeRen.OptionCalcAbstractCall.Ⴃ(level, 80, 64))
            {
                return 0d;
            }
            if (strike >= level)
            {
                return 1d;
            }
            return 0d;
        }

        internal static DigitalGreekResult CalculateDigitalGreeks(
            double spot,
            double strike,
            double domesticRate,
            double foreignRatePercent,
            double time,
            double volatilityPercent,
            DataFeed.FXDeltaConvention deltaConvention,
            DataFeed.FXPremiumConvention premiumConvention,
            elbeRen.FXPaymentForeignDomesticEnum paymentCurrency)
        {
            double delta, gamma, theta, vega, rho, premiumPerSpot, forward, price;
            DigitalGreekResult result = default;
            double underlying = spot;
            // Either input failing the Ⴃ check returns a zeroed result marked Ready.
            if (!elbeRen.OptionCalcAbstractCall.Ⴃ(underlying, 402, 386)
                || !elbeRen.OptionCalcAbstractCall.Ⴃ(strike, 118, 102))
            {
                result.Ready = true;
                return result;
            }
            // Volatility and the foreign rate are divided by 100 here while domesticRate is passed
            // as given; the out values become the starting Greeks.
            double vanillaPrice = BarrierOptionCalculator.ForeignDomesticPrice(underlying, volatilityPercent * 1e-2, domesticRate, foreignRatePercent * 1e-2, time, strike,
                DataFeed.OptionSeries.Call, paymentCurrency, out delta, out gamma, out theta, out vega, out rho);
            premiumPerSpot = vanillaPrice / underlying;
            // forward is read only by the FullOneTailCallDelta case.
            forward = underlying * FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((domesticRate - foreignRatePercent * 1e-2) * time, 389, 426);
            price = vanillaPrice;
            // NotApplicable and unlisted conventions keep the call's delta; MidCallDelta subtracts
            // premiumPerSpot before scaling, whereas VanillaIncludingPremiumMinus scales the
            // unadjusted delta.
            switch (deltaConvention)
            {
                case DataFeed.FXDeltaConvention.VanillaIncludingPremium:
                    delta -= premiumPerSpot;
                    break;
                case DataFeed.FXDeltaConvention.VanillaIncludingPremiumMinus:
                    delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(foreignRatePercent * 1e-2 * time, 522, 549) * delta;
                    break;
                case DataFeed.FXDeltaConvention.MidCallDelta:
                    delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(foreignRatePercent * 1e-2 * time, 423, 392) * (delta - premiumPerSpot);
                    break;
                case DataFeed.FXDeltaConvention.FullOneTailCallDelta:
                    delta = NormalDistribution.ႰႷ(FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(forward / strike, 265, 313) /
                                                  (volatilityPercent * 1e-2 * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time, 87, 20)));
                    break;
            }
            // Vega and theta are scaled before being stored, and rho is scaled while being stored.
            vega *= 1e-2;
            theta *= 27397260273972603e-19;
            result.Price = price;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Theta = vega;
            result.Vega = theta;
            result.Rho = rho * 1e-2;
            result.Ready = true;
            return result;
        }

        internal sealed class SeriesState
        {
            internal double Lower;
            internal double Upper;
        }

        internal struct DigitalGreekResult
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
