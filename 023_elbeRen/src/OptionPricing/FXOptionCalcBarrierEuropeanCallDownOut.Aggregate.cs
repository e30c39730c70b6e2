/*
 * Prices a call with a lower and an upper barrier by blending two calculators:
 * FXOptionCalcBarrierEuropeanCallDownOut, given only the lower level, and
 * FXOptionCalcBarrierEuropeanCallUpOut, given only the upper level. CalculateBarrierGreeks first
 * checks its inputs and returns an all-zero result for strikes outside the usable range. It then
 * gives both calculators the same market inputs and combines every figure with one pair of weights
 * based on where spot sits between the levels. CallPayoff separately gives the expiry payoff
 * against a single barrier.
 */
using System;

using DataFeed;

using renlaVel;

using elbeRen;
using elbeRen.FX.Barrier.European;

namespace OptionPricing
{
    internal static class BarrierOptionMath
    {
        /// <summary>
        /// Carries the blended price and sensitivities; IsValid is false only when inputs are
        /// rejected, and in that case every other field keeps its default of zero, so callers must
        /// check IsValid before trusting a zero Price.
        /// </summary>
        internal struct BarrierGreeks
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
            public double VannaVolgaRatio;
        };

        /// <summary>
        /// Returns spot minus strike, floored at zero, while spot is at or below the barrier, and
        /// zero once spot is above it.
        /// </summary>
        internal static double CallPayoff(
            double barrier, double strike, double underlyingPrice)
        {
            // A barrier that fails the positivity check is treated as no barrier, so the payoff
            // falls back to the plain call intrinsic value through Expiries.Max.
            if (!OptionCalcAbstractCall.IsPositive(barrier, 307, 291))
            {
                return Expiries.Max(underlyingPrice - strike, 0d, 'Ǚ', 477);
            }

            if (underlyingPrice <= barrier)
            {
                return Math.Max(underlyingPrice - strike, 0d);
            }

            return 0d;
        }

