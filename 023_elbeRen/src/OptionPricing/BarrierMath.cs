/*
 * Computes a put-style payoff gated by a barrier and a set of barrier option sensitivities from
 * plain double inputs. ComputeVanillaPayoff returns the intrinsic value strike minus spot, floored
 * at zero, and zeroes it when an active barrier check puts spot below the barrier.
 * ComputeBarrierGreeks validates its inputs and handles degenerate cases first. It then prices a
 * Black-Scholes put adjusted by window-dependent call values and rescales the price by the premium
 * convention. Finally it fills a GreekResult from OptionPricer2's sensitivity routine after a
 * delta-convention adjustment.
 */
using System;
using elbeRen;
using elbeRen.FX.Binary;
using DataFeed;

namespace OptionPricing
{
    internal static class BarrierMath
    {
        internal static double ComputeVanillaPayoff(double barrier, double strike, double spot, bool barrierActive = true)
        {
            // The single ampersand evaluates both operands. Example: strike 100, spot 95, barrier
            // 90 passes the spot check and pays 5. Spot 85 with the same barrier pays 0.
            if (BarrierPricing2.IsValidInput(barrier, 'ī', 305) & barrierActive)
            {
                if (spot >= barrier)
                    return Math.Max(strike - spot, 0d);
                return 0d;
            }

            // When the barrier branch is skipped, the payoff is the plain intrinsic value strike
            // minus spot, floored at zero.
            return FXOptionCalcBinaryCall.Maximum(strike - spot, 0d, 'ȕ', 553);
        }

        internal static GreekResult ComputeBarrierGreeks(double spot, double strike, double barrier, double yearsToExpiry, double volatility, double domesticRate, double foreignRate, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool useSimulatedGreeks, double windowStart, double windowEnd)
        {
            var result = default(GreekResult);
            double s = spot;
            double k = strike;
            double h = barrier;

            if (!BarrierPricing2.IsValidInput(s, 'Ϥ', 1022) || !BarrierPricing2.IsValidInput(k, ']', 71) || !BarrierPricing2.IsValidInput(h, '͒', 840))
            {
                result.IsValid = false;
                return result;
            }

            // A spot at or below the barrier returns a valid result with every number zero.
            if (s <= h)
            {
                result.Delta = 0d;
                result.IsValid = true;
                return result;
            }

            double vol = OptionPricer2.PercentToFraction(volatility);
            if (vol <= 0d || yearsToExpiry <= 0d)
            {
                // With no volatility or no time left, only the intrinsic value remains. Example:
                // strike 100, spot 95 gives 5, stored in Delta.
                result.Delta = FXOptionCalcBinaryCall.Maximum(0d, k - s, 'ǀ', 508);
                result.IsValid = true;
                return result;
            }

            double rd = domesticRate;
            double rf = OptionPricer2.PercentToFactor(foreignRate);
            // Window times are clamped so the start is never negative and the end is never after
            // expiry.
            windowStart = FXOptionCalcBinaryCall.Maximum(0d, windowStart, 'ǽ', 449);
            windowEnd = Math.Min(yearsToExpiry, windowEnd);

            // The price is the put value minus the difference between the call values evaluated at
            // the window end and the window start.
            double price = OptionCalc.BS_Put(s, k, yearsToExpiry, rd, rf, vol)
                - (OptionPricer2.EvaluateCallValue(s, k, h, windowEnd, vol, rd, rf)
                   - OptionPricer2.EvaluateCallValue(s, k, h, windowStart, vol, rd, rf));
            // The subtraction can go below zero, so the price is floored there.
            if (price < 0d)
                price = 0d;

            double premium = price;
            // This ratio is reused by the PERCENT_FOREIGN case and by the delta-convention
            // adjustment. Example: price 2 and spot 1.25 give 1.6. With strike 1.30,
            // PERCENT_DOMESTIC gives about 1.538 and FOREIGN_PER_DOMESTIC about 1.231. Any other
            // convention keeps the raw price.
            double premiumPerSpot = price / s;
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    premium = premiumPerSpot;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = price / k;
                    break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    premium = price / (s * k);
                    break;
            }

            result.Delta = premium;
            result.IsValid = true;

            double first, second, third, fourth;
            OptionPricer2.ComputeGreeks(s, k, h, vol, rd, rf, yearsToExpiry, windowStart, windowEnd, true, OptionSeries.NONE, out first, out second, out third, out fourth);
            OptionPricer2.ApplyDeltaConvention(ref first, deltaConvention, s, k, vol, rd, rf, yearsToExpiry, premiumPerSpot);

            result.Vega = first;
            result.Speed = second;
            result.Theta = third;
            result.Price = fourth;

            // These fields are not computed here and are reported as zero.
            result.Lambda = 0d;
            result.Charm = 0d;
            result.Vanna = 0d;
            result.Rho = 0d;
            result.Zomma = 0d;
            result.Color = 0d;
            result.Veta = 0d;
            result.Vomma = 0d;
            result.Ultima = 0d;
            return result;
        }

        /// <summary>
        /// This is a plain value holder filled by ComputeBarrierGreeks. Its default instance has
        /// IsValid false and every number zero, which the invalid-input path returns unchanged.
        /// </summary>
        internal struct GreekResult
        {
            public bool IsValid;
            public double Delta;
            public double Vega;
            public double Speed;
            public double Price;
            public double Theta;
            public double Lambda;
            public double Charm;
            public double Vanna;
            public double Rho;
            public double Zomma;
            public double Color;
            public double Veta;
            public double Vomma;
            public double Ultima;
        }
    }
}
