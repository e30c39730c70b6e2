using System;
using DataFeed;
using elbeRen;

namespace OptionPricing
{
    /// <summary>
    /// Pricing of a call whose lower barrier is watched only inside a window of year fractions, for
    /// FXOptionCalcBarrierEuropeanCallWindowDownIn: the knock-out value is the window pricer's
    /// (OptionPricer2.EvaluateOptionSeries, down, call) and the knock-in value is the vanilla less it.
    /// </summary>
    internal static class WindowPayoffs
    {
        /// <summary>At expiry the call pays only when the window is active and spot is at or below the barrier.</summary>
        internal static double PutPayoffWindow(double barrier, double strike, double spot, bool inWindow)
        {
            if (!(calneVo.Extensions.IsValidPrice(barrier) & inWindow))
                return 0d;
            return spot <= barrier ? Math.Max(spot - strike, 0d) : 0d;
        }

        internal static DownOutGreeks CalculateDownOutGreeks(double spot, double strike, double barrier, double yearsToExpiry, double volatilityPercent, double domesticRate, double foreignRatePercent, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool useSimulatedGreeks, double windowStart, double windowEnd)
        {
            DownOutGreeks result = default(DownOutGreeks);
            if (!calneVo.Extensions.IsValidPrice(spot) || !calneVo.Extensions.IsValidPrice(strike) || !calneVo.Extensions.IsValidPrice(barrier))
                return result;

            double volatility = OptionPricer2.PercentToFraction(volatilityPercent);
            if (volatility <= 0d || yearsToExpiry <= 0d)
            {
                result.IsValid = true;
                return result;
            }
            double foreignRate = OptionPricer2.PercentToFactor(foreignRatePercent);
            windowStart = Math.Max(0d, windowStart);
            windowEnd = Math.Min(yearsToExpiry, windowEnd);

            // The knock-out value comes from the window pricer; the knock-in value is the vanilla
            // less it. Greeks are central differences of that value (spot 0.1%, volatility 0.0001
            // per point, one day of decay), as OptionPricer2.ComputeGreeks takes them.
            bool knockIn = knockInOut == BarrierKnockInOutEnum.KnockIn;
            Func<double, double, double, double> price = (s, t, vol) =>
            {
                double knockOut = OptionPricer2.EvaluateOptionSeries(s, strike, barrier, vol, domesticRate, foreignRate, t, Math.Min(t, windowStart), Math.Min(t, windowEnd), true, OptionSeries.CALL);
                return knockIn ? Math.Max(OptionCalc.BS_Call(s, strike, t, domesticRate, foreignRate, vol) - knockOut, 0d) : knockOut;
            };
            double value = price(spot, yearsToExpiry, volatility);
            double spotStep = Math.Max(spot * 0.001, 1e-05);
            double up = price(spot + spotStep, yearsToExpiry, volatility);
            double down = price(spot - spotStep, yearsToExpiry, volatility);
            double delta = (up - down) / (2d * spotStep);
            double gamma = (up - 2d * value + down) / (spotStep * spotStep);
            double vega = (price(spot, yearsToExpiry, volatility + 0.0001) - price(spot, yearsToExpiry, volatility - 0.0001)) / (2d * 0.0001 * 100d);
            double theta = (price(spot, Math.Max(0d, yearsToExpiry - 1d / 365d), volatility) - value) / (1d / 365d) / 365d;

            double premiumPercentForeign = value / spot;
            double premium = value;
            switch (premiumConvention)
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
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, strike, volatility, domesticRate, foreignRate, yearsToExpiry, premiumPercentForeign);

            result.Price = premium;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Theta = theta;
            result.IsValid = true;
            return result;
        }

        internal struct DownOutGreeks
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