        /// <summary>
        /// Result figures come from the two calculators' own properties, so the aggregate is only
        /// as complete as what those calculators expose.
        /// </summary>
        internal static BarrierGreeks CalculateBarrierGreeks(
            double underlyingPrice,
            double strike,
            double lowerBarrier,
            double upperBarrier,
            DateTime expiry,
            DateTime analysisDate,
            double volatility,
            double riskFreeRate,
            double foreignRiskFreeRate,
            FXPremiumConvention premiumConvention,
            FXDeltaConvention deltaConvention,
            double barrierRebate,
            bool useSimulatedGreeks,
            Dividends dividends)
        {
            var l_aggregate = new BarrierGreeks();
            var l_underlyingPrice = underlyingPrice;
            var l_strike = strike;
            var l_lowerBarrier = lowerBarrier;
            var l_upperBarrier = upperBarrier;

            // Equal levels fail the positivity check below, which also keeps the weight divisions
            // later in this method from dividing by zero.
            var l_barrierDiff = OptionGridPricer.GetAbsoluteValueFlagged(l_upperBarrier - l_lowerBarrier, 619, 620);

            // Any failed check returns before either calculator is built.
            if (!OptionCalcAbstractCall.IsPositive(l_underlyingPrice, 79, 95) ||
                !OptionCalcAbstractCall.IsPositive(l_strike, 135, 151) ||
                !OptionCalcAbstractCall.IsPositive(l_lowerBarrier, 390, 406) ||
                !OptionCalcAbstractCall.IsPositive(l_upperBarrier, 352, 368) ||
                !OptionCalcAbstractCall.IsPositive(l_barrierDiff, 139, 155))
            {
                l_aggregate.IsValid = false;
                return l_aggregate;
            }

            // A strike on or above the upper level, or on or below the lower level while spot is
            // outside the range, gives a valid result with every figure zero, not a failure.
            if ((l_strike <= l_lowerBarrier && (l_underlyingPrice <= l_lowerBarrier || l_underlyingPrice >= l_upperBarrier)) || l_strike >= l_upperBarrier)
            {
                l_aggregate.Price = 0d;
                l_aggregate.Delta = 0d;
                l_aggregate.Gamma = 0d;
                l_aggregate.Theta = 0d;
                l_aggregate.Vega = 0d;
                l_aggregate.Rho = 0d;
                l_aggregate.Vanna = 0d;
                l_aggregate.Charm = 0d;
                l_aggregate.Speed = 0d;
                l_aggregate.Zomma = 0d;
                l_aggregate.Color = 0d;
                l_aggregate.Veta = 0d;
                l_aggregate.Vomma = 0d;
                l_aggregate.Ultima = 0d;
                l_aggregate.VannaVolgaRatio = 0d;
                l_aggregate.IsValid = true;
                return l_aggregate;
            }

            // Both calculators are created for each call, so no state is shared between calls.
            FXOptionCalcBarrierEuropeanCallDownOut l_callDownOut = new FXOptionCalcBarrierEuropeanCallDownOut();
            FXOptionCalcBarrierEuropeanCallUpOut l_callUpOut = new FXOptionCalcBarrierEuropeanCallUpOut();
            // Every input is assigned while CalcEnabled is false, and results are read only after
            // it is set back to true, so the step that re-enables calculation must stay after the
            // last assignment.
            l_callDownOut.CalcEnabled = false;
            l_callUpOut.CalcEnabled = false;

            l_callUpOut.UnderlyingPrice = l_callDownOut.UnderlyingPrice = l_underlyingPrice;
            l_callUpOut.Strike = l_callDownOut.Strike = l_strike;
            l_callUpOut.ExpiryDate = l_callDownOut.ExpiryDate = expiry;
            l_callUpOut.AnalysisDate = l_callDownOut.AnalysisDate = analysisDate;
            l_callUpOut.Volatility = l_callDownOut.Volatility = volatility;
            l_callUpOut.RiskFreeRate = l_callDownOut.RiskFreeRate = riskFreeRate;
            l_callUpOut.ForeignRiskFreeRate = l_callDownOut.ForeignRiskFreeRate = foreignRiskFreeRate;
            l_callUpOut.PremiumConvention = l_callDownOut.PremiumConvention = premiumConvention;
            l_callUpOut.DeltaConvention = l_callDownOut.DeltaConvention = deltaConvention;
            l_callUpOut.BarrierRebate = l_callDownOut.BarrierRebate = barrierRebate;
            l_callUpOut.UseSimulatedGreeks = l_callDownOut.UseSimulatedGreeks = useSimulatedGreeks;
            l_callUpOut.Dividends = dividends;
            l_callDownOut.Dividends = dividends;

            // Each calculator receives only its own level; the other barrier is never set on it.
            l_callDownOut.LowerBarrier = l_lowerBarrier;
            l_callUpOut.UpperBarrier = l_upperBarrier;

            l_callDownOut.CalcEnabled = true;
            l_callUpOut.CalcEnabled = true;

            // Weights always sum to one: spot at or below the lower level uses only the down-out
            // figures, and spot at or above the upper level uses only the up-out figures.
            double l_priceFactorLow;
            double l_priceFactorHi;
            if (l_underlyingPrice <= l_lowerBarrier)
            {
                l_priceFactorLow = 1d;
                l_priceFactorHi = 0d;
            }
            else if (l_underlyingPrice >= l_upperBarrier)
            {
                l_priceFactorLow = 0d;
                l_priceFactorHi = 1d;
            }
            else
            {
                // Weights vary linearly across the range, with more weight on the down-out result
                // as spot nears the lower level. For example, with lower 1.00, upper 1.20 and spot
                // 1.05, the difference is 0.20, so the low weight is 0.15/0.20 = 0.75 and the high
                // weight is 0.05/0.20 = 0.25.
                l_priceFactorLow = OptionGridPricer.GetAbsoluteValueFlagged(l_upperBarrier - l_underlyingPrice, 1019, 1020) / l_barrierDiff;
                l_priceFactorHi = OptionGridPricer.GetAbsoluteValueFlagged(l_underlyingPrice - l_lowerBarrier, 716, 715) / l_barrierDiff;
            }

            // Every field, including VannaVolgaRatio, uses the same two weights, so a price of 2.0
            // from the down-out calculator and 4.0 from the up-out calculator at weights 0.75 and
            // 0.25 blends to 2.5.
            l_aggregate.VannaVolgaRatio = l_callDownOut.VannaVolgaRatio * l_priceFactorLow + l_callUpOut.VannaVolgaRatio * l_priceFactorHi;
            l_aggregate.Price = l_callDownOut.Price * l_priceFactorLow + l_callUpOut.Price * l_priceFactorHi;
            l_aggregate.Delta = l_callDownOut.Delta * l_priceFactorLow + l_callUpOut.Delta * l_priceFactorHi;
            l_aggregate.Gamma = l_callDownOut.Gamma * l_priceFactorLow + l_callUpOut.Gamma * l_priceFactorHi;
            l_aggregate.Theta = l_callDownOut.Theta * l_priceFactorLow + l_callUpOut.Theta * l_priceFactorHi;
            l_aggregate.Vega = l_callDownOut.Vega * l_priceFactorLow + l_callUpOut.Vega * l_priceFactorHi;
            l_aggregate.Rho = l_callDownOut.Rho * l_priceFactorLow + l_callUpOut.Rho * l_priceFactorHi;
            l_aggregate.Vanna = l_callDownOut.Vanna * l_priceFactorLow + l_callUpOut.Vanna * l_priceFactorHi;
            l_aggregate.Charm = l_callDownOut.Charm * l_priceFactorLow + l_callUpOut.Charm * l_priceFactorHi;
            l_aggregate.Speed = l_callDownOut.Speed * l_priceFactorLow + l_callUpOut.Speed * l_priceFactorHi;
            l_aggregate.Zomma = l_callDownOut.Zomma * l_priceFactorLow + l_callUpOut.Zomma * l_priceFactorHi;
            l_aggregate.Color = l_callDownOut.Color * l_priceFactorLow + l_callUpOut.Color * l_priceFactorHi;
            l_aggregate.Veta = l_callDownOut.Veta * l_priceFactorLow + l_callUpOut.Veta * l_priceFactorHi;
            l_aggregate.Vomma = l_callDownOut.Vomma * l_priceFactorLow + l_callUpOut.Vomma * l_priceFactorHi;
            l_aggregate.Ultima = l_callDownOut.Ultima * l_priceFactorLow + l_callUpOut.Ultima * l_priceFactorHi;
            // Reaching this point marks the result valid whatever values the calculators returned.
            l_aggregate.IsValid = true;
            return l_aggregate;
        }
    }
}
