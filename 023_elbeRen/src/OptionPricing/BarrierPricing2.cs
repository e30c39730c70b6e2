/*
 * Prices a down-barrier call and fills a record with its price and Greeks, converted into the
 * requested FX quoting convention. CallPayoff gives the value at expiry. ComputeBarrierGreeks
 * builds the premium from Black-Scholes puts and a reflected-spot call. It takes the first-order
 * Greeks from OptionGreeksCalculator and the higher-order ones from the reflected call, rescaled
 * to the premium. Two small generic helpers pass byte arrays to and from binary streams.
 */
using System;
using System.IO;
using System.Security;
using DataFeed;
using elbeRen;
using static System.Math;
using PriceExtensions = calneVo.Extensions;


namespace OptionPricing
{

    internal static partial class BarrierPricing2
    {
        #region Payoffs
                
        /// <summary>
        /// With no valid lower barrier the payoff is the plain call intrinsic value. Otherwise the
        /// payoff is zero whenever the expiry price is above the barrier. For example, with barrier
        /// 90 and strike 80, an expiry price of 85 pays 5 and an expiry price of 95 pays 0.
        /// </summary>
        internal static double CallPayoff(double lowerBarrier, double strike, double underlyingPriceAtExpiry)
        {
            if (!PriceExtensions.IsValidPrice(lowerBarrier))
                return Max(underlyingPriceAtExpiry - strike, 0d);
            if (underlyingPriceAtExpiry > lowerBarrier)
                return 0d;
            return Max(underlyingPriceAtExpiry - strike, 0d);
        }        
        #endregion

        #region Calculations
                
