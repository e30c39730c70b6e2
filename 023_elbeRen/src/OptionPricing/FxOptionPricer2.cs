/*
 * Prices a barrier call on an FX pair and returns its value and sensitivities in the chosen
 * premium and delta conventions. CalculateFxGreeks validates its inputs and builds the value from
 * vanilla call prices at the strike and the barrier, minus a weighted term priced at the reflected
 * spot (barrier squared over spot). It converts that value to the requested premium convention and
 * takes delta, gamma, theta, vega and rho from BarrierOptionCalculator before rescaling them. The
 * three generic helpers act only when an XOR of two arguments equals a fixed number; otherwise
 * they return null, do nothing or return a constant.
 */
#region using directives

using System;
using System.Data.SQLite;
using System.Security;
using elbeRen;
using elbeRen.FX.Barrier.European;
using DataFeed;

#endregion

namespace OptionPricing
{
    internal static class FxOptionPricer2
    {
        /// <summary>
        /// When OptionCalcAbstractCall.Ⴃ on the barrier is false, the result comes from Expiries.Ⴃ
        /// on spot minus strike. Otherwise a strike below the barrier pays 0, and any other case
        /// pays max(spot − strike, 0). For example, spot 1.30, strike 1.25 and barrier 1.20 give
        /// 0.05.
        /// </summary>
        internal static double CallPayoff(double barrier, double spot, double strike)
        {
            if (!OptionCalcAbstractCall.Ⴃ(barrier, 820, 804))
                return Expiries.Ⴃ(spot - strike, 0, 'ϼ', 1016);

            if (strike < barrier)
                return 0;

            return Math.Max(spot - strike, 0);
        }

        /// <summary>
        /// Volatility and the foreign rate arrive in percent and are divided by 100 here.
        /// domesticRate is passed on unchanged, so callers must supply it as a decimal.
        /// </summary>
        internal static PricingResult CalculateFxGreeks(double spot, double strike, double barrier, double time, double volatilityPercent, double domesticRate, double foreignRatePercent, FXPremiumConvention premiumConvention, FXDeltaConvention deltaConvention, double rebate, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive, bool reserved)
        {
            PricingResult result = default;

            // A failed check on spot, strike or barrier returns the default struct, so IsValid is
            // false and every double is zero.
            if (!OptionCalcAbstractCall.Ⴃ(spot, 846, 862) || !OptionCalcAbstractCall.Ⴃ(strike, 112, 96) || !OptionCalcAbstractCall.Ⴃ(barrier, 768, 784))
            {
                result.IsValid = false;
                return result;
            }

            // A strike above the barrier leaves the option worthless.
            if (strike > barrier)
            {
                result.Delta = 0;
                result.Gamma = 0;
                result.Vega = 0;
                result.Theta = 0;
                result.SpotDelta = 0;
                result.ForwardDelta = 0;
                result.Premium = 0;
                result.Vanna = 0;
                result.Volga = 0;
                result.Charm = 0;
                result.Speed = 0;
                result.Zomma = 0;
                result.Color = 0;
                result.Ultima = 0;
                // IsValid is true here, so callers can tell a worthless option apart from rejected
                // input.
                result.IsValid = true;
                return result;
            }

            // For example, 12.5 becomes 0.125. Volatility is checked only after the
            // strike-above-barrier branch, so that branch never depends on it.
            double volatility = volatilityPercent * 0.01;
            if (!OptionCalcAbstractCall.Ⴃ(volatility, 799, 783))
            {
                result.IsValid = false;
                return result;
            }

            double foreignRate = foreignRatePercent * 0.01;
            double drift = BlackScholesMath.ComputeDrift(volatilityPercent, domesticRate, foreignRatePercent);
            double volSqrtTime = volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time, 363, 296);
            double discount = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-domesticRate * time, 804, 779);
            // With spot 1.25 and barrier 1.30, ratio is 1.04 and reflectedSpot is 1.352.
            double ratio = barrier / spot;

