/*
 * Computes a digital option's premium and Greeks from two pricers and closed-form terms. The
 * premium comes from FXOptionCalcBarrier.GetPHA, and BarrierOptionCalculator.BarrierOptionGreeks
 * supplies delta, gamma and rho. It also supplies a fallback price when GetPHA's result is not
 * positive. Theta and vega are then overwritten by formulas built on d1 and d2. Delta is mapped to
 * the requested convention, including Simple, before DigitalResult is filled. DigitalPayoff is a
 * standalone step-payoff test.
 */
using System;
using DataFeed;
using elbeRen;
using elbeRen.FX.Barrier;

namespace OptionPricing {
    internal static class DigitalGreeksCalculator {
        #region Internal methods
        /// <summary>
        /// Returns 1 when strike is positive and spot is at or above it. For example, strike 1.10
        /// with spot 1.10 gives 1, and spot 1.09 gives 0.
        /// </summary>
        internal static double DigitalPayoff(double strike, double spot) {
            if(!(strike > 0)) {
                return 0d;
            }
            if(spot >= strike) {
                return 1d;
            }
            return 0d;
        }

        internal static DigitalResult ComputeDigitalGreeks(
            double spot
            , double strike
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
            var result = new DigitalResult();

            // A spot or strike that is not positive returns IsComplete with all values zero, so
            // the later divisions by spot and logs of spot/strike are never reached.
            if(!(spot > 0)) {
                result.IsComplete = true;
                return result;
            }
            if(!(strike > 0)) {
                result.IsComplete = true;
                return result;
            }

            double vol = volatility * 0.01;
            double rf = foreignRate * 0.01;
            // The strike is passed in both the strike and the barrier positions. The foreign-rate
            // slot receives 0 instead of rf.
            double price = FXOptionCalcBarrier.GetPHA(
                FXOptionCalcBarrier.OptionTypeEnum.CallDownIn
                , spot
                , strike
                , strike
                , 1d
                , timeToExpiry
                , domesticRate
                , 0d
                , vol
            );

            double delta, gamma, vega, theta, rho;
            // The barriers are set to 0 below and the strike above. Only delta, gamma and rho from
            // this call reach the result, because theta and vega are replaced below.
            double greeksPrice = BarrierOptionCalculator.BarrierOptionGreeks(
                spot
                , vol
                , domesticRate
                , rf
                , timeToExpiry
                , 0d
                , strike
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

            // When GetPHA returns zero, a negative value or NaN, the Greeks pricer's value becomes
            // the premium.
            if(!(price > 0)) {
                price = greeksPrice;
            }

            double carry = domesticRate - rf;
            // The carry mixes an unscaled domesticRate with a percent-converted rf. Both d1 and d2
            // divide by vol·√T, so vol and timeToExpiry must be positive for finite values.
            double d1 = (Math.Log(spot / strike) + (carry + vol * vol * 0.5) * timeToExpiry) / (vol * Math.Sqrt(timeToExpiry));
            double d2 = (Math.Log(spot / strike) + (carry - vol * vol * 0.5) * timeToExpiry) / (vol * Math.Sqrt(timeToExpiry));

            // This replaces the theta from BarrierOptionGreeks, using the normal density at d1
            // scaled by 10000·vol·0.1·spot·exp(−carry·T)·√T.
            theta = 10000d * vol * 0.1 * spot * Math.Exp(-carry * timeToExpiry) * NormalDistribution.Pdf(d1) * Math.Sqrt(timeToExpiry);
            vega = -(spot * Math.Exp(-carry * timeToExpiry) * NormalDistribution.Pdf(d1) * vol / (2d * Math.Sqrt(timeToExpiry)));
            // Vega is assembled from three terms, a density term and carry terms on N(d1) and
            // N(d2). It is multiplied by 100 and later by a fixed factor.
            vega -= -carry * spot * Math.Exp(-carry * timeToExpiry) * NormalDistribution.Cdf(d1);
            vega -= carry * strike * Math.Exp(-carry * timeToExpiry) * NormalDistribution.Cdf(d2);
            vega *= 100d;

            double premiumPerSpot = price / spot;
            double forward = spot * Math.Exp((domesticRate - rf) * timeToExpiry);
            double premium = price;

            switch(deltaConvention) {
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumPerSpot;
                    break;
                case FXDeltaConvention.Forward:
                    delta = Math.Exp(foreignRate * 0.01 * timeToExpiry) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = Math.Exp(foreignRate * 0.01 * timeToExpiry) * (delta - premiumPerSpot);
                    break;
                case FXDeltaConvention.Simple:
                    // Simple delta ignores the pricer's delta and takes N(ln(F/K)/(σ√T)). When the
                    // forward equals the strike, the log is 0 and delta is 0.5.
                    delta = NormalDistribution.Cdf(Math.Log(forward / strike) / (volatility * 0.01 * Math.Sqrt(timeToExpiry)));
                    break;
                default:
                    break;
            }

            theta *= 0.01;
            vega *= 0.0027397260273972603;
            result.Premium = premium;

            // Unlike the barrier pricers, delta and gamma are stored without multiplying by spot.
            result.Delta = delta;
            result.Gamma = gamma;
            result.Theta = theta;
            result.Vega = vega;
            result.Rho = rho * 0.01;
            result.IsComplete = true;
            return result;
        }
        #endregion Internal methods

        internal struct DigitalResult {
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