        internal static GreekResult ComputeBarrierGreeks(
            double underlyingPrice, double strike, double barrierLower, double timeToExpiry, 
            double volatility, double LLRiskFreeRate, double foreignRiskFreeRate,
            FXPremiumConvention fxPremiumConvention, FXDeltaConvention fxDeltaConvention,
            double barrierRebate, BarrierKnockInOutEnum barrierType, BarrierActiveEnum barrierActive, bool useSimulatedGreeks)
        {                        
            var payoff = default(GreekResult);
            // An invalid spot, strike or barrier returns the default record, with IsValid false
            // and every figure zero.
            if (!PriceExtensions.IsValidPrice(underlyingPrice) || !PriceExtensions.IsValidPrice(strike) || !PriceExtensions.IsValidPrice(barrierLower))
            {
                payoff.IsValid = false;
                return payoff;
            }

            // Volatility and the foreign rate arrive in percent and are scaled to fractions, while
            // LLRiskFreeRate is used exactly as passed.
            var gs = volatility * 0.01;
            if (!PriceExtensions.IsValidPrice(gs))
            {
                payoff.IsValid = false;
                return payoff;
            }

            var foreignRate = foreignRiskFreeRate * 0.01;
            // The reflected term is struck at the larger of barrier and strike.
            var reflectedStrike = Max(barrierLower, strike);
            
            var directPart = 0d;
            var drift = OptionPricer2.DriftTerm(volatility, LLRiskFreeRate, foreignRate);
            var sigmaSqrtT = gs * Sqrt(timeToExpiry);
            var discount = Exp(-LLRiskFreeRate * timeToExpiry);

            // When the barrier sits above the strike, directPart adds the vanilla put at the
            // strike minus the put at the barrier. It also adds the strike-to-barrier gap,
            // discounted and weighted by N of minus the PriceBinaryCall value.
            if (barrierLower > strike)
            {
                var vanillaPut = BlackScholesPricing.PutPrice(underlyingPrice, strike, timeToExpiry, LLRiskFreeRate, foreignRate, gs);
                var barrierPut = BlackScholesPricing.PutPrice(underlyingPrice, barrierLower, timeToExpiry, LLRiskFreeRate, foreignRate, gs);
                directPart = vanillaPut - barrierPut + (barrierLower - strike) * discount *
                    NormalDistribution.NormalCumulativeDistribution(-OptionPricer2.PriceBinaryCall(underlyingPrice, barrierLower, drift, sigmaSqrtT, timeToExpiry));
            }

            // The spot is reflected through the barrier to barrier squared over spot. For example,
            // barrier 90 and spot 100 give a ratio of 0.9 and a reflected spot of 81. lambda then
            // weights the reflected call by ratio^(2·drift/σ²).
            var barrierRatio = barrierLower / underlyingPrice;
            var reflectedSpot = barrierLower * barrierRatio;
            var lambda = Pow(barrierRatio, 2d * drift / (gs * gs));
            // Only the price and the second- and higher-order outputs of the reflected call are
            // kept, because the first-order Greeks come from OptionGreeksCalculator below.
            BlackScholesPricing.ComputeCallRisk(reflectedSpot, reflectedStrike, timeToExpiry, LLRiskFreeRate, foreignRate, gs,
                out var reflectedPrice, out _, out _, out _, out _, out _,
                out var vanna, out var charm, out var speed, out var zomma, out var color, out var veta, out var vomma, out var ultima);
            var reflectedCall = reflectedPrice + (reflectedStrike - strike) * discount *
                NormalDistribution.NormalCumulativeDistribution(OptionPricer2.PriceBinaryCall(reflectedSpot, reflectedStrike, drift, sigmaSqrtT, timeToExpiry));
            var premium = lambda * reflectedCall;

            premium += directPart;
            // premium/reflectedPrice rescales the reflected call's higher-order Greeks to the full
            // premium, and falls back to 1 when reflectedPrice is not a valid price.
            var greekScale = PriceExtensions.IsValidPrice(reflectedPrice) ? premium / reflectedPrice : 1d;

            var price = 0d;
            var premiumPercentForeign = premium / underlyingPrice;
            var forward = underlyingPrice * Exp((LLRiskFreeRate - foreignRate) * timeToExpiry);

            // Percent-foreign divides the premium by spot, percent-domestic divides it by strike,
            // and pips-foreign divides it by spot times strike. Any other convention keeps the raw
            // premium.
            switch (fxPremiumConvention)
            {
                case FXPremiumConvention.PercentForeign:
                    price = premiumPercentForeign;
                    break;
                case FXPremiumConvention.PercentDomestic:
                    price = premium / strike;
                    break;
                case FXPremiumConvention.PipsForeign:
                    price = premium / (underlyingPrice * strike);
                    break;
                default:
                    price = premium;
                    break;
            }

            // Delta, gamma, theta, vega and rho come from the general knock-in/out routine, which
            // is called with the caller's barrier type and activity and an upper barrier of 0.
            OptionGreeksCalculator.BarrierKnockInOutSeriesPrice(underlyingPrice, gs, LLRiskFreeRate, foreignRate, timeToExpiry,
                strike, barrierLower, 0d, barrierRebate, OptionSeries.European, barrierType, barrierActive,
                out var delta, out var gamma, out var theta, out var vega, out var rho);

            // Rescales vega and rho to one percentage point and theta to one calendar day.
            vega *= 0.01;
            theta *= 1d / 365d;
            rho *= 0.01;

            // The Greeks are divided by the same denominator as the premium so they share the
            // price's units. Conventions not listed leave them unscaled.
            switch (fxPremiumConvention)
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

            // The premium-adjusted variants subtract the percent-foreign premium, and the forward
            // variants multiply by exp(rf·T). Simple replaces the delta with N(ln(F/K)/(σ√T)),
            // which uses neither the barrier nor the routine's delta. Any other convention keeps
            // the routine's delta.
            switch (fxDeltaConvention)
            {
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumPercentForeign;
                    break;
                case FXDeltaConvention.Forward:
                    delta = Exp(foreignRate * timeToExpiry) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = Exp(foreignRate * timeToExpiry) * (delta - premiumPercentForeign);
                    break;
                case FXDeltaConvention.Simple:
                    delta = NormalDistribution.NormalCumulativeDistribution(Log(forward / strike) / (gs * Sqrt(timeToExpiry)));
                    break;
            }

            // Gamma, theta, vega and rho go in unscaled because they already price the barrier.
            // Only the reflected-call Greeks are multiplied by greekScale.
            payoff.Price = price;
            payoff.Delta = delta;
            payoff.Gamma = gamma;
            payoff.Theta = theta;

            payoff.Vega = vega;
            payoff.Rho = rho;
            payoff.Vanna = vanna * greekScale;
            payoff.Charm = charm * greekScale;
            payoff.Speed = speed * greekScale;

            payoff.Zomma = zomma * greekScale;
            payoff.Color = color * greekScale;

            payoff.Veta = veta * greekScale;
            payoff.Vomma = vomma * greekScale;

            payoff.Ultima = ultima * greekScale;
            payoff.IsValid = true;
            return payoff;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// BinaryReader.ReadBytes can return fewer than count bytes at the end of the stream, so
        /// callers should check the array length.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteBytes<T>(T bw, byte[] bytes) where T : BinaryWriter
        {
            bw.Write(bytes);
        }

        [SecuritySafeCritical]
        internal static byte[] ReadBytes<T>(T br, int count) where T : BinaryReader
        {
            return br.ReadBytes(count);
        }
        #endregion

        /// <summary>
        /// A mutable value record whose default instance, with IsValid false and every figure zero,
        /// is what the invalid-input paths return.
        /// </summary>
        internal struct GreekResult
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
            public double Vanna;
            public double Charm;
            public double Speed;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        }
    }
}