            double reflectedSpot = barrier * ratio;
            // The exponent paired with ratio is 2·drift/σ². For example, drift 0.02 and σ 0.1 give
            // 4.
            double reflectionFactor = FXOptionCalcBarrierEuropeanPutUpOut.Ⴐ(ratio, 2 * drift / (volatility * volatility), 'ċ', 356);
            double callAtStrike = OptionPricer3.ComputeCallValue(spot, strike, time, domesticRate, foreignRate, volatility);
            double callAtBarrier = OptionPricer3.ComputeCallValue(spot, barrier, time, domesticRate, foreignRate, volatility);
            double reflectedCallAtBarrier = OptionPricer3.ComputeCallValue(reflectedSpot, barrier, time, domesticRate, foreignRate, volatility);
            // Only the first output and the eight trailing outputs are kept. The trailing ones are
            // multiplied by scale when the result is filled.
            OptionPricer3.ComputePutGreeksExtended(reflectedSpot, strike, time, domesticRate, foreignRate, volatility,
                out double reflectedCallAtStrike, out _, out _, out _, out _, out _,
                out double premiumTerm, out double vannaTerm, out double volgaTerm, out double charmTerm,
                out double speedTerm, out double zommaTerm, out double colorTerm, out double ultimaTerm);

            // The call at the strike minus the call at the barrier, plus (barrier − strike)
            // discounted and weighted by the normal term from spot to barrier. reflectedValue
            // repeats this at reflectedSpot with spot and barrier swapped, and reflectionFactor
            // times it is subtracted.
            double value = callAtStrike - callAtBarrier + (barrier - strike) * discount * NormalDistribution.ႰႰ(-BlackScholesMath.ComputeNormalizedTerm(spot, barrier, drift, volSqrtTime, time));
            double reflectedValue = reflectedCallAtStrike - reflectedCallAtBarrier + (barrier - strike) * discount * NormalDistribution.ႰႰ(-BlackScholesMath.ComputeNormalizedTerm(barrier, spot, drift, volSqrtTime, time));
            value -= reflectionFactor * reflectedValue;

            double scale;
            // If the check on reflectedCallAtStrike fails, scale stays 1, so the extended terms
            // are stored unscaled instead of being divided by that value.
            if (OptionCalcAbstractCall.Ⴃ(reflectedCallAtStrike, 511, 495))
                scale = value / reflectedCallAtStrike;
            else
                scale = 1;

            double premium;
            // premiumInForeign is reused by both spot delta conventions below.
            double premiumInForeign = value / spot;
            double forward = spot * FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ((domesticRate - foreignRate) * time, 936, 903);

            // NDF divides by spot, Lots by strike and Units by spot·strike, and any other
            // convention keeps the raw value. For example, value 0.02, spot 1.25 and strike 1.20
            // give 0.016, about 0.01667 and about 0.01333.
            switch (premiumConvention)
            {
                case FXPremiumConvention.NDF:
                    premium = premiumInForeign;
                    break;
                case FXPremiumConvention.Lots:
                    premium = value / strike;
                    break;
                case FXPremiumConvention.Units:
                    premium = value / (spot * strike);
                    break;
                default:
                    premium = value;
                    break;
            }

            // Zero is passed after barrier and OptionSeries.Call fixes the series, while rebate
            // and both barrier enums come straight from the caller.
            BarrierOptionCalculator.BarrierOptionDelta(spot, volatility, domesticRate, foreignRate, time, strike, barrier, 0, rebate, OptionSeries.Call, knockInOut, barrierActive,
                out double delta, out double gamma, out double theta, out double vega, out double rho);

            // Vega and rho become per percentage point, and theta becomes per calendar day.
            vega *= 0.01;
            theta *= 1d / 365;
            rho *= 0.01;

