/*
 * Computes a windowed barrier option value with its sensitivities, and a simple barrier payoff.
 * ComputeGreeks validates inputs and converts the volatility and foreign rate. It prices to the
 * window end and to the window start through OptionPricer2 and takes the difference as the value.
 * That value is restated in the requested premium convention and stored in Speed. OptionPricer2
 * then fills four sensitivities, the first adjusted for the delta convention, and GreeksResult
 * carries everything back.
 */
using System;
using System.Security;
using elbeRen;

namespace OptionPricing
{
    internal static class BarrierMath2
    {
        internal static double CallPayoff(double barrier, double strike, double spot, bool barrierActive = true)
        {
            // The non-short-circuit & runs IsValidInput even when barrierActive is false; either
            // failing yields a zero payoff.
            if (!(BarrierPricing2.IsValidInput(barrier, 'ƾ', 420) & barrierActive))
            {
                return 0d;
            }
            // Pays only at or above the barrier, e.g. barrier 1.2, strike 1.3, spot 1.25 gives
            // 0.05, while spot 1.1 gives 0.
            if (spot >= barrier)
            {
                return Math.Max(strike - spot, 0d);
            }
            return 0d;
        }

        internal static GreeksResult ComputeGreeks(double spot, double strike, double barrier, double yearsToExpiry, double volatilityPercent, double domesticRate, double foreignRatePercent, DataFeed.FXPremiumConvention premiumConvention, DataFeed.FXDeltaConvention deltaConvention, double rebate, elbeRen.BarrierKnockInOutEnum knockInOut, elbeRen.BarrierActiveEnum barrierActive, bool useSimulatedGreeks, double windowStart, double windowEnd)
        {
            // Starts all zero with IsValid false, so the rejection path returns an empty, invalid
            // result.
            GreeksResult result = default(GreeksResult);
            if (!BarrierPricing2.IsValidInput(spot, 'ȗ', 525) || !BarrierPricing2.IsValidInput(strike, 'ɒ', 584) || !BarrierPricing2.IsValidInput(barrier, 'ª', 176))
            {
                result.IsValid = false;
                return result;
            }

            double volatility = OptionPricer2.PercentToFraction(volatilityPercent);
            // Zero volatility or expiry counts as valid with no value.
            if (volatility <= 0d || yearsToExpiry <= 0d)
            {
                result.Speed = 0d;
                result.IsValid = true;
                return result;
            }

            double rate = domesticRate;
            double foreignRate = OptionPricer2.PercentToFactor(foreignRatePercent);
            windowStart = elbeRen.FXOptionCalcBinaryCall.Clamp(0d, windowStart, 'ʄ', 696);
            // The window end is capped at expiry so neither valuation runs past it.
            windowEnd = Math.Min(yearsToExpiry, windowEnd);

            double valueToEnd = OptionPricer2.EvaluateOptionValue(spot, strike, barrier, windowEnd, volatility, rate, foreignRate);
            double valueToStart = OptionPricer2.EvaluateOptionValue(spot, strike, barrier, windowStart, volatility, rate, foreignRate);
            double value = valueToEnd - valueToStart;
            // Floors the difference at zero.
            if (value < 0d)
            {
                value = 0d;
            }

            double premium = value;
            double premiumPercentForeign = value / spot;
            // Conventions not listed keep the raw value. For value 0.02, spot 1.25 and strike 1.3,
            // PERCENT_FOREIGN gives 0.016 and PERCENT_DOMESTIC about 0.0154.
            switch (premiumConvention)
            {
                case DataFeed.FXPremiumConvention.PERCENT_FOREIGN:
                    premium = premiumPercentForeign;
                    break;
                case DataFeed.FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = value / strike;
                    break;
                case DataFeed.FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    premium = value / (spot * strike);
                    break;
            }

            result.Speed = premium;
            result.IsValid = true;

            double greek1, greek2, greek3, greek4;
            OptionPricer2.ComputeGreeks(spot, strike, barrier, volatility, rate, foreignRate, yearsToExpiry, windowStart, windowEnd, false, DataFeed.OptionSeries.PUT, out greek1, out greek2, out greek3, out greek4);
            // The delta adjustment always receives the percent-foreign premium, whichever premium
            // convention was chosen.
            OptionPricer2.ApplyDeltaConvention(ref greek1, deltaConvention, spot, strike, volatility, rate, foreignRate, yearsToExpiry, premiumPercentForeign);

            result.Rho = greek1;
            result.Price = greek2;
            result.Charm = greek3;
            result.Delta = greek4;
            // Only four sensitivities are computed here, and every other field is set to zero.
            result.Vega = 0d;
            result.Theta = 0d;
            result.Gamma = 0d;
            result.Vanna = 0d;
            result.Zomma = 0d;
            result.Color = 0d;
            result.Veta = 0d;
            result.Vomma = 0d;
            result.Ultima = 0d;
            return result;
        }

        /// <summary>
        /// True only when first is strictly earlier; equal times give false, and key and salt do
        /// not affect the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsBefore(DateTime first, DateTime second, char key, short salt)
        {
            return first < second;
        }

        /// <summary>
        /// IsValid separates a computed result from rejected input.
        /// </summary>
        internal struct GreeksResult
        {
            public bool IsValid;
            public double Speed;
            public double Rho;
            public double Price;
            public double Delta;
            public double Charm;
            public double Vega;
            public double Theta;
            public double Gamma;
            public double Vanna;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        }
    }
}
