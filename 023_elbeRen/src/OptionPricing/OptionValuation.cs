/*
 * Prices an FX option as the difference of two barrier evaluations, at an upper and a lower level,
 * floored at zero. The premium is then rescaled by the premium convention, and the Greeks come
 * from a sensitivity routine whose delta is adjusted for the delta convention. A small indicator
 * helper and a typed column reader sit alongside.
 */
using System.Data.Common;
using System.Security;
using elbeRen;
using elbeRen.FX.Binary;
using DataFeed;

namespace OptionPricing
{
    internal static class OptionValuation
    {
        /// <summary>
        /// Returns 1 when value is at or below level, for example level 1.3 and value 1.25; returns
        /// 0 otherwise, or when level fails the input check.
        /// </summary>
        internal static double EvaluateIndicator(double level, double value)
        {
            if (!BarrierPricing2.IsValidInput(level, '\u0282', 664))
            {
                return 0d;
            }

            return value <= level ? 1d : 0d;
        }

        /// <summary>
        /// The default instance has IsValid false and every figure zero, which is what rejected
        /// input returns.
        /// </summary>
        internal struct OptionResult
        {
            public bool IsValid;

            public double Premium, Delta, Gamma, Vega, Theta, Rho;
        }

        internal static OptionResult CalculateFXOption(double spot, double strike, double term, double volatilityPercent,
            double scale, double ratePercent, FXDeltaConvention deltaConvention, FXPremiumConvention premiumConvention,
            FXPaymentForeignDomesticEnum paymentCurrency, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum barrierActive,
            double lowerLevel, double upperLevel)
        {
            var result = default(OptionResult);

            // Rejected spot or strike returns the all-zero, invalid result before any pricing.
            if (!BarrierPricing2.IsValidInput(spot, '\u032A', 816) || !BarrierPricing2.IsValidInput(strike, '\u0158', 322))
            {
                result.IsValid = false;
                return result;
            }

            // Percent inputs become fractions, so 5 becomes 0.05.
            double rate = ratePercent * 0.01;
            double vol = volatilityPercent * 0.01;
            bool foreignPayment = paymentCurrency == FXPaymentForeignDomesticEnum.FOREIGN;

            lowerLevel = FXOptionCalcBinaryCall.EnsureMinimum(0d, lowerLevel, '\u0105', 313);
            // Both adjusted levels are used by the barrier evaluations and again by the
            // sensitivities.
            upperLevel = FXOptionCalcBinaryCall.EnsureMinimum(scale, upperLevel, '\u0263', 607);

            double upperValue = OptionPricer2.EvaluateBarrier(spot, strike, upperLevel, rate, term, vol, false, foreignPayment);
            double lowerValue = OptionPricer2.EvaluateBarrier(spot, strike, lowerLevel, rate, term, vol, false, foreignPayment);
            double price = upperValue - lowerValue;

            // Clamps a negative difference to zero, so the premium and spotPremium are never
            // negative.
            if (price < 0d)
            {
                price = 0d;
            }

            double premium = price;
            double spotPremium = price / spot;

            // For a price of 0.05, spot 1.25 and strike 1.20, the result is 0.04, about 0.0417 and
            // about 0.0333 in the three cases; other conventions keep the raw price.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    premium = spotPremium;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = price / strike;
                    break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    premium = price / (spot * strike);
                    break;
            }

            result.Premium = premium;
            result.IsValid = true;

            double delta, gamma, theta, vega;
            OptionPricer2.ComputeSensitivities(spot, strike, strike, rate, term, vol, scale, lowerLevel, upperLevel,
                true, true, OptionSeries.PUT, foreignPayment, out delta, out gamma, out theta, out vega);
            // Delta is adjusted only after the sensitivities are computed, using the floored
            // spotPremium.
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, strike, rate, term, vol, scale, spotPremium);

            result.Delta = delta;
            result.Gamma = gamma;
            result.Theta = theta;
            result.Vega = vega;
            // Rho is always reported as zero.
            result.Rho = 0d;
            return result;
        }

        [SecuritySafeCritical]
        internal static double ReadDouble<TReader>(TReader reader, int ordinal, short checkA, short checkB)
            where TReader : DbDataReader
        {
            return reader.GetDouble(ordinal);
        }
    }
}