            // These use the same divisors as the premium switch, so the sensitivities share the
            // premium's units. The default convention leaves them unchanged.
            switch (premiumConvention)
            {
                case FXPremiumConvention.NDF:
                    vega /= spot;
                    theta /= spot;
                    rho /= spot;
                    break;
                case FXPremiumConvention.Lots:
                    vega /= strike;
                    theta /= strike;
                    rho /= strike;
                    break;
                case FXPremiumConvention.Units:
                    vega /= spot * strike;
                    theta /= spot * strike;
                    rho /= spot * strike;
                    break;
            }

            // SpotStyle subtracts the foreign-unit premium, and SpotPips and ForwardStyle scale
            // the adjusted or raw delta. ForwardPips replaces the calculator's delta with a value
            // built from forward over strike and σ√time. Any other convention keeps delta as
            // returned.
            switch (deltaConvention)
            {
                case FXDeltaConvention.SpotStyle:
                    delta -= premiumInForeign;
                    break;
                case FXDeltaConvention.SpotPips:
                    delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(foreignRate * time, 663, 696) * (delta - premiumInForeign);
                    break;
                case FXDeltaConvention.ForwardStyle:
                    delta = FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(foreignRate * time, 174, 129) * delta;
                    break;
                case FXDeltaConvention.ForwardPips:
                    delta = NormalDistribution.ႰႷ(FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(forward / strike, 310, 262) / (volatility * FXOptionCalcVanillaBlackScholesCall.Ⴃ(time, 910, 973)));
                    break;
            }

            result.Delta = premium;
            result.Gamma = delta;
            result.Vega = gamma;
            result.Theta = theta;
            result.SpotDelta = vega;
            result.ForwardDelta = rho;
            // The eight extended terms from ComputePutGreeksExtended are multiplied by scale
            // before being stored.
            result.Premium = premiumTerm * scale;
            result.Vanna = vannaTerm * scale;
            result.Volga = volgaTerm * scale;
            result.Charm = charmTerm * scale;
            result.Speed = speedTerm * scale;
            result.Zomma = zommaTerm * scale;
            result.Color = colorTerm * scale;
            result.Ultima = ultimaTerm * scale;
            result.IsValid = true;
            return result;
        }

        /// <summary>
        /// Returns command.Parameters only when key XOR salt equals 63, for example key 63 with
        /// salt 0. Any other pair yields null.
        /// </summary>
        [SecuritySafeCritical]
        internal static System.Data.Common.DbParameterCollection GetCommandParameters<T0>(T0 command, int key, short salt) where T0 : System.Data.Common.DbCommand
        {
            if (((key ^ salt) - 63) == 0)
                return command.Parameters;

            return null;
        }

        /// <summary>
        /// Adds (x, y) to the spline only when key XOR marker equals 78. Any other pair leaves the
        /// spline untouched.
        /// </summary>
        [SecuritySafeCritical]
        internal static void PopulateSpline<T0>(T0 spline, double x, double y, char marker, int key) where T0 : calneVo.Spline
        {
            if (((key ^ marker) - 78) == 0)
                spline.Add(x, y);
        }

        /// <summary>
        /// Returns span.TotalSeconds, in seconds, when marker XOR key equals 33, and a fixed
        /// constant otherwise. The ref span is only read.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ToYearFraction(ref TimeSpan span, char marker, short key)
        {
            if (((marker ^ key) - 33) == 0)
                return span.TotalSeconds;

            return 0.4632631739631222;
        }

        /// <summary>
        /// A mutable value type. Its default has IsValid false and every double zero, which is
        /// exactly what the rejected-input paths return.
        /// </summary>
        internal struct PricingResult
        {
            public bool IsValid;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Theta;
            public double SpotDelta;
            public double ForwardDelta;
            public double Premium;
            public double Vanna;
            public double Volga;
            public double Charm;
            public double Speed;
            public double Zomma;
            public double Color;
            public double Ultima;
        }
    }
}
