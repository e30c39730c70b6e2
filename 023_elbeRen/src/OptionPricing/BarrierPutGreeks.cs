/*
 * Prices a barrier put by reflection: a call-style value at spot minus a power-weighted value at
 * the barrier-reflected spot, less a digital term when the barrier sits above the strike.
 * Higher-order sensitivities come from a vanilla run at the reflected spot, rescaled by the ratio
 * of barrier price to vanilla price. Delta, gamma, theta, vega and rho come from
 * BarrierOptionCalculator instead. Premium and first-order Greeks are then restated in the chosen
 * FX premium convention, and delta in the chosen delta convention. A separate helper picks a
 * weekend or public-holiday lookup for a date.
 */
using System;
using System.Security;
using elbeRen;
using DataFeed;
using Nager.Date;

namespace OptionPricing
{
    /// <summary>
    /// Barrier put: payoff, Greeks and calendar check.
    /// </summary>
    internal static class BarrierPutGreeks
    {
        /// <summary>
        /// Returns max(underlying - strike, 0) when the barrier check fails or the strike is at or
        /// below the barrier, otherwise 0; e.g. barrier 1.10, underlying 1.12 and strike 1.05 gives
        /// 0.07, while strike 1.15 gives 0.
        /// </summary>
        internal static double BarrierPutPayoff(double barrier, double underlying, double strike)
        {
            if (!OptionCalcAbstractCall.IsValidNumber(barrier, 47, 63))
            {
                return Math.Max(underlying - strike, 0d);
            }
            if (strike <= barrier)
            {
                return Math.Max(underlying - strike, 0d);
            }
            return 0d;
        }

        /// <summary>
        /// Returns IsValid false with every other field zero when spot, strike, barrier or the
        /// decimal volatility fail their checks; otherwise fills every field. Volatility and
        /// foreign rate arrive as percentages and are scaled by 0.01, while domesticRate is used as
        /// given.
        /// </summary>
        internal static PutGreekResult CalculatePutGreeks(double spot, double strike, double barrier, double expiry,
            double volatilityPercent, double domesticRate, double foreignRatePercent,
            FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double barrierParameter,
            BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool flag)
        {
            PutGreekResult result = default(PutGreekResult);

            if (!OptionCalcAbstractCall.IsValidNumber(spot, 91, 75)
                || !OptionCalcAbstractCall.IsValidNumber(strike, 87, 71)
                || !OptionCalcAbstractCall.IsValidNumber(barrier, 550, 566))
            {
                result.IsValid = false;
                return result;
            }

            // The check runs on the scaled value, so a volatilityPercent of 12 is tested as 0.12.
            double volatility = volatilityPercent * 0.01;
            if (!OptionCalcAbstractCall.IsValidNumber(volatility, 375, 359))
            {
                result.IsValid = false;
                return result;
            }

            double foreignRate = foreignRatePercent * 0.01;
            double drift = BlackScholesMath.ComputeDrift(volatilityPercent, domesticRate, foreignRatePercent);
            double volSqrtT = volatility * Math.Sqrt(expiry);
            double discount = Math.Exp(-domesticRate * expiry);
            // The reflected spot equals barrier squared over spot: spot 1.20 and barrier 1.10 give
            // ratio 0.9167 and reflected spot 1.0083, and reflectionFactor raises that ratio to
            // 2*drift/vol^2.
            double ratio = barrier / spot;
            double reflectedSpot = barrier * ratio;
            double reflectionFactor = Math.Pow(ratio, 2d * drift / (volatility * volatility));
            // Taking the larger of barrier and strike makes both call terms start at the barrier
            // when it lies above the strike; the gap (effectiveStrike - strike) is charged by the
            // probability term below.
            double effectiveStrike = Math.Max(barrier, strike);

            double valueAtSpot = OptionPricer3.ComputeCallValue(spot, effectiveStrike, expiry, domesticRate, foreignRate, volatility);
            double valueAtReflected = OptionPricer3.ComputeCallValue(reflectedSpot, effectiveStrike, expiry, domesticRate, foreignRate, volatility);
            double probabilityAtSpot = NormalDistribution.Cdf(-BlackScholesMath.ComputeNormalizedTerm(spot, effectiveStrike, drift, volSqrtT, expiry));
            double probabilityAtReflected = NormalDistribution.Cdf(-BlackScholesMath.ComputeNormalizedTerm(reflectedSpot, effectiveStrike, drift, volSqrtT, expiry));

            double price = valueAtSpot - reflectionFactor * valueAtReflected;
            // When strike >= barrier the gap is zero and this line leaves the price unchanged.
            price -= (effectiveStrike - strike) * discount * (probabilityAtSpot - reflectionFactor * probabilityAtReflected);

            // Only the vanilla price and the higher-order sensitivities from this reflected-spot
            // run are kept; its first-order outputs are discarded.
            OptionPricer3.ComputePutGreeksExtended(reflectedSpot, strike, expiry, domesticRate, foreignRate, volatility,
                out double vanillaPrice, out _, out _, out _, out _, out _,
                out double vanna, out double volga, out double charm, out double color,
                out double speed, out double zomma, out double ultima, out double dual);

            // Scaling by price over vanilla price maps vanilla higher-order Greeks onto the
            // barrier price; if the vanilla price fails the check, the factor is 1 and they pass
            // through unscaled.
            double scale = OptionCalcAbstractCall.IsValidNumber(vanillaPrice, 375, 359) ? price / vanillaPrice : 1d;
            double premiumPerSpot = price / spot;
            double forward = spot * Math.Exp((domesticRate - foreignRate) * expiry);
            double premium = 0d;

            // Premium is divided by spot, by strike, or by spot*strike according to the
            // convention; any other convention keeps the raw price.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PercentForeign:
                    premium = premiumPerSpot;
                    break;
                case FXPremiumConvention.PercentDomestic:
                    premium = price / strike;
                    break;
                case FXPremiumConvention.ForeignPips:
                    premium = price / (spot * strike);
                    break;
                default:
                    premium = price;
                    break;
            }

