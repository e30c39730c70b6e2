/*
 * Supplies the digital payoff and the pricing steps that FXOptionCalcBinaryPutWindow uses.
 * CalculateGreeks checks spot, strike and barrier, converts percentage inputs and clamps the
 * window. It then values the option, restates that value in the requested premium convention, and
 * computes and convention-adjusts the Greeks, returning everything in a GreekResult.
 */
using elbeRen;
using elbeRen.FX.Binary;

using DataFeed;

namespace OptionPricing
{
    internal static class BinaryMath
    {
        /// <summary>
        /// With strike 1.20, a spot of 1.18 pays 1 and a spot of 1.22 pays 0; a strike that fails
        /// the input check pays 0 whatever the spot.
        /// </summary>
        internal static double BinaryPayoff(double strike, double underlyingPrice)
        {
            if (!BarrierPricing2.IsValidInput(strike, 'ė', 269))
                return 0;

            if (underlyingPrice <= strike)
                return 1;

            return 0;
        }

        internal static GreekResult CalculateGreeks(
            double underlyingPrice,
            double strike,
            double riskFreeRate,
            double foreignRiskFreeRate,
            double yearsToExpiry,
            double volatility,
            FXDeltaConvention deltaConvention,
            FXPremiumConvention premiumConvention,
            FXPaymentForeignDomesticEnum paymentForeignDomestic,
            double barrier,
            double windowStart,
            double windowEnd)
        {
            // Starts zeroed, so a rejected input comes back with Price and every Greek at 0 and
            // IsValid false.
            GreekResult result = default(GreekResult);

            if (!BarrierPricing2.IsValidInput(underlyingPrice, '\u001C', 6)
                || !BarrierPricing2.IsValidInput(strike, 'Ē', 264)
                || !BarrierPricing2.IsValidInput(barrier, 'Ĥ', 318))
            {
                result.IsValid = false;
                return result;
            }

            // Volatility and the foreign rate arrive as percentages and become fractions (20
            // becomes 0.20), while the domestic rate is used as given.
            double vol = volatility * 0.01;
            double rate = riskFreeRate;
            double foreignRate = foreignRiskFreeRate * 0.01;
            double time = yearsToExpiry;
            bool foreignPayment = paymentForeignDomestic == FXPaymentForeignDomesticEnum.FOREIGN;

            // A negative window start is clamped to 0, and the window end is capped at the time
            // to expiry.
            windowStart = FXOptionCalcBinaryCall.MaximumOf(0d, windowStart, 'Ϸ', 971);
            windowEnd = System.Math.Min(yearsToExpiry, windowEnd);

            double value = OptionPricer2.EvaluateAsianCall(underlyingPrice, strike, barrier, time, vol, rate, foreignRate, OptionSeries.NONE, foreignPayment);

            double price = value;
            double valueInForeign = value / underlyingPrice;

            // Restates the domestic value: with value 0.02, spot 1.25 and strike 1.20 the three
            // cases give 0.016, about 0.0167 and about 0.0133, and any other convention keeps
            // 0.02.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    price = valueInForeign;
                    break;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    price = value / strike;
                    break;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    price = value / (underlyingPrice * strike);
                    break;
            }

            result.Price = price;
            result.IsValid = true;

            double delta, gamma, vega, theta;
            OptionPricer2.ComputeSensitivities(underlyingPrice, strike, barrier, vol, rate, foreignRate, time, windowStart, windowEnd, true, false, OptionSeries.NONE, foreignPayment, out delta, out gamma, out vega, out theta);
            // Adjusts delta in place, so it has to run after ComputeSensitivities has produced the
            // raw delta.
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, underlyingPrice, strike, vol, rate, foreignRate, time, valueInForeign);

            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            result.Theta = theta;
            // Rho is not computed and is always reported as 0.
            result.Rho = 0;

            return result;
        }

        internal struct GreekResult
        {
            public bool IsValid;
            public double Price;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Rho;
        }
    }
}
