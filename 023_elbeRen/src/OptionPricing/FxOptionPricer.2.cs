/*
 * Prices an FX call option with a barrier above the strike and returns its price and risk figures
 * in one result record. The price comes from a closed-form expression built from vanilla call
 * values at the spot and at the reflected spot barrier²/spot. First-order Greeks come separately
 * from BarrierOptionCalculator. Price, theta, vega and rho are then rescaled to the requested
 * premium quote, and delta to the requested delta convention.
 */
using System;

namespace OptionPricing
{
    internal static class FxOptionPricer
    {
        /// <summary>
        /// Expiry payoff of a call that pays nothing once spot is above a positive barrier; a
        /// barrier of zero or less means a plain call. With strike 1.10 and barrier 1.20, spot 1.15
        /// pays 0.05 and spot 1.25 pays 0.
        /// </summary>
        internal static double CallPayoff(double barrier, double strike, double spot)
        {
            bool hasBarrier = barrier > 0.0;
            if (!hasBarrier)
            {
                return Math.Max(spot - strike, 0.0);
            }
            if (spot <= barrier)
            {
                return Math.Max(spot - strike, 0.0);
            }
            return 0.0;
        }

        internal static FxOptionPricer.GreeksResult CalculateFxGreeks(double spot, double strike, double barrier, double time, double volatility, double domesticRate, double foreignRate, DataFeed.FXPremiumConvention premiumConvention, DataFeed.FXDeltaConvention deltaConvention, double rebate, elbeRen.BarrierKnockInOutEnum knockInOut, elbeRen.BarrierActiveEnum barrierActive, bool useForeignCurrency)
        {
            // A default struct has IsValid false and every figure zero, so the early invalid
            // returns need only clear the flag.
            FxOptionPricer.GreeksResult result = default(FxOptionPricer.GreeksResult);
            // Written as !(x > 0) so NaN inputs are rejected along with zero and negative ones.
            if (!(spot > 0.0) || !(strike > 0.0) || !(barrier > 0.0))
            {
                result.IsValid = false;
                return result;
            }
            // With the barrier at or below the strike, the payoff is zero at every terminal spot
            // under the CallPayoff rule, so all figures are zero and the result is still valid.
            bool flag = barrier <= strike;
            if (flag)
            {
                result.Price = 0.0;
                result.Delta = 0.0;
                result.Gamma = 0.0;
                result.Vega = 0.0;
                result.Theta = 0.0;
                result.Rho = 0.0;
                result.Vanna = 0.0;
                result.Volga = 0.0;
                result.Charm = 0.0;
                result.Speed = 0.0;
                result.Color = 0.0;
                result.Zomma = 0.0;
                result.Ultima = 0.0;
                result.Veta = 0.0;
                result.IsValid = true;
                return result;
            }
            // Volatility arrives in percent, so 12 becomes 0.12; a zero, negative or NaN result is
            // invalid.
            double vol = volatility * 0.01;
            if (!(vol > 0.0))
            {
                result.IsValid = false;
                return result;
            }
            double foreign = foreignRate * 0.01;
            double drift = BlackScholesMath.ComputeDrift(volatility, domesticRate, foreignRate);
            double volSqrtTime = vol * Math.Sqrt(time);
            double discount = Math.Exp(-domesticRate * time);
            // reflectedSpot equals barrier²/spot; with spot 1.10 and barrier 1.21, ratio is 1.1
            // and reflectedSpot is 1.331.
            double ratio = barrier / spot;
            double reflectedSpot = barrier * ratio;
            double reflectionFactor = Math.Pow(ratio, 2.0 * drift / (vol * vol));
            double callAtStrike = OptionPricer3.ComputeCallValue(spot, strike, time, domesticRate, foreign, vol);
            double callAtBarrier = OptionPricer3.ComputeCallValue(spot, barrier, time, domesticRate, foreign, vol);
            double reflectedCallAtBarrier = OptionPricer3.ComputeCallValue(reflectedSpot, barrier, time, domesticRate, foreign, vol);
            OptionPricer3.ComputeCallGreeksExtended(reflectedSpot, strike, time, domesticRate, foreign, vol, out double reflectedCallAtStrike, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
            // The first three terms are the call at strike, minus the call at barrier, minus a
            // digital term sized by (barrier − strike). The same three terms are evaluated at
            // reflectedSpot, with the normalized term's first two arguments swapped, and
            // subtracted after scaling by reflectionFactor.
            double value = callAtStrike - callAtBarrier - (barrier - strike) * discount * NormalDistribution.Cdf(BlackScholesMath.ComputeNormalizedTerm(spot, barrier, drift, volSqrtTime, time)) - reflectionFactor * (reflectedCallAtStrike - reflectedCallAtBarrier - (barrier - strike) * discount * NormalDistribution.Cdf(BlackScholesMath.ComputeNormalizedTerm(barrier, spot, drift, volSqrtTime, time)));
            double premium;
            // This is the value per unit of spot whatever the premium convention, because the
            // premium-adjusted deltas below subtract it directly.
            double premiumPerSpot = value / spot;
            double forward = spot * Math.Exp((domesticRate - foreign) * time);
            // Any convention not listed leaves the raw value as the price.
            switch (premiumConvention)
            {
                case DataFeed.FXPremiumConvention.per_base_currenxy:
                    premium = premiumPerSpot;
                    break;
                case DataFeed.FXPremiumConvention.percentage_counter_currency:
                    premium = value / strike;
                    break;
                case DataFeed.FXPremiumConvention.pips:
                    premium = value / (spot * strike);
                    break;
                default:
                    premium = value;
                    break;
            }
            BarrierOptionCalculator.BarrierOptionDelta(spot, vol, domesticRate, foreign, time, strike, 0.0, barrier, rebate, DataFeed.OptionSeries.Call, knockInOut, barrierActive, out double delta, out double gamma, out double theta, out double vega, out double rho);
            // Theta becomes per calendar day (divided by 365), and vega and rho become per one
            // percentage point.
            theta *= 0.0027397260273972603;
            vega *= 0.01;
            rho *= 0.01;
            // These three figures are divided by the same quantity as the price; delta and gamma
            // are not rescaled, and the default case leaves all three as they are.
            switch (premiumConvention)
            {
                case DataFeed.FXPremiumConvention.per_base_currenxy:
                    theta /= spot;
                    vega /= spot;
                    rho /= spot;
                    break;
                case DataFeed.FXPremiumConvention.percentage_counter_currency:
                    theta /= strike;
                    vega /= strike;
                    rho /= strike;
                    break;
                case DataFeed.FXPremiumConvention.pips:
                    theta /= spot * strike;
                    vega /= spot * strike;
                    rho /= spot * strike;
                    break;
            }
            // Forward conventions scale by exp(foreign·time); the premium-adjusted ones subtract
            // the per-spot premium first. Spot delta stays as the calculator returned it.
            switch (deltaConvention)
            {
                case DataFeed.FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumPerSpot;
                    break;
                case DataFeed.FXDeltaConvention.Forward:
                    delta = Math.Exp(foreign * time) * delta;
                    break;
                case DataFeed.FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = Math.Exp(foreign * time) * (delta - premiumPerSpot);
                    break;
                case DataFeed.FXDeltaConvention.Simple:
                    // Replaces delta with the normal probability of
                    // ln(forward/strike)/(vol·√time); a time of zero makes that argument infinite,
                    // or NaN when forward equals strike.
                    delta = NormalDistribution.CumulativeProbability(Math.Log(forward / strike) / (vol * Math.Sqrt(time)));
                    break;
            }
            result.Price = premium;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Theta = theta;
            result.Rho = rho;
            // Second- and higher-order Greeks are not computed here and are always returned as
            // zero.
            result.Vanna = 0.0;
            result.Volga = 0.0;
            result.Charm = 0.0;
            result.Speed = 0.0;
            result.Color = 0.0;
            result.Zomma = 0.0;
            result.Ultima = 0.0;
            result.Veta = 0.0;
            result.IsValid = true;
            return result;
        }

        /// <summary>
        /// Holds the outcome of CalculateFxGreeks; figures are meaningful only when IsValid is
        /// true.
        /// </summary>
        internal struct GreeksResult
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double Rho;
            public double Vanna;
            public double Volga;
            public double Charm;
            public double Speed;
            public double Color;
            public double Zomma;
            public double Ultima;
            public double Veta;
        }
    }
}
