/*
 * Prices a European FX barrier option and derives its greeks. ComputeBarrierRisk calls
 * BarrierOptionCalculator.BarrierOptionGreeks, adjusts the returned delta for the chosen delta
 * convention, rescales the other greeks, and packs everything into a BarrierRiskResult.
 * DownInIndicator separately reports whether spot sits at or outside either barrier.
 */
using System;
using DataFeed;
using elbeRen;
using elbeRen.FX.Barrier.European;

namespace OptionPricing {
    internal static class BarrierRiskCalculator {
        #region Internal methods
        /// <summary>
        /// Returns 1 when spot is at or beyond either barrier, for example lower 1.05, upper 1.15,
        /// spot 1.03; spot 1.10 gives 0. A barrier that is zero, negative or NaN makes the result 0
        /// before spot is checked.
        /// </summary>
        internal static double DownInIndicator(double lowerBarrier, double upperBarrier, double spot) {
            if(!(upperBarrier > 0)) {
                return 0d;
            }
            if(!(lowerBarrier > 0)) {
                return 0d;
            }
            if(spot <= lowerBarrier) {
                return 1d;
            }
            if(spot >= upperBarrier) {
                return 1d;
            }
            return 0d;
        }

        internal static BarrierRiskResult ComputeBarrierRisk(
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
            var result = new BarrierRiskResult();

            // Checking spot here also guards the later premium/spot division. The early result has
            // every value at zero but is still marked done.
            if(!(spot > 0)) {
                result.IsDone = true;
                return result;
            }

            double delta, gamma, vega, theta, rho;
            // Volatility and the foreign rate are divided by 100 before the call.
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
                , out theta
                , out vega
                , out rho
                , OptionSeries.UnderlierPrice
            );
            double premiumPerSpot = premium / spot;

            switch(deltaConvention) {
                // Premium-adjusted delta subtracts the premium expressed per unit of spot.
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumPerSpot;
                    break;
                case FXDeltaConvention.Forward:
                    // Forward delta scales by exp(rf*T); for example rf 2 and T 1 give a factor
                    // e^0.02 ≈ 1.0202.
                    delta = Math.Exp(foreignRate * 0.01 * timeToExpiry) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = Math.Exp(foreignRate * 0.01 * timeToExpiry) * (delta - premiumPerSpot);
                    break;
                default:
                    break;
            }

            vega *= 0.01;
            // The factor equals 1/365 and turns annual theta into a per-day figure.
            theta *= 0.0027397260273972603;
            result.Premium = premium;

            result.Delta = delta * spot;
            result.Gamma = gamma * spot;
            result.Theta = theta;
            result.Vega = vega;
            result.Rho = rho * 0.01;
            result.IsDone = true;
            return result;
        }
        #endregion Internal methods

        internal sealed class PutBarrierPair {
            internal FXOptionCalcBarrierEuropeanPutDownOut PutDownOut;
            internal FXOptionCalcBarrierEuropeanPutUpOut PutUpOut;

            internal PutBarrierPair() {
            }
        }

        /// <summary>
        /// Both return paths in ComputeBarrierRisk set IsDone to true.
        /// </summary>
        internal struct BarrierRiskResult {
            public bool IsDone;
            public double Premium;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
        }
    }
}
