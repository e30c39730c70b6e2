/*
 * Computes the expiry value and the price with Greeks for a payoff that is worth 1 when spot lies
 * strictly between two barriers. DigitalPayoff gives the value at expiry. ComputeResult first
 * validates spot and both barriers, and returns a zero price at once if spot is already outside
 * the corridor. Otherwise it calls OptionPricer2.EvaluateGamma for the base price, for bumped
 * spots and volatilities through the nested PricingInputs.Evaluate, and for a one-day-shorter
 * expiry. The premium is rescaled by FXPremiumConvention and delta is passed through
 * OptionPricer2.ApplyDeltaConvention before all values go into a PricingResult.
 */
namespace OptionPricing
{
    using elbeRen;
    using DataFeed;
    using System;
    using System.Globalization;
    using System.Security;

    internal static class OptionMath
    {
        /// <summary>
        /// The upper barrier is checked before the lower one, and if IsValidInput rejects either
        /// barrier the payoff is 0 whatever the spot.
        /// </summary>
        internal static double DigitalPayoff(double lowerBarrier, double upperBarrier, double spot)
        {
            if (!BarrierPricing2.IsValidInput(upperBarrier, 'ȍ', 535))
            {
                return 0.0;
            }
            if (!BarrierPricing2.IsValidInput(lowerBarrier, 'ǔ', 462))
            {
                return 0.0;
            }
            // Both comparisons are strict, so spot equal to a barrier pays 0. For example, with
            // barriers 1.10 and 1.30, spot 1.20 pays 1 and spot 1.30 pays 0.
            if (spot > lowerBarrier && spot < upperBarrier)
            {
                return 1.0;
            }
            return 0.0;
        }

        /// <summary>
        /// Returns a struct whose IsValid is false only when spot or a barrier fails validation.
        /// </summary>
        internal static PricingResult ComputeResult(double spot, double lowerBarrier, double upperBarrier, double domesticRate, double foreignRatePercent, double yearsToExpiry, double volatilityPercent, FXDeltaConvention deltaConvention, FXPremiumConvention premiumConvention, FXPaymentForeignDomesticEnum paymentForeignDomestic, double lowerLimit, double upperLimit)
        {
            PricingInputs inputs = new PricingInputs();
            PricingResult result = default(PricingResult);
            inputs.LowerBarrier = lowerBarrier;
            inputs.UpperBarrier = upperBarrier;

            if (!BarrierPricing2.IsValidInput(spot, 'Ή', 915)
                || !BarrierPricing2.IsValidInput(inputs.LowerBarrier, 'Ό', 918)
                || !BarrierPricing2.IsValidInput(inputs.UpperBarrier, 'ź', 352))
            {
                result.IsValid = false;
                return result;
            }

            // Spot on or outside either barrier gives a valid result with price 0, and every Greek
            // is left at 0.
            if (spot <= inputs.LowerBarrier || spot >= inputs.UpperBarrier)
            {
                result.Price = 0.0;
                result.IsValid = true;
                return result;
            }

            double volatility = volatilityPercent * 0.01;
            double rate = domesticRate;
            // The field named Volatility receives the foreign rate converted from percent and goes
            // in as EvaluateGamma's last argument. The actual volatility stays in the local
            // variable.
            inputs.Volatility = foreignRatePercent * 0.01;
            inputs.TimeToExpiry = yearsToExpiry;

            double price = OptionPricer2.EvaluateGamma(spot, inputs.LowerBarrier, inputs.UpperBarrier, inputs.TimeToExpiry, volatility, rate, inputs.Volatility);
            double premium = price;
            double premiumPerSpot = price / spot;
            // PERCENT_FOREIGN and FOREIGN_PER_DOMESTIC divide by spot, so price 0.6 at spot 1.2
            // gives 0.5. PERCENT_DOMESTIC and any other value keep the raw price.
            switch (premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    premium = premiumPerSpot;
                    break;

                case FXPremiumConvention.PERCENT_DOMESTIC:
                    premium = price;
                    break;

                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    premium = price / spot;
                    break;
            }

            result.Price = premium;
            result.IsValid = true;

            // The spot bump is 0.1% of spot with a floor of 1e-5. Spot 1.25 gives 0.00125, and any
            // spot below 0.01 uses the floor.
            double spotBump = spot * 0.001;
            if (spotBump < 1E-05)
            {
                spotBump = 1E-05;
            }

            // The bumped prices reuse the barriers, expiry and foreign rate held in inputs, and
            // vary only the arguments passed here.
            Func<double, double, double, double> evaluate = inputs.Evaluate;
            double priceUp = evaluate(spot + spotBump, rate, volatility);
            double priceDown = evaluate(spot - spotBump, rate, volatility);
            // Delta and gamma are central differences on the raw price, not on the
            // convention-adjusted premium.
            double delta = (priceUp - priceDown) / (2.0 * spotBump);
            double gamma = (priceUp - 2.0 * price + priceDown) / (spotBump * spotBump);
            double volBump = 0.0001;
            double priceVolUp = evaluate(spot, rate, volatility + volBump);
            double priceVolDown = evaluate(spot, rate, volatility - volBump);
            // Volatility is held as a decimal, so dividing by 100 turns the slope per unit of
            // volatility into the change per one volatility point.
            double vega = (priceVolUp - priceVolDown) / (2.0 * volBump * 100.0);

            // oneDay is 1/365. Dividing the one-day change by oneDay and again by 365 leaves theta
            // equal to the plain price difference over one day. With one day or less to expiry,
            // Theta stays 0.
            double oneDay = 0.0027397260273972603;
            if (inputs.TimeToExpiry > oneDay)
            {
                double priceTomorrow = OptionPricer2.EvaluateGamma(spot, inputs.LowerBarrier, inputs.UpperBarrier, inputs.TimeToExpiry - oneDay, volatility, rate, inputs.Volatility);
                result.Theta = (priceTomorrow - price) / oneDay / 365.0;
            }

            // Delta is adjusted in place after it is computed, using premiumPerSpot rather than
            // the chosen premium.
            OptionPricer2.ApplyDeltaConvention(ref delta, deltaConvention, spot, inputs.LowerBarrier, volatility, rate, inputs.Volatility, inputs.TimeToExpiry, premiumPerSpot);

            result.Delta = delta;
            result.Gamma = gamma;
            result.Vega = vega;
            // Rho is always reported as 0.
            result.Rho = 0.0;
            return result;
        }

        [SecuritySafeCritical]
        internal static int GetLcid<T0>(T0 culture, char key, short check) where T0 : CultureInfo
        {
            return culture.LCID;
        }

        /// <summary>
        /// Holds the fixed inputs so that the bumped evaluations vary only spot, rate and
        /// volatility. Evaluate takes rate before volatility, while EvaluateGamma takes volatility
        /// before rate.
        /// </summary>
        private sealed class PricingInputs
        {
            public double LowerBarrier;
            public double UpperBarrier;
            public double TimeToExpiry;
            public double Volatility;

            internal double Evaluate(double spot, double rate, double volatility)
            {
                return OptionPricer2.EvaluateGamma(spot, this.LowerBarrier, this.UpperBarrier, this.TimeToExpiry, volatility, rate, this.Volatility);
            }
        }

        /// <summary>
        /// It is created with default, so every value starts at 0 and IsValid at false until a
        /// branch sets them.
        /// </summary>
        internal struct PricingResult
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
