/*
 * Computes a gated call payoff and prices a call-style option over a time window. ComputeGreeks
 * checks its inputs and values the option as the difference between two evaluations, one at the
 * window end and one at the window start. It then converts that value to the requested premium
 * convention. Delta, vega, gamma and rho come from a second routine, and delta is then adjusted to
 * the delta convention. ComputeScale returns a power of ten only when its key and check values
 * match.
 */
using System;
using DataFeed;
using elbeRen;
using elbeRen.FX.Binary;

namespace OptionPricing
{

internal static class OptionPricingMath
{
    /// <summary>
    /// `&amp;` is not short-circuiting, so the limit check always runs even when enabled is false.
    /// Example: with limit 1.10, strike 1.20 and spot 1.25 the result is 0.05; with strike 1.05 it
    /// is 0.
    /// </summary>
    internal static double                      PositivePayoff(double limit, double spot, double strike, bool enabled = true)
    {
        if(!(BarrierPricing2.IsValidInput(limit, '˼', 742) & enabled))
            return 0.0;

        if(strike >= limit)
            return Math.Max(spot - strike, 0.0);

        return 0.0;
    }

    internal static OptionGreeks                ComputeGreeks(double spot, double strike, double barrier, double yearsToExpiry,
                                                              double volatility, double domesticRate, double foreignRate,
                                                              FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention,
                                                              double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive,
                                                              bool useSimulatedGreeks, double windowStart, double windowEnd)
    {
        // Every field of a default struct starts as false or zero, so each early return reports
        // IsValid false with zero outputs.
        var result = default(OptionGreeks);

        if(!BarrierPricing2.IsValidInput(spot, 'ͷ', 877)
           || !BarrierPricing2.IsValidInput(strike, '̢', 824)
           || !BarrierPricing2.IsValidInput(barrier, 'é', 243))
        {
            result.IsValid = false;
            return result;
        }

        double vol = OptionPricer2.PercentToFraction(volatility);
        if(vol <= 0.0)
        {
            result.IsValid = false;
            return result;
        }

        // An expired or zero-length option is valid and has zero premium, and all its greeks stay
        // zero.
        if(yearsToExpiry <= 0.0)
        {
            result.Premium = 0.0;
            result.IsValid = true;
            return result;
        }

        double domestic = domesticRate;
        double foreign  = OptionPricer2.PercentToFactor(foreignRate);

        windowStart = FXOptionCalcBinaryCall.AdjustWindow(0.0, windowStart, 'Ú', 230);
        // The window end is capped at expiry: with expiry 0.5 and windowEnd 1.0, the window ends
        // at 0.5.
        windowEnd   = Math.Min(yearsToExpiry, windowEnd);

        double valueToEnd   = OptionPricer2.EvaluateCallValue(spot, strike, barrier, windowEnd, vol, domestic, foreign);
        double valueToStart = OptionPricer2.EvaluateCallValue(spot, strike, barrier, windowStart, vol, domestic, foreign);
        double value        = valueToEnd - valueToStart;

        // Rounding can make the end value smaller than the start value, so the difference is
        // floored at zero.
        if(value < 0.0)
            value = 0.0;

        double premium               = value;
        // This is computed before the switch because the delta convention needs it whichever
        // premium convention is chosen. Example: value 0.02 and spot 1.25 give 0.016.
        double premiumPercentForeign = value / spot;

        // Any convention not listed keeps the raw value as the premium.
        switch(premiumConvention)
        {
            case FXPremiumConvention.PERCENT_FOREIGN:
                premium = premiumPercentForeign;
                break;
            case FXPremiumConvention.PERCENT_DOMESTIC:
                premium = value / strike;
                break;
            case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                premium = value / (spot * strike);
                break;
        }

        result.Premium = premium;
        result.IsValid = true;

        double delta, vega, gamma, rho;
        OptionPricer2.ComputeGreeks(spot, strike, barrier, vol, domestic, foreign, yearsToExpiry,
                                    windowStart, windowEnd, true, OptionSeries.NONE,
                                    out delta, out vega, out gamma, out rho);

        OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, strike, vol, domestic, foreign,
                                           yearsToExpiry, premiumPercentForeign);

        result.Delta  = delta;
        result.Vega   = vega;
        result.Gamma  = gamma;
        result.Rho    = rho;

        // These fields are already zero from the default struct; setting them again makes clear
        // that no value is computed for them.
        result.Theta  = 0.0;
        result.Vanna  = 0.0;
        result.Charm  = 0.0;
        result.Speed  = 0.0;

        result.Zomma  = 0.0;
        result.Color  = 0.0;
        result.Veta   = 0.0;
        result.Vomma  = 0.0;

        result.Ultima = 0.0;

        return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static double                      ComputeScale(int exponent, char key, short check)
    {
        // The power of ten is returned only when check XOR key equals 54; any other pair returns
        // the fixed constant.
        if(((check ^ key) - 54) == 0)
            return calneVo.Extensions.Pow10i(exponent);

        return 0.5803214820334818;
    }

    /// <summary>
    /// Callers should read the other fields only when IsValid is true.
    /// </summary>
    internal struct OptionGreeks
    {
        public bool     IsValid;
        public double   Premium;
        public double   Delta;
        public double   Vega;
        public double   Rho;
        public double   Gamma;
        public double   Theta;
        public double   Vanna;
        public double   Charm;
        public double   Speed;
        public double   Zomma;
        public double   Color;
        public double   Veta;
        public double   Vomma;
        public double   Ultima;
    }
}

}
