/*
 * Prices a two-barrier FX option and its Greeks, or reports a zero result when the spot lies
 * outside the barrier corridor. The inputs are checked first, and then
 * BarrierOptionCalculator.BarrierOptionGreeks is called with volatility and the foreign rate
 * converted from percent. Its delta is then adjusted to the requested delta convention, and the
 * Greeks are rescaled into BarrierResult. BarrierIndicator is a separate corridor test that shares
 * no state with the pricing path.
 */
using System;
using DataFeed;
using elbeRen;

namespace OptionPricing {
    internal static class BarrierPricer {
        #region Internal methods
        /// <summary>
        /// Returns 1 only when both barriers are positive and spot lies inside the closed range
        /// [lowerBarrier, upperBarrier], otherwise 0. For example, with lower 1.0, upper 1.2 and
        /// spot 1.2 it returns 1, but with lower 0 it returns 0 for every spot.
        /// </summary>
        internal static double BarrierIndicator(double lowerBarrier, double upperBarrier, double spot) {
            if(!(upperBarrier > 0)) {
                return 0d;
            }
            if(!(lowerBarrier > 0)) {
                return 0d;
            }
            if(spot >= lowerBarrier && spot <= upperBarrier) {
                return 1d;
            }
            return 0d;
        }

        /// <summary>
        /// premiumConvention is accepted here, but the result depends only on deltaConvention among
        /// the two conventions.
        /// </summary>
        internal static BarrierResult ComputeBarrierResult(
            double spot
            , double lowerBarrier
            , double upperBarrier
            , double domesticRate
            , double foreignRate
            , double timeToExpiry
            , double volatility
            , FXDeltaConvention deltaConvention
            , FXPremiumConvention premiumConvention
            , FXPaymentForeignDomesticEnum paymentFD
            , BarrierKnockInOutEnum knock
            , BarrierActiveEnum barrierActive
        ) {
            var result = new BarrierResult();

            // A spot that is not positive, NaN included, returns only IsValid set. All values stay
            // zero and IsComplete stays false, so callers can tell a skipped price from a computed
            // one.
            if(!(spot > 0)) {
                result.IsValid = true;
                return result;
            }

            // This corridor test does not require positive barriers, unlike BarrierIndicator. A
            // spot below lower or above upper gives an all-zero result marked valid but not
            // complete.
            if(spot < lowerBarrier || spot > upperBarrier) {
                result.Premium = 0d;
                result.Delta = 0d;
                result.Gamma = 0d;
                result.Theta = 0d;
                result.Vega = 0d;
                result.Rho = 0d;
                result.IsValid = true;
                result.IsComplete = false;
                return result;
            }

            double delta, gamma, vega, theta, rho;
            // Volatility and foreignRate are divided by 100 here, while domesticRate is passed as
            // given.
            double premium = BarrierOptionCalculator.BarrierOptionGreeks(
                spot
                , volatility * 0.01
                , domesticRate
                , foreignRate * 0.01
                , timeToExpiry
                , lowerBarrier
                , upperBarrier
                , paymentFD
                , knock
                , barrierActive
                , out delta
                , out gamma
                , out vega
                , out theta
                , out rho
                , OptionSeries.UnderlierPrice
            );
            // This is the premium in units of the underlying, which the premium-adjusted
            // conventions subtract from delta.
            double premiumPerSpot = premium / spot;

            switch(deltaConvention) {
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumPerSpot;
                    break;
                case FXDeltaConvention.Forward:
                    // The forward conventions scale delta by exp(rf·T). For example, foreignRate 2
                    // and T 0.5 give exp(0.01), which is about 1.01005.
                    delta = Math.Exp(foreignRate * 0.01 * timeToExpiry) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = Math.Exp(foreignRate * 0.01 * timeToExpiry) * (delta - premiumPerSpot);
                    break;
                default:
                    break;
            }

            // Theta and rho are both scaled by 0.01, and vega is scaled by a fixed factor, before
            // they are stored.
            theta *= 0.01;
            vega *= 0.0027397260273972603;
            result.Premium = premium;

            // Delta and gamma are returned multiplied by spot, not as raw sensitivities.
            result.Delta = delta * spot;
            result.Gamma = gamma * spot;
            result.Theta = theta;
            result.Vega = vega;
            result.Rho = rho * 0.01;
            result.IsValid = true;
            result.IsComplete = true;
            return result;
        }
        #endregion Internal methods

        /// <summary>
        /// IsValid marks that the inputs were handled, and IsComplete marks that a real pricing run
        /// filled the numbers.
        /// </summary>
        internal struct BarrierResult {
            public bool IsValid;
            public bool IsComplete;
            public double Premium;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
        }
    }
}