            BarrierOptionCalculator.BarrierOptionDelta(spot, volatility, domesticRate, foreignRate, expiry, strike, 0d, barrier,
                barrierParameter, OptionSeries.Put, knockInOut, barrierActive,
                out double delta, out double gamma, out double theta, out double vega, out double rho);

            // Vega and rho become per one percentage point and theta per calendar day, e.g. a raw
            // theta of -0.365 becomes -0.001.
            vega *= 0.01;
            theta *= 1d / 365d;
            rho *= 0.01;

            // Gamma and delta are not part of this rescaling, so they keep the calculator's units
            // in every premium convention.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PercentForeign:
                    vega /= spot;
                    theta /= spot;
                    rho /= spot;
                    break;
                case FXPremiumConvention.PercentDomestic:
                    vega /= strike;
                    theta /= strike;
                    rho /= strike;
                    break;
                case FXPremiumConvention.ForeignPips:
                    vega /= spot * strike;
                    theta /= spot * strike;
                    rho /= spot * strike;
                    break;
                default:
                    break;
            }

            // Premium-adjusted cases subtract price/spot; forward cases multiply by
            // exp(foreignRate*expiry); Driftless discards the calculator's delta and uses DeltaCdf
            // of log(forward/strike)/(vol*sqrt(expiry)).
            switch (deltaConvention)
            {
                case FXDeltaConvention.SpotPremiumAdjusted:
                    delta -= premiumPerSpot;
                    break;
                case FXDeltaConvention.Forward:
                    delta = Math.Exp(foreignRate * expiry) * delta;
                    break;
                case FXDeltaConvention.ForwardPremiumAdjusted:
                    delta = Math.Exp(foreignRate * expiry) * (delta - premiumPerSpot);
                    break;
                case FXDeltaConvention.Driftless:
                    delta = NormalDistribution.DeltaCdf(Math.Log(forward / strike) / (volatility * Math.Sqrt(expiry)));
                    break;
                default:
                    break;
            }

            result.Price = premium;
            result.Delta = delta;
            result.Gamma = gamma;
            result.Theta = theta;
            result.Vega = vega;
            result.Rho = rho;
            result.Vanna = vanna * scale;
            result.Volga = volga * scale;
            result.Charm = charm * scale;
            result.Color = color * scale;
            result.Speed = speed * scale;
            result.Zomma = zomma * scale;
            result.Ultima = ultima * scale;
            result.Dual = dual * scale;
            result.IsValid = true;
            return result;
        }

        /// <summary>
        /// The switch value is (selector XOR key) minus 127: 0 returns the weekend test, 1 returns
        /// the public-holiday test, and any other value returns true without a lookup.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsTradingDay(DateTime date, CountryCode country, short selector, int key)
        {
            bool result;
            switch ((selector ^ key) - 127)
            {
                case 0:
                    result = WeekendSystem.IsWeekend(date, country);
                    break;
                case 1:
                    result = HolidaySystem.IsPublicHoliday(date, country);
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Holds the price in the chosen premium convention and its Greeks; when IsValid is false,
        /// every number keeps its default of zero.
        /// </summary>
        internal struct PutGreekResult
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
            public double Vanna;
            public double Volga;
            public double Charm;
            public double Color;
            public double Speed;
            public double Zomma;
            public double Ultima;
            public double Dual;
        }
    }
}
